/*
 * Shows a borderless, screen-centered splash window with a logo, a fixed caption, a message line
 * and a bottom progress bar. The constructor builds the controls, then sets the logo and icon
 * images. Callers set MainForm.strLoadingMessage and MainForm.iLoadingPercent, then call
 * RefreshLoadingStatus to copy both onto the form.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;

namespace DRAVATO.UI
{
    public class Splash : Office2007RibbonForm
    {
        private IContainer components;
        private PictureBox pbLogo;
        private Label lblLoading;
        private LabelX lblLoadingMessages;
        private ProgressBarX pgbLoadingStatus;

        public Splash()  /// Öncelikle Yüklenme Ekranını aktif eden Constructure
        {
            InitializeComponent();  /// Form Visual InitializeComponent
            pbLogo.Image = CyteLin.Images.ZENVAREX_Logo1;
            this.Icon = CyteLin.Images.DRAVATO;
        }

        public void RefreshLoadingStatus()/// Yüklenme Ekranındaki Yükleme Komponentlerini Güncelleyen Method
        {
            lblLoadingMessages.Text = MainForm.strLoadingMessage;
            pgbLoadingStatus.Value = MainForm.iLoadingPercent;
            // DoEvents handles pending window messages so the new text and bar value repaint while
            // the caller still holds the UI thread.
            Application.DoEvents();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pbLogo = new PictureBox();
            this.lblLoading = new Label();
            this.lblLoadingMessages = new LabelX();
            this.pgbLoadingStatus = new ProgressBarX();
            ((ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pbLogo
            // 
            this.pbLogo.Location = new Point(50, 38);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new Size(421, 151);
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.Font = new Font("Microsoft Sans Serif", 20.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(162)));
            this.lblLoading.Location = new Point(64, 215);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new Size(391, 31);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "Please Wait. Loading PlugIns...";
            // 
            // lblLoadingMessages
            // 
            this.lblLoadingMessages.Location = new Point(50, 264);
            this.lblLoadingMessages.Name = "lblLoadingMessages";
            this.lblLoadingMessages.Size = new Size(419, 23);
            this.lblLoadingMessages.TabIndex = 2;
            this.lblLoadingMessages.Text = "Starting Load...";
            this.lblLoadingMessages.TextAlignment = StringAlignment.Center;
            // 
            // pgbLoadingStatus
            // 
            this.pgbLoadingStatus.Dock = DockStyle.Bottom;
            this.pgbLoadingStatus.Location = new Point(4, 322);
            this.pgbLoadingStatus.Name = "pgbLoadingStatus";
            this.pgbLoadingStatus.Size = new Size(515, 23);
            this.pgbLoadingStatus.TabIndex = 3;
            // 
            // Splash
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(523, 347);
            this.Controls.Add(this.pgbLoadingStatus);
            this.Controls.Add(this.lblLoadingMessages);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.pbLogo);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "Splash";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Splash";
            ((ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
