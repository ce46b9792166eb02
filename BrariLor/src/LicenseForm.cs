/*
 * Windows Forms login dialog. On load it checks the version and closes at once if an update is
 * needed, otherwise it fills ID and password from License.dat when that file exists. The button
 * authenticates against the server and closes the dialog on success. FormClosed then either starts
 * the updater or, after success, saves ID and password back to License.dat as one comma-separated
 * line, and callers read isUpdate and isSuccess afterwards.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace BrariLor
{
    public partial class LicenseForm : Form
    {
        public bool isUpdate;
        public bool isSuccess;
        private string soft;
        private string version;
        public LicenseForm(string soft,string version)
        {
            this.soft = soft;
            this.version = version;
            InitializeComponent();
        }

        private void buttonAuthentication_Click(object sender, EventArgs e)
        {
            var id = textBoxID.Text;
            var password = textBoxPassword.Text;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show("IDとPasswordを入力してください．");
                return;
            }
            isSuccess = License.API.Authentication(id, password,soft);
            if (isSuccess)
            {
                Close();
                return;
            }
            else
            {
                MessageBox.Show("認証に失敗しました．");
            }
        }

        /// <summary>
        /// Relative path, so it resolves against the current working directory.
        /// </summary>
        private string LicenseSaveFile = "License.dat";

        private void LicenseForm_Load(object sender, EventArgs e)
        {
            //バージョンチェック
            isUpdate = !License.API.VersionCheck(soft, version);
            if (isUpdate)
            {
                Close();
                return;
            }

            if (File.Exists(LicenseSaveFile))
            {
                using (var sr = new StreamReader(LicenseSaveFile))
                {
                    // Needs a first line with at least two comma-separated fields: an empty file
                    // makes ReadLine return null and throw, and a single field throws at datas[1].
                    // A password containing a comma splits into extra fields.
                    var datas = sr.ReadLine().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    textBoxID.Text = datas[0];
                    textBoxPassword.Text = datas[1];
                }
            }
        }

        private void LicenseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if(isUpdate)
            {
                 // Returning here skips saving credentials when the dialog closed for an update.
                 License.API.UpdateSoft(soft);
                return;
            }

            // A failed or cancelled dialog leaves any saved file as it was.
            if(isSuccess)
            {
                using (var sw = new StreamWriter(LicenseSaveFile, false))
                {
                    sw.WriteLine(textBoxID.Text+","+textBoxPassword.Text);
                }
            }
        }
    }
}
