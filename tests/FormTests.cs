using BrariLor;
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
            var form = new LicenseForm("Example", "0.9");
            form.Show();
            Assert.True(form.isUpdate);
            LicenseServerFixture.WaitFor(() => server.Log.Contains("/License/download/Example.zip"));
        }

        [Fact]
        public void LicenseFormLoadsAndSavesLicenseDat()
        {
            File.WriteAllText("License.dat", "user@example.com,pw\n");
            var form = new LicenseForm("Example", "1.0");
            form.Show();
            Assert.False(form.isUpdate);
            Assert.Equal("user@example.com", form.Controls["textBoxID"].Text);
            Assert.Equal("pw", form.Controls["textBoxPassword"].Text);
            form.Controls["textBoxID"].Text = "other@example.com";
            form.isSuccess = true;
            form.Close();
            Assert.Equal("other@example.com,pw", File.ReadAllText("License.dat").Trim());
            File.Delete("License.dat");
        }

        [Fact]
        public void LicenseForm2LoadWithTheCurrentVersionDoesNotUpdate()
        {
            var form = new LicenseForm2("Example", "1.0", 30);
            form.Show();
            Assert.False(form.isUpdate);
            form.Close();
        }
    }
}
