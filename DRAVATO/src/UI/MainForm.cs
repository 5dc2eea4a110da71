/*
 * Runs a ribbon MDI shell whose tabs, bars and buttons come from database records. The constructor
 * stores a web-fetched value in the ServiceBaseURL runtime setting and opens the database. Load
 * shows a splash, then LoadPlugIns syncs each plug-in's files into a per-plug-in folder under
 * local application data and builds the ribbon. Each button either opens a form type from a
 * plug-in assembly as an MDI child through OpenForm, or calls a method on an object from that
 * assembly. A timer mirrors a runtime ad setting into the side browser, and the tray icon toggles
 * or exits the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using System.Data;
using ConfigurationManager = DRAVATO.RuntimeConfiguration;
using System.Net;
using System.Reflection;
using System.IO;
using System.Diagnostics;
using CyteLin;
namespace DRAVATO.UI
{
    /// <summary>
    /// Built on a DotNetBar Office 2007 ribbon form, so the ribbon items used below are DotNetBar
    /// types.
    /// </summary>
    public class MainForm : Office2007RibbonForm
    {
        // Const
        private const int WM_SIZE = 0x0005;
        
        // user-defined event handler
        public event EventHandler Minimize;

        #region Fields

        // Data
        private ZENVAREX_General_System.Database clsDatabase;
        /// <summary>
        /// Address the timer last applied to BrowserAd; a tick navigates only when the setting
        /// differs from it.
        /// </summary>
        private String strLastAdURL = "";
        
        // UI
        private Splash frmSplash;
        
        /// <summary>
        /// Written by LoadPlugIns just before each call to the splash's RefreshLoadingStatus;
        /// static, so one value is shared by every instance of the form.
        /// </summary>
        public static String strLoadingMessage = "Loading ... "; // Loading Message at Splash Form
        /// <summary>
        /// Whole-number percentage, set to 3, 5, a per-file share or 100 as loading moves on.
        /// </summary>
        public static int iLoadingPercent = 0; // Loading Percent at Splash Form
        /// <summary>
        /// Set to true only at the very end of MainForm_Load, after the camera list attempt,
        /// whether or not that attempt succeeded.
        /// </summary>
        private bool bLoaded = false; // Is main screen is loaded

        // Control list filled by GetChildrenControls
        private Control[] cAll;
        /// <summary>
        /// Count of filled slots in cAll; only indexes below it hold controls, and it must be reset
        /// to 0 before each refill.
        /// </summary>
        private int iControlIndex;
        
        #endregion Fields

        #region Designer Controls

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.RibbonControl rcMain;
        private DevComponents.DotNetBar.Office2007StartButton btnstart;
        private DevComponents.DotNetBar.LabelItem labelItem8;
        private DevComponents.DotNetBar.ButtonItem buttonItem13;
        private DevComponents.DotNetBar.ButtonItem btnZenbenexCom;
        private DevComponents.DotNetBar.TabStrip tsMainForm;
        private DevComponents.DotNetBar.ButtonItem btnExit;
        /// <summary>
        /// Tray icon; its double-click and its context menu both lead to the show/hide toggle or to
        /// exit.
        /// </summary>
        private System.Windows.Forms.NotifyIcon niConsole;
        private System.Windows.Forms.ContextMenuStrip cmMiviRa;
        private System.Windows.Forms.ToolStripMenuItem btnShowScreen;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem cmbtnExit;
        private System.Windows.Forms.WebBrowser BrowserAd;
        /// <summary>
        /// Ticks every 3000 ms once MainForm_Load enables it.
        /// </summary>
        private System.Windows.Forms.Timer tmrAdPageURL;

        #endregion Designer Controls

        /// <summary>
        /// The constructor makes a blocking HTTP GET before the form exists, so any network or HTTP
        /// failure throws out of the constructor; the setting is stored before the database object
        /// is created.
        /// </summary>
        public MainForm()
        {
            // Init
            InitializeComponent();
            
            // Url Request Yapılıyor
            HttpWebRequest wrqUrl = (HttpWebRequest)WebRequest.Create("http://www.zenbenex.example/media/ServiceBase.aspx");
            // The using blocks dispose the reader and the response; the whole response body,
            // unchanged, becomes the setting value.
            using (HttpWebResponse wrsUrl = (HttpWebResponse)wrqUrl.GetResponse())
            using (StreamReader srReader = new StreamReader(wrsUrl.GetResponseStream()))
                ConfigurationManager.AppSettings["ServiceBaseURL"] = srReader.ReadToEnd(); // Url setting içine atıyor.
            
            // Create Database
            this.clsDatabase = new ZENVAREX_General_System.Database(true);

        }
        // Window message handling
        protected override void WndProc(ref Message msg)
        {
            // WM_SIZE (0x0005) arrives after the window's size has changed, and its WParam gives
            // the kind of change.
            if (msg.Msg == WM_SIZE)
            {
                // Only the minimized type (1) raises Minimize; restored (0) and maximized (2) pass
                // straight through.
                if ((int)msg.WParam == 1) // SIZE_MINIMIZED
                    if (Minimize != null)
                        Minimize(this,EventArgs.Empty);
            }

            // The base call runs for every message, so normal sizing and painting still happen.
            base.WndProc(ref msg);
        }
        // Minimize Evenet Method
        private void MainForm_Minimize(object sender, EventArgs e)
        {
            // When raised from WM_SIZE the window is already minimized, so this only sets
            // WindowState to the same value.
            this.WindowState = FormWindowState.Minimized;
        }
        #region Formsal İşlemler 
        // Form Load
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Register User-Defined Event
            Minimize += new EventHandler(MainForm_Minimize);
            
            // Hide the Main Form While Loading is going on
            this.Visible = false;

            // Controlller Button Icon
            
            this.niConsole.Icon = Images.DRAVATO;
            // Images for the two tray context menu entries.
            this.cmbtnExit.Image = Images.Close1;
            this.btnShowScreen.Image = Images.FullScreen;
            // Open Splash Form
            this.frmSplash = new Splash();
            // DoEvents lets the splash paint before LoadPlugIns blocks the UI thread with database
            // queries and downloads.
            this.frmSplash.Show();
            Application.DoEvents();
            
            // Load PlugIns
            this.LoadPlugIns();

            // Close Splash Form
            this.frmSplash.Close();
            // Closed and nulled only after LoadPlugIns returns; any RefreshLoadingStatus call
            // after this point would meet a null reference.
            this.frmSplash.Dispose();
            this.frmSplash = null;

            // Runs after LoadPlugIns so the tabs it added exist and the first visible one can be
            // selected.
            this.rcMain.SelectFirstVisibleRibbonTab();
            
            // Set Icon
            this.Icon = Images.DRAVATO;

            this.btnstart.Image = Images.Play;
            // Forces the start button image to 30x30 whatever its source size.
            this.btnstart.ImageFixedSize = new Size(30,30);


            // Show the main form
            this.Visible = true;
            // Places the form at (10,10) and shrinks it 30 px on each axis: a 1920x1040 working
            // area gives a 1890x1010 window.
            this.Left = 10;
            this.Top = 10;
            this.Width = Screen.PrimaryScreen.WorkingArea.Width - 30; // Bilgisayarın çalışma alanını tam kaplamasındansıkıntı çıkıyordu. ? 
            this.Height = Screen.PrimaryScreen.WorkingArea.Height - 30;


            
            // Open Camera List Form
            try
            {
                // The ButtonItem is only a carrier for the two values OpenForm reads:
                // AccessibleDescription holds the assembly path and AlternateShortCutText the
                // class name. The path matches LoadPlugIns' layout of tmp\{ID}\{ID}.dll for
                // plug-in ID 1.
                ButtonItem bButtonItem = new ButtonItem();
                bButtonItem.AccessibleDescription = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + @"\tmp\1\1.dll";
                bButtonItem.AlternateShortCutText = "ZENVAREX_CameraManager.CameraList";

                // A null EventArgs is passed, since OpenForm reads only the sender.
                OpenForm(bButtonItem, null);

                // Once the timer is enabled, its next tick, within about 3 s, sees this new value
                // and points BrowserAd at it.
                ConfigurationManager.AppSettings["MainFormAdURL"] = "http://www.zenbenex.example/ads/ad_mivira.aspx?Page=CameraList";
                this.tmrAdPageURL.Enabled = true;
            }
            catch (Exception)
            {
                // Any failure above, such as a missing file or a class name that CreateInstance
                // cannot find (null, then a null reference in OpenForm), lands here; the timer
                // then stays off and loading still completes.
                MessageBoxEx.Show("Yükleme Hatası");
            }
            // Main Form is Loaded
            this.bLoaded = true;
            
        }

        // Them you are closing the app
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Closing the form by any means goes through ExitApplication, which ends the process.
            this.ExitApplication();
        }
        // Exit Menu
        private void btnExit_Click(object sender, EventArgs e)
        {

            // Also wired to the tray menu's exit item (cmbtnExit), so both exits share one path.
            this.ExitApplication();
        }
        // Close All Open Forms and appalication 
        private void ExitApplication()
        {
            // Walks the MDI children from last to first and closes each one, which runs that
            // child's own closing handlers.
            for (int i = this.MdiChildren.Length - 1; i >= 0; i--)
            {
                this.MdiChildren[i].Close();
            }

            // Ends the current process at once, without going back through the message loop.
            System.Diagnostics.Process.GetCurrentProcess().Kill();
            
            Application.Exit();
            

        }
        
        // Dosya İndirme Hatası Mesajı
        private void FileDownloadErrorMessage(string pstrFileDisplayName)
        {
            // Shown once for each file that fails; the loop then goes on with the next file.
            MessageBoxEx.Show(pstrFileDisplayName + " yüklenemedi. Uygulama düzenli çalışmayabilir." + Environment.NewLine +
                " Bu hata internet bağlantınızın kopmasından meydana gelmiş olabilir. Lütfen internet bağlantınızın çalışır durumda olduğunu denetleyip tekrar deneyiniz...");
        }



        #endregion Formsal İşlemler

        #region Main işlemler
        /// <summary>
        /// Veritabanındaki PlugIn Bilgilerini Okuyarak Sunucudaki uyg. indiriyor
        /// </summary>
        private void LoadPlugIns()
        {

            // One WebClient serves every download for every plug-in and is disposed after the
            // outer loop.
            WebClient wc = new WebClient();
            // Veritabanındaki PlugIn Bilgilerini Oku
            strLoadingMessage = "Loading PlugIn List...";
            iLoadingPercent = 3;
            
            frmSplash.RefreshLoadingStatus();
            
            String strSQLQuery = "SELECT * FROM PlugIns";
            // Every row of PlugIns gets one pass of the outer loop: sync its files, then build its
            // ribbon buttons.
            DataTable dt = this.clsDatabase.GetDataTable(strSQLQuery);

            // An empty result is treated as no server connection: an error box, then
            // ExitApplication, which ends the process before the loop runs.
            if (dt.Rows.Count == 0)
            {
                MessageBoxEx.Show("Sunucu bağlantısı sağlanamıyor. Lütfen internet bağlantınızı denetleyiniz...", "Sunucu bağlantı hatası", 
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                ExitApplication();
            }
            
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                
                String strPlugInID = dt.Rows[i]["ID"].ToString();
                // Doubles single quotes so the ID can sit inside the quoted SQL literals below,
                // e.g. a'b becomes a''b; strPlugInID itself stays unchanged for paths.
                String strPlugInIDSql = strPlugInID.Replace("'", "''");
                
                // Create Temp folder for PlugIns. Aldığım yer = AppData\Local\tmp\1
                String strFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
                // Builds LocalApplicationData\tmp\{ID}, creating each level that is missing;
                // plug-in 7 uses ...\tmp\7.
                strFolderPath += @"\tmp";
                if (!Directory.Exists(strFolderPath))
                {
                    Directory.CreateDirectory(strFolderPath);
                }
                strFolderPath += @"\" + strPlugInID;
                if (!Directory.Exists(strFolderPath))
                {
                    Directory.CreateDirectory(strFolderPath);
                }

                // Sunucudan Kaç plugin varsa onları al.
                strLoadingMessage = "Loading File List...";
                // Reset to 5 for each plug-in before its file list loads.
                iLoadingPercent = 5;
                frmSplash.RefreshLoadingStatus();
                
                String strPlugInFiles = "SELECT * FROM PlugInFiles WHERE PlugInID='" + strPlugInIDSql + "'";
                DataTable dtPlugInFiles = this.clsDatabase.GetDataTable(strPlugInFiles);

                // Lokal Files
                DataTable dtLocal = new DataTable();
                // FileInfo.xsd/.xml is the manifest written at the end of the previous run. On a
                // first run or a read error the exception is swallowed and dtLocal stays empty, so
                // every file already on disk counts as not found and is downloaded again.
                try
                {
                    dtLocal.ReadXmlSchema(strFolderPath + "\\FileInfo.xsd");
                    dtLocal.ReadXml(strFolderPath + "\\FileInfo.xml");
                }
                catch
                {

                }
                // Per file: missing on disk means fetch; on disk with a manifest row of another
                // version means fetch; on disk with no manifest row means fetch; same version
                // means keep.
                for (int j = 0; j < dtPlugInFiles.Rows.Count; j++)
                { // PlugIn Files datasında kaç kayıt varsa
                    String strFileName = dtPlugInFiles.Rows[j]["FileName"].ToString();
                    String strFileDisplayName = dtPlugInFiles.Rows[j]["FileDisplayName"].ToString();
                    String strVersion = dtPlugInFiles.Rows[j]["Version"].ToString();
                    // Source address, used only here; the column is dropped before the manifest is
                    // saved.
                    String strWebPath = dtPlugInFiles.Rows[j]["FileWebPath"].ToString();
                    String strFilePath = strFolderPath + "\\" + strFileName;
                    
                    
                    
                    if (!File.Exists(strFilePath))
                    {
                        strLoadingMessage = "Loading " + strFileDisplayName + ", Version:" + strVersion;
                        // Integer share of files handled so far: the third file (j = 2) of 8 gives
                        // 2*100/8 = 25. The count is at least 1 inside this loop.
                        iLoadingPercent = j * 100 / dtPlugInFiles.Rows.Count;
                        frmSplash.RefreshLoadingStatus();

                        // The two WMPLib interop files are copied from the process's working
                        // directory when present there, and downloaded only otherwise; the copy
                        // cannot collide because the target was just found missing.
                        if (strFileName == "Interop.WMPLib.dll")
                        {
                            if (File.Exists("Interop.WMPLib.dll"))
                                File.Copy("Interop.WMPLib.dll", strFolderPath + "\\Interop.WMPLib.dll");
                            else
                            {
                                try
                                {
                                    wc.DownloadFile(strWebPath, strFilePath);
                                }
                                catch{FileDownloadErrorMessage(strFileDisplayName);}
                            }
                        }
                        else if (strFileName == "AxInterop.WMPLib.dll")
                        {
                            if (File.Exists("AxInterop.WMPLib.dll"))
                                File.Copy("AxInterop.WMPLib.dll", strFolderPath + "\\AxInterop.WMPLib.dll");
                            else
                            {
                                try
                                {
                                    wc.DownloadFile(strWebPath, strFilePath);
                                }
                                catch { FileDownloadErrorMessage(strFileDisplayName); }
                            }
                        }
                        else
                        {
                            try
                            {
                                wc.DownloadFile(strWebPath, strFilePath);
                            }
                            catch { FileDownloadErrorMessage(strFileDisplayName); }
                        }
                    }
                    else
                    {
                        bool bFoundInLocal = false;
                        // Checks every manifest row without stopping early, so each duplicate name
                        // is compared too.
                        for (int k = 0; k < dtLocal.Rows.Count; k++)
                        {
                            if (dtLocal.Rows[k]["FileName"].ToString() == strFileName)
                            {
                                bFoundInLocal = true;
                                // Plain string inequality: "1.10" and "1.1" differ, and any
                                // difference, newer or older, triggers a fresh download.
                                if (dtLocal.Rows[k]["Version"].ToString() != strVersion)
                                {
                                    strLoadingMessage = "Loading " + strFileDisplayName + ", Version:" + strVersion;
                                    iLoadingPercent = j * 100 / dtPlugInFiles.Rows.Count;
                                    frmSplash.RefreshLoadingStatus();
                                    
                                    try
                                    {
                                        // DownloadFile writes over the existing file at the same
                                        // path.
                                        wc.DownloadFile(strWebPath, strFilePath);
                                    }
                                    catch { FileDownloadErrorMessage(strFileDisplayName); }
                                }
                            }
                        }
                        // File is on disk but absent from the manifest, so its version is unknown
                        // and it is fetched again.
                        if (!bFoundInLocal)
                        {
                            strLoadingMessage = "Loading " + strFileDisplayName + ", Version:" + strVersion;
                            iLoadingPercent = j * 100 / dtPlugInFiles.Rows.Count;
                            frmSplash.RefreshLoadingStatus();
                            
                            try
                            {
                                wc.DownloadFile(strWebPath, strFilePath);
                            }
                            catch { FileDownloadErrorMessage(strFileDisplayName); }
                        }
                    }
                }
                // A fixed table name so the schema and data written below match what
                // ReadXmlSchema/ReadXml load as dtLocal on the next run.
                dtPlugInFiles.TableName = "FileInfo";
                dtPlugInFiles.Columns.Remove("FileWebPath");
                
                // The server's list, minus FileWebPath, becomes the local manifest; the schema is
                // written first so the data file can be typed when read back.
                dtPlugInFiles.WriteXmlSchema(strFolderPath + "\\FileInfo.xsd");
                dtPlugInFiles.WriteXml(strFolderPath + "\\FileInfo.xml");

                strLoadingMessage = "Loading PlugIns... ";
                frmSplash.RefreshLoadingStatus();

                /* PlugIn File datasındaki verilerden ribbonların oluşturlması*/
                /* PlugIn Buttons datasındaki verilerden PlugIn Dosyasının Eklenmesi*/

                // Read PlugIn Buttons from database and Creat Each 
                String strPlugInButtons = "SELECT PB.* " + 
                                            " FROM PlugIns P INNER JOIN PlugInMainButtons PB ON P.ID=PB.PlugInID" + 
                                            " WHERE P.ID='" + strPlugInIDSql + "'";
                // Button rows for this plug-in only, through the join on PlugInID.
                DataTable dtPlugInButtons = this.clsDatabase.GetDataTable(strPlugInButtons);
                
                // Each row adds one button, placed into an existing or new panel and bar found by
                // control name.
                for (int j = 0; j < dtPlugInButtons.Rows.Count; j++)
                {
                // Değerleri Okuma
                    String strButtonID = dtPlugInButtons.Rows[j]["ID"].ToString();
                    
                    // Her PlugIn büttonu için mevcut kontrollerin alınması
                    this.cAll = new Control[1000];
                    // A fresh scan for every button, so panels and bars created for earlier rows
                    // are found. cAll holds 1000 slots, and a form with more nested controls would
                    // throw IndexOutOfRangeException in GetChildrenControls.
                    this.iControlIndex = 0;

                    // Get all Controls
                    this.GetChildrenControls(this);
                    
                    /* Kontrollerin Alınması*/
                    String strPanelName = dtPlugInButtons.Rows[j]["PanelName"].ToString();
                    String strPanelText = dtPlugInButtons.Rows[j]["PanelText"].ToString();
                    String strBarName = dtPlugInButtons.Rows[j]["BarName"].ToString();
                    String strBarText = dtPlugInButtons.Rows[j]["BarText"].ToString();
                    String strButtonName = dtPlugInButtons.Rows[j]["ButtonName"].ToString();
                    String strButtonText = dtPlugInButtons.Rows[j]["ButtonText"].ToString();
                    // "OpenForm" and "RunMethod" are the two handled values; any other leaves the
                    // button with no click handler.
                    String strClickOperation = dtPlugInButtons.Rows[j]["ClickOperationType"].ToString();
                    String strAssemblyName = dtPlugInButtons.Rows[j]["AssemblyName"].ToString(); // Assembly Name örnek: ZENVAREX_CameraManager 
                    String strClassName = dtPlugInButtons.Rows[j]["ObjectName"].ToString();
                    // For OpenForm this names a method of this form bound by name; for RunMethod,
                    // an instance method on the plug-in object. Either must fit the EventHandler
                    // signature.
                    String strEventFunction = dtPlugInButtons.Rows[j]["MethodName"].ToString();

                    // The main assembly is named after the plug-in ID, e.g. ...\tmp\7\7.dll, so
                    // one synced file must carry that name.
                    String strAssemblyPath = strFolderPath + "\\" + strPlugInID + ".dll";
                    // -1 means no control with that name was found in the scan.
                    int iPanelIndex = -1;
                    int iBarIndex = -1;
                    // Panel control
                    for (int ii = 0; ii < this.iControlIndex; ii++)
                    {
                        // If several controls share a name, the last one in scan order wins.
                        if (cAll[ii].Name == strPanelName)
                        {
                            iPanelIndex = ii;
                        }
                        if (cAll[ii].Name == strBarName)
                        {
                            iBarIndex = ii;
                        }
                    }
                    if (iPanelIndex == -1) // a bar found in another panel doesn't serve the new panel
                        iBarIndex = -1;

                    // Three cases: no panel gives a new tab, panel, bar and button; a panel
                    // without the bar gives a new bar in that panel; both found adds just the
                    // button to that bar.
                    if (iPanelIndex == -1)
                    {
                        // A new tab item paired with a new panel of the row's panel name, so later
                        // rows with that name find it.
                        RibbonTabItem riItem = new RibbonTabItem();
                        riItem.Text = strPanelText;

                        RibbonPanel rPanel = new RibbonPanel();
                        rPanel.Name = strPanelName;

                        rPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                        rPanel.Location = new System.Drawing.Point(0, 0);
                        rPanel.Padding = new System.Windows.Forms.Padding(3, 0, 3, 3);

                        // iBarIndex is -1 here because of the reset above, so a new tab always
                        // gets a new bar.
                        if (iBarIndex == -1)
                        {
                            /* Riboon Bar */
                            RibbonBar rBar = new RibbonBar();
                            rBar.Name = strBarName;
                            rBar.Text = strBarText;
                            rBar.LicenseKey = "YOUR_DOTNETBAR_LICENSE_KEY";

                            /* Button */
                            ButtonItem bButtonItem = new ButtonItem();
                            bButtonItem.Name = strButtonName;
                            bButtonItem.Text = strButtonText;
                            // Every generated button uses the same camera image at 40x40, above
                            // its text.
                            bButtonItem.Image = CyteLin.Images.Camera1;
                            bButtonItem.ButtonStyle = eButtonStyle.ImageAndText;
                            bButtonItem.ImagePosition = eImagePosition.Top;
                            bButtonItem.ImageFixedSize = new System.Drawing.Size(40,40);
                            /*Button Click event*/
                            if (strClickOperation == "OpenForm")
                            {
                                // Binds the named method of this form by name; CreateDelegate
                                // throws if no such method fits EventHandler. The path and class
                                // ride on the button for OpenForm to read on click.
                                EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, strEventFunction);
                                bButtonItem.AccessibleDescription = strAssemblyPath;
                                bButtonItem.AlternateShortCutText = strClassName;
                                bButtonItem.Click += eventHandler;
                            }
                            else if (strClickOperation == "RunMethod")
                            {
                                // Loads the assembly while the ribbon is built and creates one
                                // instance with its default constructor; every click of this
                                // button reuses it. A class name that is not found gives null, and
                                // CreateDelegate then throws.
                                Assembly assembly = Assembly.LoadFrom(strAssemblyPath);
                                Object objectandmethod = assembly.CreateInstance(strClassName);
                                EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), objectandmethod, strEventFunction);
                                bButtonItem.Click += eventHandler;
                            }
                            /* Controllerlerin Eklenmesi*/
                            rBar.Items.Add(bButtonItem);
                            // The bar goes into the panel before the panel is attached to the
                            // ribbon.
                            rPanel.Controls.Add(rBar);
                        }
                        /* ribon tab*/
                        riItem.Panel = rPanel;
                        
                        /* main Ribbon */
                        this.rcMain.Items.Add(riItem);
                        // The tab goes into the ribbon's items and its panel into the ribbon's
                        // controls; both are needed for the tab to show its content.
                        this.rcMain.Controls.Add(rPanel);


                    }
                    else if (iBarIndex == -1)
                    {
                        /* Riboon Bar */
                        RibbonBar rBar = new RibbonBar();
                        rBar.LicenseKey = "YOUR_DOTNETBAR_LICENSE_KEY";
                        rBar.Name = strBarName;
                        rBar.Text = strBarText;
                        // The new bar goes into the panel found by name; no new tab is made.
                        this.cAll[iPanelIndex].Controls.Add(rBar);
                        /* Button */
                        ButtonItem bButtonItem = new ButtonItem();
                        bButtonItem.Name = strButtonName;
                        bButtonItem.Text = strButtonText;
                        bButtonItem.Image = CyteLin.Images.Camera1;
                        bButtonItem.ButtonStyle = eButtonStyle.ImageAndText;
                        bButtonItem.ImagePosition = eImagePosition.Top;
                        bButtonItem.ImageFixedSize = new System.Drawing.Size(40, 40);
                        /*Button Click event*/
                        if (strClickOperation == "OpenForm")
                        {
                            EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, strEventFunction);
                            bButtonItem.AccessibleDescription = strAssemblyPath;
                            bButtonItem.AlternateShortCutText = strClassName;
                            bButtonItem.Click += eventHandler;
                        }
                        else if (strClickOperation == "RunMethod")
                        {
                            Assembly assembly = Assembly.LoadFrom(strAssemblyPath);
                            Object objectandmethod = assembly.CreateInstance(strClassName);
                            EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), objectandmethod, strEventFunction);
                            bButtonItem.Click += eventHandler;
                        }
                        /* Controllerlerin Eklenmesi*/
                        rBar.Items.Add(bButtonItem);
                    }
                    else
                    {
                        /* Button */
                        ButtonItem bButtonItem = new ButtonItem();
                        bButtonItem.Name = strButtonName;
                        bButtonItem.Text = strButtonText;
                        bButtonItem.Image = CyteLin.Images.Camera1;
                        bButtonItem.ButtonStyle = eButtonStyle.ImageAndText;
                        bButtonItem.ImagePosition = eImagePosition.Top;
                        bButtonItem.ImageFixedSize = new System.Drawing.Size(40, 40);
                        /*Button Click event*/
                        if (strClickOperation == "OpenForm")
                        {
                            EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), this, strEventFunction);
                            bButtonItem.AccessibleDescription = strAssemblyPath;
                            bButtonItem.AlternateShortCutText = strClassName;
                            bButtonItem.Click += eventHandler;
                        }
                        else if (strClickOperation == "RunMethod")
                        {
                            Assembly assembly = Assembly.LoadFrom(strAssemblyPath);
                            Object objectandmethod = assembly.CreateInstance(strClassName);
                            EventHandler eventHandler = (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), objectandmethod, strEventFunction);
                            bButtonItem.Click += eventHandler;
                        }

                        // The control found by the bar name must be a RibbonBar, or this cast
                        // throws InvalidCastException.
                        RibbonBar rBar = (RibbonBar)this.cAll[iBarIndex];
                        rBar.LicenseKey = "YOUR_DOTNETBAR_LICENSE_KEY";
                        rBar.Items.Add(bButtonItem);

                    }
                }

                // Marks the plug-in done; the next plug-in sets 5 again.
                iLoadingPercent = 100;
                this.frmSplash.RefreshLoadingStatus();
            }
            wc.Dispose();
        }

        /// <summary>
        /// Parametrelerde verilen program dosyasını path bilgisinden açar.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenForm(object sender, EventArgs e)
        {
            // Works only for senders built like the ribbon buttons or the camera list carrier: a
            // ButtonItem holding the assembly path and the full class name.
            ButtonItem item = (ButtonItem)sender;
            // LoadFrom runs on every click; a path already loaded resolves to that assembly.
            Assembly asmbl = Assembly.LoadFrom(item.AccessibleDescription);
            Form frmOpen = (Form)asmbl.CreateInstance(item.AlternateShortCutText);
            frmOpen.WindowState = FormWindowState.Maximized;
            // Becoming an MDI child lets tsMainForm, which tracks this form's MDI documents, show
            // it as a tab.
            frmOpen.MdiParent = this;
            frmOpen.Show();
        }
        
        /// <summary>
        /// Gönderilen ana kontrolün alt kontrollerini listeye ekler.
        /// iControlIndex te list pointerının elemanlarının sayısı tutulur.
        /// Liste ------> this.cAll; 
        /// Sayı ------> this.iControlIndex
        /// </summary>
        /// <param name="MainControl"></param>
        private void GetChildrenControls(Control MainControl)
        {
            // Depth-first, parent before children, in each Controls collection's order: a ribbon
            // holding a panel holding a bar gives ribbon, panel, bar. ButtonItems are not
            // controls, so they never appear.
            Control.ControlCollection conctrls = MainControl.Controls;

            for (int i = 0; i < conctrls.Count; i++)
            {
                cAll[this.iControlIndex] = conctrls[i];
                this.iControlIndex++;
                GetChildrenControls(conctrls[i]);
            }
        }
        #endregion Main işlemler

        #region Sağ taraf butonlar
        /// <summary>
        /// Kendi sitemizi açar
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnZenbenexCom_Click(object sender, EventArgs e)
        {
            // Hands the address to the shell, which opens the default browser.
            Process.Start("http://www.zenbenex.example/media");
        }
        #endregion Sağ taraf butonlar

        #region Notifayer

        /// <summary>
        /// Context Menu Ekran göster/gizle
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnShowScreen_Click(object sender, EventArgs e)
        {
            this.ShowHideScreen();
        }
        /// <summary>
        /// Ekranı Gizler / gösterir
        /// </summary>
        private void ShowHideScreen() {
            // Minimized goes to maximized; normal or maximized goes to minimized, so the earlier
            // size is not restored.
            if (this.WindowState == FormWindowState.Minimized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
            else
            {
                this.WindowState = FormWindowState.Minimized;
            }
        }
        /// <summary>
        /// Notification olaylarından double click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void niConsole_DoubleClick(object sender, EventArgs e)
        {
            // Same toggle as the tray menu entry.
            ShowHideScreen();
        }
        #endregion Notifayer
        
        /// <summary>
        /// Navigates at once and pumps messages so navigation can start; strLastAdURL is left as
        /// is, so the next tick may switch back to the setting. A malformed string makes new Uri
        /// throw to the caller.
        /// </summary>
        public void SetAdPageURL(String strURL) {
            this.BrowserAd.Url = new Uri(strURL);
            Application.DoEvents();
        }

        /// <summary>
        /// 3 sn de bir main formdaki web browserda gösterilen küçük adın URl si güncellemek için
        /// Referansın cs dosyalarından Açılan formlardaki reklamın urlsine göre yapılıyor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tmrAdPageURL_Tick(object sender, EventArgs e)
        {
            // Polls the runtime setting each tick instead of being told of changes.
            String tmpURL = ConfigurationManager.AppSettings["MainFormAdURL"];

            if (this.strLastAdURL != tmpURL)
            {
                try
                {   
                    // A null or malformed value makes new Uri throw into the empty catch;
                    // strLastAdURL is then not updated, so the same value is tried on every tick.
                    BrowserAd.Url = new Uri(ConfigurationManager.AppSettings["MainFormAdURL"]);
                    this.strLastAdURL = tmpURL;
                }
                catch { }
            }
        }

        /// <summary>
        /// Wired to TabIndexChanged by the designer; it does nothing.
        /// </summary>
        private void tsMainForm_TabIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// components owns the tray icon, its context menu and the timer, all created with it, so
        /// they are disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout: ribbon and tab strip docked top, a 150 px ad browser docked right, the
        /// form set as MDI container, and Load and FormClosing hooked up.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.rcMain = new DevComponents.DotNetBar.RibbonControl();
            this.btnstart = new DevComponents.DotNetBar.Office2007StartButton();
            this.btnExit = new DevComponents.DotNetBar.ButtonItem();
            this.btnZenbenexCom = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem8 = new DevComponents.DotNetBar.LabelItem();
            this.tsMainForm = new DevComponents.DotNetBar.TabStrip();
            this.buttonItem13 = new DevComponents.DotNetBar.ButtonItem();
            this.niConsole = new System.Windows.Forms.NotifyIcon(this.components);
            this.cmMiviRa = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.btnShowScreen = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.cmbtnExit = new System.Windows.Forms.ToolStripMenuItem();
            this.BrowserAd = new System.Windows.Forms.WebBrowser();
            this.tmrAdPageURL = new System.Windows.Forms.Timer(this.components);
            this.cmMiviRa.SuspendLayout();
            this.SuspendLayout();
            // rcMain
            this.rcMain.CaptionVisible = true;
            this.rcMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.rcMain.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.rcMain.Location = new System.Drawing.Point(4, 1);
            this.rcMain.Name = "rcMain";
            this.rcMain.Padding = new System.Windows.Forms.Padding(0, 0, 0, 2);
            this.rcMain.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnstart,
            this.btnZenbenexCom});
            this.rcMain.Size = new System.Drawing.Size(779, 154);
            this.rcMain.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.rcMain.TabGroupHeight = 14;
            this.rcMain.TabIndex = 7;
            this.rcMain.Text = "rcMain";
            // btnstart
            this.btnstart.AutoExpandOnClick = true;
            this.btnstart.CanCustomize = false;
            this.btnstart.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.btnstart.Image = ((System.Drawing.Image)(resources.GetObject("btnstart.Image")));
            this.btnstart.ImagePaddingHorizontal = 2;
            this.btnstart.ImagePaddingVertical = 2;
            this.btnstart.Name = "btnstart";
            this.btnstart.ShowSubItems = false;
            this.btnstart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnExit});
            this.btnstart.Text = "&File";
            // btnExit
            this.btnExit.ImagePaddingHorizontal = 8;
            this.btnExit.Name = "btnExit";
            this.btnExit.Text = "Çıkış";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // btnZenbenexCom
            this.btnZenbenexCom.ImagePaddingHorizontal = 8;
            this.btnZenbenexCom.Name = "btnZenbenexCom";
            this.btnZenbenexCom.Text = "www.zenbenex.example/media";
            this.btnZenbenexCom.Click += new System.EventHandler(this.btnZenbenexCom_Click);
            // labelItem8
            this.labelItem8.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem8.BorderType = DevComponents.DotNetBar.eBorderType.Etched;
            this.labelItem8.CanCustomize = false;
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.PaddingBottom = 2;
            this.labelItem8.PaddingTop = 2;
            this.labelItem8.Stretch = true;
            this.labelItem8.Text = "Recent Documents";
            // tsMainForm
            this.tsMainForm.AntiAlias = true;
            this.tsMainForm.AutoSelectAttachedControl = true;
            this.tsMainForm.CanReorderTabs = true;
            this.tsMainForm.CloseButtonVisible = true;
            this.tsMainForm.Dock = System.Windows.Forms.DockStyle.Top;
            this.tsMainForm.Location = new System.Drawing.Point(4, 155);
            this.tsMainForm.MdiForm = this;
            this.tsMainForm.MdiTabbedDocuments = true;
            this.tsMainForm.Name = "tsMainForm";
            this.tsMainForm.SelectedTab = null;
            this.tsMainForm.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tsMainForm.Size = new System.Drawing.Size(779, 26);
            this.tsMainForm.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tsMainForm.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tsMainForm.TabIndex = 8;
            this.tsMainForm.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tsMainForm.TabIndexChanged += new System.EventHandler(this.tsMainForm_TabIndexChanged);
            // buttonItem13
            this.buttonItem13.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem13.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.buttonItem13.Image = ((System.Drawing.Image)(resources.GetObject("buttonItem13.Image")));
            this.buttonItem13.ImagePaddingHorizontal = 8;
            this.buttonItem13.Name = "buttonItem13";
            this.buttonItem13.SubItemsExpandWidth = 24;
            this.buttonItem13.Text = "E&xit";
            // niConsole
            this.niConsole.BalloonTipTitle = "Zenbenex Media System";
            this.niConsole.ContextMenuStrip = this.cmMiviRa;
            this.niConsole.Text = "ZENVAREX Media Tasks";
            this.niConsole.Visible = true;
            this.niConsole.DoubleClick += new System.EventHandler(this.niConsole_DoubleClick);
            // cmMiviRa
            this.cmMiviRa.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnShowScreen,
            this.toolStripSeparator1,
            this.cmbtnExit});
            this.cmMiviRa.Name = "contextMenuStrip1";
            this.cmMiviRa.Size = new System.Drawing.Size(182, 54);
            // btnShowScreen
            this.btnShowScreen.Name = "btnShowScreen";
            this.btnShowScreen.Size = new System.Drawing.Size(181, 22);
            this.btnShowScreen.Text = "Ekranı Göster / Gizle";
            this.btnShowScreen.Click += new System.EventHandler(this.btnShowScreen_Click);
            // toolStripSeparator1
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // cmbtnExit
            this.cmbtnExit.Name = "cmbtnExit";
            this.cmbtnExit.Size = new System.Drawing.Size(181, 22);
            this.cmbtnExit.Text = "Uygulamayı Kapat";
            this.cmbtnExit.Click += new System.EventHandler(this.btnExit_Click);
            // BrowserAd
            this.BrowserAd.AllowWebBrowserDrop = false;
            this.BrowserAd.Dock = System.Windows.Forms.DockStyle.Right;
            this.BrowserAd.IsWebBrowserContextMenuEnabled = false;
            this.BrowserAd.Location = new System.Drawing.Point(633, 181);
            this.BrowserAd.MinimumSize = new System.Drawing.Size(20, 20);
            this.BrowserAd.Name = "BrowserAd";
            this.BrowserAd.ScrollBarsEnabled = false;
            this.BrowserAd.Size = new System.Drawing.Size(150, 415);
            this.BrowserAd.TabIndex = 10;
            this.BrowserAd.Url = new System.Uri("http://www.zenbenex.example/ads/ad_mivira.aspx", System.UriKind.Absolute);
            this.BrowserAd.WebBrowserShortcutsEnabled = false;
            // tmrAdPageURL
            this.tmrAdPageURL.Interval = 3000;
            this.tmrAdPageURL.Tick += new System.EventHandler(this.tmrAdPageURL_Tick);
            // MainForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 598);
            this.Controls.Add(this.BrowserAd);
            this.Controls.Add(this.tsMainForm);
            this.Controls.Add(this.rcMain);
            this.IsMdiContainer = true;
            this.Name = "MainForm";
            this.Text = "ZENVAREX MEDIA";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.cmMiviRa.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion


    }

}
