/*
 * Provides one server process for the whole test collection. It records the server's console
 * output so tests can check which URLs were requested, and WaitFor polls such conditions. Dispose
 * kills the server and deletes the download folder with everything the tests put there.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace Tests
{
    // Starts the licence server stand-in on a port of its own and points the proxy setting at it.
    public class LicenseServerFixture : IDisposable
    {
        /// <summary>
        /// A random name under the temp folder, handed to the server as the folder it serves
        /// downloads from.
        /// </summary>
        public readonly string DownloadFolder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly StringBuilder log = new StringBuilder();
        private readonly Process server;

        public LicenseServerFixture()
        {
            // Makes relative paths such as License.dat, LicenseServer.exe and AutoUpdate.exe
            // resolve beside the test assemblies.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
            Directory.CreateDirectory(DownloadFolder);
            // Port 0 lets the system pick a free port. The listener is stopped at once so the
            // server can bind that port.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var proxy = "http://127.0.0.1:" + port;
            // DefaultWebProxy covers web requests made in this process. The environment variable
            // is inherited by processes started later, since they are started without the shell.
            WebRequest.DefaultWebProxy = new WebProxy(proxy);
            Environment.SetEnvironmentVariable("http_proxy", proxy);
            server = Process.Start(new ProcessStartInfo(Path.GetFullPath("LicenseServer.exe"), $"{port} {DownloadFolder}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Output arrives on another thread, so the lock is shared with Log.
            server.OutputDataReceived += (sender, e) => { lock (log) log.AppendLine(e.Data); };
            server.BeginOutputReadLine();
            // Blocks until the server has printed its start line, so no test sends requests before
            // it listens.
            WaitFor(() => Log.Contains("LicenseServer on port"));
        }

        public string Log
        {
            get { lock (log) return log.ToString(); }
        }

        public static void WaitFor(Func<bool> condition)
        {
            // Checks up to 100 times with 200 ms pauses, about 20 seconds. It then asserts once
            // more, so a condition that never holds fails the test.
            for (int i = 0; i < 100 && !condition(); i++) Thread.Sleep(200);
            Assert.True(condition());
        }

        public void Dispose()
        {
            server.Kill();
            Directory.Delete(DownloadFolder, true);
        }
    }

    /// <summary>
    /// Gives every class marked Collection("LicenseServer") the same fixture instance. xUnit runs
    /// the tests of one collection one after another.
    /// </summary>
    [CollectionDefinition("LicenseServer")]
    public class LicenseServerCollection : ICollectionFixture<LicenseServerFixture>
    {
    }
}
