/*
 * Each test seeds MariaDB with Host.Rows, which runs the seed script followed by the test's own
 * SQL. It then either builds MainForm in this process with Host.Start and reads its private fields
 * and controls by reflection, or, where the path ends the process, runs the program through
 * Host.RunChild and checks what it printed. The constructor gives every test a fresh LocalAppData,
 * and Dispose tears down the form and its MDI children. Parallel runs are off for the assembly
 * because tests share the database, XDG_DATA_HOME, the current directory, and MainForm's static
 * loading fields.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DRAVATO.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DRAVATO.Tests
{
    /// <summary>One test a job of shared/jobs.md, then the rules and error paths they rest on.</summary>
    public class JobTests : IDisposable
    {
        /// <summary>
        /// Set only by tests that start MainForm in this process; it stays null otherwise, and
        /// Dispose then does nothing.
        /// </summary>
        private MainForm form;

        public JobTests()
        {
            // Must happen before Host.Start: under Mono, LocalApplicationData follows
            // XDG_DATA_HOME, so Host.PlugInFolder points into a folder that no earlier test has
            // written.
            Host.NewLocalAppData();
        }

        public void Dispose()
        {
            if (form != null)
            {
                // Plug-in forms opened during the test are disposed too, so none is left in
                // Application.OpenForms for later tests, which search there.
                foreach (Form child in form.MdiChildren)
                    child.Dispose();
                form.Dispose();
            }
        }

        private RibbonBar Bar(string name)
        {
            // Searches the whole control tree, so the bar is found inside whichever ribbon panel
            // holds it; Single throws unless exactly one RibbonBar has that name.
            return Host.Find<RibbonBar>(form, name);
        }

        // J1: under Mono another running copy is listed as mono-sgen, so the notice for a second start can't show here
        [Fact]
        public void Start_RunsMainForm_SecondStartNoticeNotReachableUnderMono()
        {
            Host.Rows();
            bool ended;
            // 'start' is none of ChildProgram's actions, so once loaded the child calls
            // Environment.Exit(0); this is why ended must be true.
            string output = Host.RunChild("start", out ended);
            Assert.True(ended);
            Assert.Contains("loaded", output);
            Assert.DoesNotContain("Birden fazla açılma", output);
        }

        [Fact]
        public void IsRunning_CountsTheProcessesOfThatName()
        {
            Process[] sleeping = { Process.Start("sleep", "20"), Process.Start("sleep", "20") };
            int key = 0;
            new ZENVAREX_General_System.Win_Process().IsRunning("sleep", ref key);
            foreach (Process process in sleeping)
                process.Kill();
            // The count is taken while both sleep processes live and compared with the count after
            // they are killed plus two. Other sleep processes on the machine therefore cancel out.
            Assert.Equal(Process.GetProcessesByName("sleep").Length + 2, key);
        }

        // J2
        [Fact]
        public void Start_KeepsTheServiceAddressAsAppSetting()
        {
            Host.Rows();
            form = Host.Start();
            string answer = new WebClient().DownloadString("http://www.zenbenex.example/media/ServiceBase.aspx");
            Assert.Equal(answer, RuntimeConfiguration.AppSettings["ServiceBaseURL"]);
        }

        // J3
        [Fact]
        public void Splash_ShowsLogoIconAndLoadingStatus_AndClosesWhenLoaded()
        {
            using (Splash splash = new Splash())
            {
                // The static loading fields are set by hand, without a MainForm, to check only
                // that RefreshLoadingStatus copies them into the label and progress bar.
                MainForm.strLoadingMessage = "Loading 1.dll";
                MainForm.iLoadingPercent = 40;
                splash.RefreshLoadingStatus();
                Assert.NotNull(Host.Field<PictureBox>(splash, "pbLogo").Image);
                Assert.NotNull(splash.Icon);
                Assert.Equal("Loading 1.dll", Host.Field<LabelX>(splash, "lblLoadingMessages").Text);
                Assert.Equal(40, Host.Field<ProgressBarX>(splash, "pgbLoadingStatus").Value);
            }
            Host.Rows();
            form = Host.Start();
            // After a real start, the splash must be gone and the static percent must have reached
            // 100.
            Assert.Empty(Application.OpenForms.OfType<Splash>());
            Assert.Equal(100, MainForm.iLoadingPercent);
        }

        private static string Files(params string[] rows)
        {
            // Rows come pre-quoted and go into the SQL as written, each under plug-in 1. For
            // example, Files("'2.dll', 'Two', '1.0', 'u'") gives INSERT INTO PlugInFiles VALUES
            // (1, '2.dll', 'Two', '1.0', 'u');
            return "INSERT INTO PlugInFiles VALUES " + string.Join(", ", rows.Select(row => "(1, " + row + ")")) + ";";
        }

        private static byte[] Served(string file)
        {
            return File.ReadAllBytes(Path.Combine(Host.Root, "stubs/Server/www/media/PlugIns/1", file));
        }

        // J4
        [Fact]
        public void PlugInFiles_FetchedWhenMissingUnlistedOrOfOtherVersion_AndFileInfoWrittenWithoutWebPath()
        {
            // Every row points at the served 1.dll, so any replaced file holds its bytes. 2.dll is
            // on disk but unlisted, 3.dll is listed at 1.0 against the row's 2.0, and 4.dll
            // matches; only 4.dll should keep "old".
            string url = "'" + Host.PlugInFolderUrl + "1.dll'";
            Host.Rows(Files("'2.dll', 'Two', '1.0', " + url, "'3.dll', 'Three', '2.0', " + url, "'4.dll', 'Four', '1.0', " + url));
            string folder = Host.PlugInFolder;
            Directory.CreateDirectory(folder);
            DataTable known = new DataTable("FileInfo");
            known.Columns.Add("FileName");
            known.Columns.Add("Version");
            known.Rows.Add("3.dll", "1.0");
            known.Rows.Add("4.dll", "1.0");
            // Paths are built with the same backslashes as Host.PlugInFolder, so that they name
            // the very files the program reads and writes.
            known.WriteXmlSchema(folder + "\\FileInfo.xsd");
            known.WriteXml(folder + "\\FileInfo.xml");
            foreach (string file in new[] { "2.dll", "3.dll", "4.dll" })
                File.WriteAllText(folder + "\\" + file, "old");

            form = Host.Start();

            foreach (string file in new[] { "1.dll", "2.dll", "3.dll" })
                Assert.Equal(Served("1.dll"), File.ReadAllBytes(folder + "\\" + file));
            Assert.Equal("old", File.ReadAllText(folder + "\\4.dll"));
            DataTable written = new DataTable();
            written.ReadXmlSchema(folder + "\\FileInfo.xsd");
            written.ReadXml(folder + "\\FileInfo.xml");
            // Four rows: the three inserted here plus 1.dll, which the loop above shows was
            // downloaded.
            Assert.Equal(4, written.Rows.Count);
            Assert.DoesNotContain("FileWebPath", written.Columns.Cast<DataColumn>().Select(column => column.ColumnName));
            Assert.Empty(Host.Boxes);
        }

        [Fact]
        public void PlugInFiles_WmpInteropCopiedFromBesideProgram_FailedDownloadToldAndLoadingGoesOn()
        {
            // Both rows point at a file the server lacks. Interop.WMPLib.dll can still come from
            // the folder beside the program, while AxInterop.WMPLib.dll has no copy there.
            string url = "'" + Host.PlugInFolderUrl + "missing.dll'";
            Host.Rows(Files("'Interop.WMPLib.dll', 'WMP', '1.0', " + url, "'AxInterop.WMPLib.dll', 'AxWMP', '1.0', " + url));
            string program = Environment.CurrentDirectory;
            // An empty folder becomes the working directory and so the program's side folder;
            // NewLocalAppData also repoints XDG_DATA_HOME, so PlugInFolder moves with it.
            Environment.CurrentDirectory = Host.NewLocalAppData();
            File.WriteAllText("Interop.WMPLib.dll", "wmp");
            try
            {
                form = Host.Start();
            }
            finally
            {
                // Restored in finally, so that a failed start does not leave later tests running
                // in the temporary folder.
                Environment.CurrentDirectory = program;
            }
            Assert.Equal("wmp", File.ReadAllText(Host.PlugInFolder + "\\Interop.WMPLib.dll"));
            // Only the Ax file fails, giving one box with an empty caption. Loading still goes on,
            // so the camera bar and the CameraList opened at start are both there.
            Assert.StartsWith(": AxWMP yüklenemedi.", Host.Boxes.Single());
            Assert.NotNull(Bar("rbCameras"));
            Assert.Single(form.MdiChildren);
        }

        // J5
        [Fact]
        public void Ribbon_NewTab_NewBarOnExistingPanel_NewButtonOnExistingBar()
        {
            Host.Rows();
            form = Host.Start();
            RibbonTabItem tab = Host.Field<RibbonControl>(form, "rcMain").Items.OfType<RibbonTabItem>().Single();
            Assert.Equal("Kamera", tab.Text);
            // Two bars on the one tab, and two buttons on rbCameras, show that rows naming an
            // existing tab or bar reuse it rather than adding another.
            Assert.Equal(new[] { "rbCameras", "rbTools" }, tab.Panel.Controls.Cast<Control>().Select(bar => bar.Name));
            Assert.Equal(new[] { "btnCameraList", "btnCameraList2" }, Bar("rbCameras").Items.Cast<ToolStripItem>().Select(button => button.Name));
            Assert.Equal("btnScan", Bar("rbTools").Items.Cast<ToolStripItem>().Single().Name);
        }

        // J6
        [Fact]
        public void RibbonButtons_OpenFormAsMaximizedMdiTab_AndRunMethod()
        {
            Host.Rows();
            form = Host.Start();
            // The CameraList opened at start is the first MDI child, so this click makes a second
            // one and the tab strip shows two tabs.
            Bar("rbCameras").Items["btnCameraList2"].PerformClick();
            Form opened = form.MdiChildren.Last();
            Assert.Equal("ZENVAREX_CameraManager.CameraList", opened.GetType().FullName);
            Assert.Equal(FormWindowState.Maximized, opened.WindowState);
            Assert.Equal(2, Host.Field<TabStrip>(form, "tsMainForm").Items.Count);

            Bar("rbTools").Items["btnScan"].PerformClick();
            // Scan opens a window of its own outside the MDI area; Single fails if it opened none
            // or two, and it is disposed so it cannot linger.
            Form scan = Application.OpenForms.Cast<Form>().Single(window => window.Text == "Kamera Tarama");
            scan.Dispose();
        }

        // J7; a path that ends the process runs in a child process
        [Fact]
        public void NoPlugInsOrNoServer_ShowConnectionErrorAndEnd()
        {
            // Child rows are deleted before PlugIns. With no plug-in rows at all, the child must
            // show the connection error and end before printing loaded.
            Host.Rows("DELETE FROM PlugInMainButtons; DELETE FROM PlugInFiles; DELETE FROM PlugIns;");
            bool ended;
            string output = Host.RunChild("start", out ended);
            Assert.True(ended);
            Assert.StartsWith("Sunucu bağlantı hatası: Sunucu bağlantısı sağlanamıyor.", output);
            Assert.DoesNotContain("loaded", output);

            Host.Rows();
            // With MariaDB stopped, Database swallows the MySqlException and returns empty tables,
            // so an unreachable server must give the same message as empty rows.
            Process.Start("service", "mariadb stop").WaitForExit();
            try
            {
                output = Host.RunChild("start", out ended);
            }
            finally
            {
                // Restarted in finally, so that the tests after this one still have a database.
                Process.Start("service", "mariadb start").WaitForExit();
            }
            Assert.True(ended);
            Assert.StartsWith("Sunucu bağlantı hatası: Sunucu bağlantısı sağlanamıyor.", output);
        }

        // J8
        [Fact]
        public void Start_OpensCameraList_AndStartsTheAdTimer()
        {
            Host.Rows();
            form = Host.Start();
            // CameraList is opened at start as the only MDI child, and the ad address is built
            // with Page=CameraList.
            Assert.Equal("ZENVAREX_CameraManager.CameraList", form.MdiChildren.Single().GetType().FullName);
            Assert.Equal("http://www.zenbenex.example/ads/ad_mivira.aspx?Page=CameraList", RuntimeConfiguration.AppSettings["MainFormAdURL"]);
            Assert.True(Host.Field<Timer>(form, "tmrAdPageURL").Enabled);
        }

        [Fact]
        public void Start_WithoutCameraManagerFile_ShowsLoadError()
        {
            // With no plug-in files, the start shows one load-error box with an empty caption and
            // the ad timer is left off.
            Host.Rows("DELETE FROM PlugInMainButtons; DELETE FROM PlugInFiles;");
            form = Host.Start();
            Assert.Equal(": Yükleme Hatası", Host.Boxes.Single());
            Assert.False(Host.Field<Timer>(form, "tmrAdPageURL").Enabled);
        }

        // J9; the host's WebBrowser has no engine: it is handed the address and draws nothing, so the test reads what the timer took
        [Fact]
        public void AdTimer_TakesTheAdAddress_NothingDrawnUnderMono()
        {
            Host.Rows();
            form = Host.Start();
            // Waits long enough for the ad timer to tick, then reads the address that the timer
            // handed to the browser.
            Host.Wait(3500);
            Assert.Equal("http://www.zenbenex.example/ads/ad_mivira.aspx?Page=CameraList", Host.Field<string>(form, "strLastAdURL"));
        }

        // J10; Mono reports a window that the window manager has maximized as Normal, so its width tells
        [Fact]
        public void TrayShowHideAndDoubleClick_SwitchMinimizedAndMaximized()
        {
            Host.Rows();
            form = Host.Start();
            Host.Field<ContextMenuStrip>(form, "cmMiviRa").Items["btnShowScreen"].PerformClick();
            Host.Wait(1000);
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
            NotifyIcon tray = Host.Field<NotifyIcon>(form, "niConsole");
            // NotifyIcon's protected OnDoubleClick is called by reflection, since the test cannot
            // double-click the tray.
            typeof(NotifyIcon).GetMethod("OnDoubleClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(tray, new object[] { EventArgs.Empty });
            Host.Wait(1000);
            Assert.NotEqual(FormWindowState.Minimized, form.WindowState);
            Assert.True(form.Width >= Screen.PrimaryScreen.WorkingArea.Width);
        }

        // J10, J11
        [Theory]
        [InlineData("exit")]
        [InlineData("tray-exit")]
        [InlineData("close")]
        public void Exit_ClosesEveryPlugInFormThenEnds(string action)
        {
            Host.Rows();
            bool ended;
            string output = Host.RunChild(action, out ended);
            Assert.True(ended);
            // ChildProgram prints "closed Kamera Listesi" for each plug-in form that closes. The
            // exit action first opens a second CameraList, so it expects two lines; the other
            // actions expect one.
            Assert.Equal(action == "exit" ? 2 : 1, output.Split('\n').Count(line => line == "closed Kamera Listesi"));
        }

        // J12; Process.Start of an address fails under this Mono, which has no handler for it
        [Fact]
        public void WebsiteButton_AsksHostToOpenSite_NoHandlerUnderMono()
        {
            Host.Rows();
            form = Host.Start();
            ToolStripItem button = Host.Field<ButtonItem>(form, "btnZenbenexCom");
            Assert.Throws<Win32Exception>(() => button.PerformClick());
        }

        // J13
        [Fact]
        public void SizeMessage_MinimizesOnlyWhenMinimized()
        {
            Host.Rows();
            form = Host.Start();
            MethodInfo wndProc = typeof(MainForm).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            // Message 0x0005 is WM_SIZE. A wParam of 0 (SIZE_RESTORED) must leave the window
            // Normal; 1 (SIZE_MINIMIZED) must minimise it once the message loop has run.
            wndProc.Invoke(form, new object[] { Message.Create(form.Handle, 0x0005, IntPtr.Zero, IntPtr.Zero) });
            Assert.Equal(FormWindowState.Normal, form.WindowState);
            wndProc.Invoke(form, new object[] { Message.Create(form.Handle, 0x0005, (IntPtr)1, IntPtr.Zero) });
            Host.Wait(1000);
            Assert.Equal(FormWindowState.Minimized, form.WindowState);
        }

        // J14
        [Fact]
        public void Images_ReturnEachOfTheirImages()
        {
            PropertyInfo[] images = typeof(CyteLin.Images).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(property => property.PropertyType == typeof(Bitmap) || property.PropertyType == typeof(Icon)).ToArray();
            // 29 is the number of public static Bitmap or Icon properties on CyteLin.Images;
            // adding or removing one changes it.
            Assert.Equal(29, images.Length);
            foreach (PropertyInfo image in images)
                Assert.IsType(image.PropertyType, image.GetValue(null));
        }
    }
}
