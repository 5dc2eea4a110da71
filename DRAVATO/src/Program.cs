/*
 * Starts the application: it sets WinForms rendering defaults, gets from Win_Process a count of
 * running processes named like this one, shows a notice when that count is above one, and then
 * runs MainForm until it closes.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using DRAVATO.UI;
using ZENVAREX_General_System;

namespace DRAVATO
{
    static class Program
    {
        /// <summary>
        /// Ana Uygulama 
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Win_Process wp = new Win_Process();
            int key = 0;
            wp.IsRunning(Process.GetCurrentProcess().ProcessName, ref key);
            // The notice only informs; startup goes on to MainForm either way.
            if (key > 1)
            {
                MessageBox.Show("Zenbenex Media Manager daha önce de açılmıştı. Program " + key + ". defa açılıyor...", 
                                "Birden fazla açılma", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
           Application.Run(new MainForm());
            
        }
    }
}
