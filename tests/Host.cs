using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DRAVATO.UI;
using MySqlConnector;

namespace DRAVATO.Tests
{
    /// <summary>Runs the program as a user does: its rows in MariaDB, its own LocalAppData, its message boxes answered.</summary>
    public static class Host
    {
        public const string PlugInFolderUrl = "http://www.zenbenex.example/media/PlugIns/1/";
        public static readonly string Root = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "../../../.."));
        public static readonly List<string> Boxes = new List<string>();

        /// <summary>The seed rows of stubs/, then the test's own.</summary>
        public static void Rows(string sql = "")
        {
            using (MySqlConnection conn = new MySqlConnection(ConfigurationManager.ConnectionStrings["ZENVAREX"].ConnectionString))
            {
                conn.Open();
                new MySqlCommand(File.ReadAllText(Path.Combine(Root, "stubs/seed.sql")) + sql, conn).ExecuteNonQuery();
            }
        }

        /// <summary>A new, empty LocalAppData for this process.</summary>
        public static string NewLocalAppData()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dravato-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            return dir;
        }

        /// <summary>Where LoadPlugIns keeps plug-in 1's files.</summary>
        public static string PlugInFolder
        {
            get { return Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\tmp\1"; }
        }

        /// <summary>Closes every open message box, handing on its caption and text.</summary>
        public static void AnswerBoxes(Action<string> seen)
        {
            foreach (MessageBoxEx box in Application.OpenForms.OfType<MessageBoxEx>().ToArray())
            {
                seen(box.Text + ": " + box.Controls.OfType<Label>().Single().Text);
                box.Close();
            }
        }

        /// <summary>MainForm shown as Program.Main shows it, once it has loaded.</summary>
        public static MainForm Start()
        {
            Boxes.Clear();
            Timer answer = new Timer { Interval = 100 };
            answer.Tick += delegate { AnswerBoxes(Boxes.Add); };
            answer.Start();
            MainForm form = new MainForm();
            form.Show();
            answer.Stop();
            return form;
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().Single();
        }

        public static void Wait(int milliseconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < milliseconds)
                Application.DoEvents();
        }

        /// <summary>The program in a child process (ChildProgram), with a LocalAppData of its own: what it printed, and whether it ended.</summary>
        public static string RunChild(string action, out bool ended)
        {
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(Host).Assembly.Location + "\" " + action)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            };
            start.EnvironmentVariables["XDG_DATA_HOME"] = NewLocalAppData();
            using (Process child = Process.Start(start))
            {
                Task<string> output = child.StandardOutput.ReadToEndAsync();
                ended = child.WaitForExit(60000);
                if (!ended)
                    child.Kill();
                return output.Result;
            }
        }
    }
}
