/*
 * Drives the licence forms against the shared server. An outdated version must lead to a request
 * for the soft's zip. A License.dat in the current directory must fill LicenseForm's fields and be
 * rewritten when the form closes. The current version must leave isUpdate false.
 */
using BrariLor;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    [Collection("LicenseServer")]
    public class FormTests
    {
        private readonly LicenseServerFixture server;

        public FormTests(LicenseServerFixture server)
        {
            this.server = server;
        }

        [Fact]
        public void LicenseFormBehindTheServerStartsAutoUpdate()
        {
            // A program of its own: AutoUpdate waits for the program that starts it to exit
            var compiled = new CSharpCodeProvider().CompileAssemblyFromSource(new CompilerParameters(new[] { "System.dll", "System.Windows.Forms.dll", Path.GetFullPath("BrariLor.dll") }) { GenerateExecutable = true, OutputAssembly = Path.GetFullPath("UpdateHost.exe") },
                "class UpdateHost { [System.STAThread] static void Main() { new BrariLor.LicenseForm(\"Example\", \"0.9\").Show(); } }");
            Assert.Empty(compiled.Errors);
            // The host's Main ends right after Show, so the process exits without a message loop.
            Process.Start(new ProcessStartInfo(Path.GetFullPath("UpdateHost.exe")) { UseShellExecute = false }).WaitForExit();
            // Version 0.9 must fail the version check, so the test passes once the server logs the
            // request for Example.zip, after at most about twenty seconds of polling.
            LicenseServerFixture.WaitFor(() => server.Log.Contains("/License/download/Example.zip"));
        }

        [Fact]
        public void LicenseFormLoadsAndSavesLicenseDat()
        {
            // Written relative to the current directory, which the fixture sets to the test
            // binaries' folder. The id and password are separated by a comma.
            File.WriteAllText("License.dat", "user@example.com,pw\n");
            var form = new LicenseForm("Example", "1.0");
            form.Show();
            Assert.False(form.isUpdate);
            Assert.Equal("user@example.com", form.Controls["textBoxID"].Text);
            Assert.Equal("pw", form.Controls["textBoxPassword"].Text);
            form.Controls["textBoxID"].Text = "other@example.com";
            // Set directly, without any server login, so Close is expected to save the edited id.
            // Trim below allows for a trailing line break.
            form.isSuccess = true;
            form.Close();
            Assert.Equal("other@example.com,pw", File.ReadAllText("License.dat").Trim());
            // Removed so later tests start without a saved licence.
            File.Delete("License.dat");
        }

        [Fact]
        public void LicenseForm2LoadWithTheCurrentVersionDoesNotUpdate()
        {
            // Version 1.0 must pass the version check, so no update starts.
            var form = new LicenseForm2("Example", "1.0", 30);
            form.Show();
            Assert.False(form.isUpdate);
            form.Close();
        }
    }
}
