/*
 * Windows Forms trial dialog. The button requires ID, password and the terms checkbox, then calls
 * Authentication2 to get the first-access time. If that time plus TrialDays is already past, the
 * dialog closes with isSuccess false. Otherwise a background task checks hourly and raises
 * TrialFinished once the trial has run out. Load and FormClosed do the same version check and
 * updater launch as LicenseForm, but no credentials are saved.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace BrariLor
{
    public delegate void TrialFinishedEventHandler();

    public partial class LicenseForm2 : Form
    {
        /// <summary>
        /// Raised from a thread-pool thread, so handlers that touch controls must marshal to the UI
        /// thread themselves.
        /// </summary>
        public event TrialFinishedEventHandler TrialFinished;

        public bool isUpdate;
        public bool isSuccess;
        private string soft;
        private string version;
        private DateTime FirstAccess;
        private int TrialDays;
        public LicenseForm2(string soft, string version, int TrialDays)
        {
            this.soft = soft;
            this.version = version;
            this.TrialDays = TrialDays;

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

            if (kiyakuCheckbox.Checked == false)
            {
                MessageBox.Show("ソフトウェア使用許諾条項に同意してください．");
                return;
            }

            isSuccess = License.API.Authentication2(id, password, soft, out FirstAccess);
            if (isSuccess)
            {
                // Example: with TrialDays 30 and a first access on day 0, this is true once the
                // current time passes day 30.
                if (FirstAccess.AddDays(TrialDays) < DateTime.Now)
                {
                    isSuccess = false;
                    Close();
                    return;
                }

                
                // The loop waits an hour before each check, so TrialFinished fires up to an hour
                // after expiry; the task is not cancelled when the dialog closes and keeps
                // running.
                Task.Run(async () =>
                {
                    do await Task.Delay(TimeSpan.FromHours(1));
                    while (FirstAccess.AddDays(TrialDays) >= DateTime.Now);
                    TrialFinished?.Invoke();
                });

                Close();
                return;
            }
            else
            {
                MessageBox.Show("認証に失敗しました．");
            }
        }

        private void LicenseForm_Load(object sender, System.EventArgs e)
        {
            //バージョンチェック
            isUpdate = !BrariLor.License.API.VersionCheck(soft, version);
            // Closing here still raises FormClosed, which starts the updater.
            if (isUpdate) Close();
        }

        private void LicenseForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (isUpdate)
            {
                License.API.UpdateSoft(soft);
            }
        }
    }

      
}
