/*
 * Shows a licence form before the program's own window. With an argument it uses LicenseForm2 and
 * passes that argument as an integer; without one it uses LicenseForm. The plain "Example" window
 * opens only if the form reports isSuccess once it has closed.
 */
using BrariLor;
using System;
using System.Windows.Forms;

namespace Example
{
    class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            bool isSuccess;
            if (args.Length > 0)
            {
                var form = new LicenseForm2("Example", "1.0", int.Parse(args[0]));
                // Ends the whole process at once, so on this path the main window below is never
                // reached.
                form.TrialFinished += () => Environment.Exit(0);
                Application.Run(form);
                isSuccess = form.isSuccess;
            }
            else
            {
                var form = new LicenseForm("Example", "1.0");
                Application.Run(form);
                isSuccess = form.isSuccess;
            }

            if (isSuccess)
            {
                Application.Run(new Form { Text = "Example" });
            }
        }
    }
}
