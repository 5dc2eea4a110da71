// Stand-in for DevComponents DotNetBar (not served by any registry): only the types and members that
// MainForm and Splash use, built on Windows Forms' own controls. Properties that only set looks hold their values.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public enum eDotNetBarStyle { Office2007 }
    public enum eButtonStyle { ImageAndText }
    public enum eImagePosition { Top }
    public enum eHotTrackingStyle { Image }
    public enum eBorderSide { Bottom }
    public enum eBorderType { Etched }
    public enum eButtonColor { OrangeWithBackground }
    public enum eTabStripStyle { Office2007Document }
    public enum eTabStripAlignment { Top }
    public enum eTabLayoutType { FixedWithNavigationBox }

    public class Office2007RibbonForm : Form
    {
    }

    /// <summary>An item of a ribbon, bar or toolbar; its SubItems drop down from it.</summary>
    public class BaseItem : ToolStripDropDownButton
    {
        public BaseItem()
        {
            ShowDropDownArrow = false;
        }

        public bool CanCustomize { get; set; }
        public ToolStripItemCollection SubItems { get { return DropDownItems; } }
    }

    public class ButtonItem : BaseItem
    {
        public string AlternateShortCutText { get; set; }
        public bool AutoExpandOnClick { get; set; }
        public eButtonStyle ButtonStyle { get; set; }
        public eButtonColor ColorTable { get; set; }
        public eHotTrackingStyle HotTrackingStyle { get; set; }
        public Size ImageFixedSize { get; set; }
        public int ImagePaddingHorizontal { get; set; }
        public int ImagePaddingVertical { get; set; }
        public bool ShowSubItems { get; set; }
        public int SubItemsExpandWidth { get; set; }

        public eImagePosition ImagePosition
        {
            get { return eImagePosition.Top; }
            set { TextImageRelation = TextImageRelation.ImageAboveText; }
        }
    }

    public class Office2007StartButton : ButtonItem
    {
    }

    public class LabelItem : BaseItem
    {
        public eBorderSide BorderSide { get; set; }
        public eBorderType BorderType { get; set; }
        public int PaddingBottom { get; set; }
        public int PaddingTop { get; set; }
        public bool Stretch { get; set; }
    }

    /// <summary>A ribbon tab: its Panel shows while it is selected.</summary>
    public class RibbonTabItem : BaseItem
    {
        public RibbonPanel Panel { get; set; }
    }

    /// <summary>Holds the RibbonBars of one tab side by side.</summary>
    public class RibbonPanel : FlowLayoutPanel
    {
    }

    /// <summary>A group of buttons with its caption below them.</summary>
    public class RibbonBar : Control
    {
        private readonly ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
        private readonly Label caption = new Label { Dock = DockStyle.Bottom, TextAlign = ContentAlignment.MiddleCenter };

        public RibbonBar()
        {
            Size = new Size(100, 90);
            Controls.Add(strip);
            Controls.Add(caption);
            strip.ItemAdded += delegate { Width = strip.PreferredSize.Width + 6; };
        }

        public string LicenseKey { get; set; }
        public ToolStripItemCollection Items { get { return strip.Items; } }

        protected override void OnTextChanged(System.EventArgs e)
        {
            caption.Text = Text;
            base.OnTextChanged(e);
        }
    }

    /// <summary>The quick toolbar, the tab headers below it, and the selected tab's panel.</summary>
    public class RibbonControl : Control
    {
        private readonly ToolStrip quick = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStrip tabs = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

        public RibbonControl()
        {
            Controls.Add(tabs);
            Controls.Add(quick);
            tabs.ItemClicked += (sender, e) => SelectTab(e.ClickedItem);
        }

        public bool CaptionVisible { get; set; }
        public Font KeyTipsFont { get; set; }
        public eDotNetBarStyle Style { get; set; }
        public int TabGroupHeight { get; set; }
        public ToolStripItemCollection QuickToolbarItems { get { return quick.Items; } }
        public ToolStripItemCollection Items { get { return tabs.Items; } }

        /// <summary>
        /// This stub selects Items[0] whether or not it is visible; DotNetBar's method skips hidden
        /// tabs.
        /// </summary>
        public void SelectFirstVisibleRibbonTab()
        {
            if (Items.Count > 0)
                SelectTab(Items[0]);
        }

        private void SelectTab(ToolStripItem selected)
        {
            foreach (RibbonTabItem tab in Items)
            {
                tab.Font = new Font(tab.Font, tab == selected ? FontStyle.Bold : FontStyle.Regular);
                tab.Panel.Visible = tab == selected;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is RibbonPanel)
            {
                e.Control.Visible = false;
                Controls.SetChildIndex(e.Control, 0); // docked after the toolbar and the tab headers
            }
        }
    }

    /// <summary>With MdiForm and MdiTabbedDocuments set: a tab for each open MDI child, which activates it.</summary>
    public class TabStrip : ToolStrip
    {
        private Form mdiForm;

        public bool AntiAlias { get; set; }
        public bool AutoSelectAttachedControl { get; set; }
        /// <summary>
        /// CanReorderTabs and CloseButtonVisible are only stored here: tabs can't be dragged into a
        /// new order and carry no close button, as they can in DotNetBar when these are true.
        /// </summary>
        public bool CanReorderTabs { get; set; }
        public bool CloseButtonVisible { get; set; }
        public bool MdiTabbedDocuments { get; set; }
        /// <summary>
        /// Setting SelectedTab here only stores the item and selects nothing, unlike DotNetBar's
        /// TabStrip, where setting it selects that tab.
        /// </summary>
        public ToolStripItem SelectedTab { get; set; }
        public Font SelectedTabFont { get; set; }
        public eTabStripStyle Style { get; set; }
        public eTabStripAlignment TabAlignment { get; set; }
        public eTabLayoutType TabLayoutType { get; set; }

        public Form MdiForm
        {
            get { return mdiForm; }
            set
            {
                mdiForm = value;
                mdiForm.MdiChildActivate += delegate { RefreshTabs(); };
            }
        }

        private void RefreshTabs()
        {
            Items.Clear();
            SelectedTab = null;
            if (!MdiTabbedDocuments)
                return;
            foreach (Form child in mdiForm.MdiChildren)
            {
                if (child.IsDisposed || !child.Visible)
                    continue;
                ToolStripButton tab = new ToolStripButton(child.Text);
                tab.Click += delegate { child.Activate(); };
                if (child == mdiForm.ActiveMdiChild)
                {
                    tab.Font = SelectedTabFont ?? tab.Font;
                    SelectedTab = tab;
                }
                Items.Add(tab);
            }
        }
    }
}
