using System;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DRAVATO.UI;

namespace DRAVATO.Tests
{
    /// <summary>
    /// DRAVATO.Tests.exe ACTION: runs the program's own Program.Main, prints and answers its message boxes,
    /// and once MainForm has loaded prints "loaded" and does ACTION: "exit" (File → Çıkış with a second plug-in
    /// form open), "tray-exit" (Uygulamayı Kapat), "close" (closes the window); anything else ends the process.
    /// </summary>
    public static class ChildProgram
    {
        public static void Main(string[] args)
        {
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Host.AnswerBoxes(Print);
                MainForm main = Application.OpenForms.OfType<MainForm>().FirstOrDefault();
                if (main == null || !Host.Field<bool>(main, "bLoaded"))
                    return;
                timer.Stop();
                Print("loaded");
                if (args[0] == "exit")
                    Host.Find<RibbonBar>(main, "rbCameras").Items["btnCameraList"].PerformClick();
                foreach (Form child in main.MdiChildren)
                    child.FormClosed += (sender, e) => Print("closed " + ((Form)sender).Text);
                if (args[0] == "exit")
                    Host.Field<Office2007StartButton>(main, "btnstart").SubItems["btnExit"].PerformClick();
                else if (args[0] == "tray-exit")
                    Host.Field<ContextMenuStrip>(main, "cmMiviRa").Items["cmbtnExit"].PerformClick();
                else if (args[0] == "close")
                    main.Close();
                else
                    Environment.Exit(0);
            };
            timer.Start();
            typeof(MainForm).Assembly.EntryPoint.Invoke(null, null);
        }

        private static void Print(string line)
        {
            Console.WriteLine(line);
            Console.Out.Flush();
        }
    }
}
