/*
 * WPF window with two sign-in paths for a hidden parent. Button_Click does a plain Authentication,
 * while Button_Click2 does a trial Authentication2 and also requires the terms checkbox. Loaded
 * checks the version and refills ID and password from License.dat. Closed starts the updater, or
 * on success shows the parent and saves the credentials, or else closes the parent. While a trial
 * is still running, a background task checks hourly and, once FirstAccess plus TrialDays has
 * passed, calls trialFinishedAction with the parent on the parent's dispatcher.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace BrariLor
{
    /// <summary>
    /// LicenseWindow2.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseWindow2 : Window
    {
        private Window parent;
        public bool isUpdate;
        public bool isSuccess;
        private string soft;
        private string version;
        private DateTime FirstAccess;
        private int TrialDays;
        /// <summary>
        /// Called with the parent window once the trial has run out; null is allowed.
        /// </summary>
        private Action<Window> trialFinishedAction;

        public LicenseWindow2(Window parent, string soft, string version, int trialDays, Action<Window> trialFinishedAction)
        {
            InitializeComponent();
            this.parent = parent;
            this.soft = soft;
            this.version = version;
            this.TrialDays = trialDays;

            parent.Visibility = System.Windows.Visibility.Hidden;
            this.trialFinishedAction = trialFinishedAction;
            this.Closed += LicenseWindow_Closed;
        }

        private void LicenseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //バージョンチェック
            isUpdate = !BrariLor.License.API.VersionCheck(soft, version);
            // No return follows, so the file read below still runs after both windows close.
            if (isUpdate)
            {
                parent.Close();
                this.Close();
            }

            if(File.Exists(LicenseSaveFile))
            {
                using (var sr = new StreamReader(LicenseSaveFile))
                {
                    // Needs a first line with at least two comma-separated fields; an empty file
                    // or a single field throws here.
                    var datas = sr.ReadLine().Split(new string[] { "," }, StringSplitOptions.RemoveEmptyEntries);
                    textbox_ID.Text = datas[0];
                    textbox_Password.Text = datas[1];
                }
            }
        }

        private string LicenseSaveFile = "License.dat";

        private void LicenseWindow_Closed(object sender, EventArgs e)
        {
            if (isUpdate)
            {
                License.API.UpdateSoft(soft,parent);
                return;
            }
            else if (isSuccess)
            {
                parent.Visibility = System.Windows.Visibility.Visible;
                // Saved only on success, overwriting the file with one ID,password line that
                // Loaded later splits on commas.
                using (var sw = new StreamWriter(LicenseSaveFile, false))
                {
                    sw.WriteLine(textbox_ID.Text + "," + textbox_Password.Text);
                }
                return;
            }

            parent.Close();
        }


        private void Button_Click(object sender, RoutedEventArgs e)
        {
            var id = textbox_ID.Text;
            var password = textbox_Password.Text;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show("IDとPasswordを入力してください．");
                return;
            }
            isSuccess = License.API.Authentication(id, password,soft);
            if (isSuccess)
            {
                this.Close();
                return;
            }
            else
            {
                MessageBox.Show("認証に失敗しました．");
            }
        }

        private void Button_Click2(object sender, RoutedEventArgs e)
        {
            //期間制限付きの認証

            var id = textbox_ID.Text;
            var password = textbox_Password.Text;
            if (string.IsNullOrEmpty(id) || string.IsNullOrEmpty(password))
            {
                MessageBox.Show("IDとPasswordを入力してください．");
                return;
            }

            // IsChecked is a nullable bool; only an explicit false stops here, so an indeterminate
            // null state passes.
            if (kiyakuCheckbox.IsChecked == false)
            {
                MessageBox.Show("ソフトウェア使用許諾条項に同意してください．");
                return;
            }

            isSuccess = License.API.Authentication2(id, password, soft, out FirstAccess);
            if (isSuccess)
            {
                // An expired trial sets isSuccess to false before closing, so the Closed handler
                // closes the parent instead of showing it.
                if (FirstAccess.AddDays(TrialDays) < DateTime.Now)
                {
                    isSuccess = false;
                    this.Close();
                    return;
                }

                
                // Runs on a thread-pool thread that is not tied to this window, and it keeps
                // reading FirstAccess after this window has closed.
                Task.Run(async () =>
                {
                    do await Task.Delay(TimeSpan.FromHours(1));
                    while (FirstAccess.AddDays(TrialDays) >= DateTime.Now);
                    // Dispatcher.Invoke runs the callback on the parent's UI thread, which WPF
                    // requires before the action can touch the window.
                    parent.Dispatcher.Invoke(() => trialFinishedAction?.Invoke(parent));
                });


                this.Close();
            }
            else
            {
                MessageBox.Show("認証に失敗しました．");
            }        
        }
    }
}
