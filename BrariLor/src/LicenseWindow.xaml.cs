/*
 * WPF login window that hides the given parent while it is open. Loaded runs the version check and
 * closes both windows if an update is needed, and the button authenticates and closes this window
 * on success. The Closed handler decides what happens to the parent: the updater runs and it
 * closes on update, it is shown again on success, and otherwise it is closed. Dismissing this
 * window without authenticating therefore ends the parent too.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace BrariLor
{
    /// <summary>
    /// LicenseWindow.xaml の相互作用ロジック
    /// </summary>
    public partial class LicenseWindow : Window
    {
        private Window parent;
        public bool isUpdate;
        public bool isSuccess;
        private string soft;
        private string version;
        public LicenseWindow(Window parent,string soft, string version)
        {
            InitializeComponent();
            this.parent = parent;
            this.soft = soft;
            this.version = version;

            // Hidden rather than closed, so the Closed handler can show it again after success.
            parent.Visibility=System.Windows.Visibility.Hidden;
            this.Closed += LicenseWindow_Closed;
        }

        private void LicenseWindow_Loaded(object sender, RoutedEventArgs e)
        {
            //バージョンチェック
            isUpdate = !BrariLor.License.API.VersionCheck(soft, version);
            if (isUpdate)
            {
                // The parent closes first; the Closed handler then passes it to UpdateSoft, which
                // calls Close on it again.
                parent.Close();
                this.Close();
            }

        }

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
                return;
            }

            // Reached after failed authentication or when the user closes the window.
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
            if(isSuccess)
            {
                this.Close();
                return;
            }
            else
            {
                MessageBox.Show("認証に失敗しました．");
            }
        }
    }
}
