/*
 * Updates a program in place: waits for the process with the given ID to exit, downloads a named
 * zip from a base URL, unpacks it into the working folder and starts the new executable.
 */
using Ionic.Zip;
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;

namespace AutoUpdate
{
    class Program
    {
        private static void Main(string[] args)
        {
            // Arguments are process ID, base URL and file name without extension; the URL is
            // joined by plain concatenation, so it needs its trailing slash.
            int pid = int.Parse(args[0]);
            string siteUrl = args[1];
            string svcFileName = args[2];
            Console.WriteLine("{0} {1} {2}", pid, siteUrl, svcFileName);
            // Wait for the calling program to exit
            try
            {
                // GetProcessById throws ArgumentException when the process has already exited;
                // catching it lets the update continue.
                var parent = Process.GetProcessById(pid);
                while (!parent.HasExited) Thread.Sleep(100);
            }
            catch (ArgumentException) { }
            System.Threading.Thread.Sleep(2000);
            // DownloadFile
            WebClient webClient = new WebClient();
            webClient.DownloadFile(siteUrl + svcFileName + ".zip", svcFileName + ".zip");
            webClient.Dispose();
            // UnZip
            using (ZipFile zip = ZipFile.Read(svcFileName + ".zip"))
            {
                // Old files are replaced without prompting.
                zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                zip.ExtractAll("./");
            }
            Process.Start(svcFileName + ".exe");
        }
    }
}
