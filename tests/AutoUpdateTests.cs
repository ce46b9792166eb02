/*
 * Builds a small Probe.exe that writes started.txt into its working directory. It zips Probe.exe
 * with a new notes.txt into the folder the server serves downloads from, then runs AutoUpdate on a
 * work folder. The test passes once the exe from the zip has started there. The old notes.txt
 * shows whether existing files get overwritten.
 */
using BrariLor.License;
using Ionic.Zip;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("LicenseServer")]
    public class AutoUpdateTests
    {
        private readonly LicenseServerFixture server;

        public AutoUpdateTests(LicenseServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void AutoUpdateUnpacksTheZipOverTheFolderAndStartsItsExe()
        {
            // Lies inside DownloadFolder, so the fixture's Dispose removes it too.
            var folder = Path.Combine(server.DownloadFolder, "work");
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "old");
            var exe = Path.Combine(server.DownloadFolder, "Probe.exe");
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
                "class Probe { static void Main() { System.IO.File.WriteAllText(\"started.txt\", \"\"); } }");
            Assert.Empty(compiled.Errors);
            using (var zip = new ZipFile())
            {
                zip.AddEntry("notes.txt", "new");
                // An empty directory path puts Probe.exe at the root of the archive.
                zip.AddFile(exe, "");
                zip.Save(Path.Combine(server.DownloadFolder, "Probe.zip"));
            }

            // The calling program has exited by the time AutoUpdate unpacks over its folder
            var caller = Process.Start(new ProcessStartInfo(exe) { UseShellExecute = false, WorkingDirectory = server.DownloadFolder });
            // This first run writes started.txt into the download folder, not into folder, so it
            // cannot satisfy the wait below. It only yields the id of a process that has already
            // exited.
            caller.WaitForExit();
            // The arguments are that exited caller's id, the API's download URL and the name
            // Probe, which matches the Probe.zip just saved.
            Process.Start(new ProcessStartInfo(Path.GetFullPath("AutoUpdate.exe"), $"{caller.Id} {API.URL.Download} Probe") { UseShellExecute = false, WorkingDirectory = folder });

            // started.txt appears in folder only if the unpacked Probe.exe runs with folder as its
            // working directory.
            LicenseServerFixture.WaitFor(() => File.Exists(Path.Combine(folder, "started.txt")));
            Assert.Equal("new", File.ReadAllText(Path.Combine(folder, "notes.txt")));
        }
    }
}
