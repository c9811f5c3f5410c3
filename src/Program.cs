using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace EmuPSS
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Registration check: this copy ships no password and no trial (no days, no runs left)
            bool is_trial;
            using (frmDialog dlg = new frmDialog(BaseString(), null, 0, 0, "EmuPSS"))
            {
                DialogResult dr;
                try
                {
                    dr = dlg.ShowDialog();
                }
                catch (ObjectDisposedException)
                {
                    // A refused online registration ends the program: under Mono, Application.Exit disposes the open dialog and ShowDialog throws
                    return;
                }
                switch (dr)
                {
                    case DialogResult.OK:
                        is_trial = false;
                        break;
                    case DialogResult.Abort:
                        is_trial = true;
                        break;
                    default:
                        return;
                }
            }
            Application.Run(new FrmMain(is_trial));
        }

        // Base string of the registration: 20 capital letters made from this machine's name
        static string BaseString()
        {
            using (SHA1 sha = SHA1.Create())
            {
                byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName));
                return new string(hash.Select(b => (char)('A' + b % 26)).ToArray());
            }
        }
    }
}
