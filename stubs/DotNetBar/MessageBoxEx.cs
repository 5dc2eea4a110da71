// Stand-in for DevComponents DotNetBar's MessageBoxEx (not served by any registry): a plain message box
// whose caption and text stay readable as the form's Text and its Label.
using System.Drawing;
using System.Windows.Forms;

namespace DevComponents.DotNetBar
{
    public class MessageBoxEx : Form
    {
        private MessageBoxEx(string text, string caption)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Padding = new Padding(12);
            Label label = new Label { Text = text, AutoSize = true, Location = new Point(12, 12) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(12, label.PreferredSize.Height + 24) };
            Controls.Add(label);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        public static DialogResult Show(string text)
        {
            return Show(text, "", MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        /// <summary>Callers pass MessageBoxButtons.OK; the icon is not drawn.</summary>
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            // The buttons argument is ignored and only an OK button is shown, whereas DotNetBar's
            // MessageBoxEx, like MessageBox, shows the buttons it is given.
            using (MessageBoxEx box = new MessageBoxEx(text, caption))
                return box.ShowDialog();
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class LabelX : Label
    {
        private StringAlignment textAlignment;

        public StringAlignment TextAlignment
        {
            get { return textAlignment; }
            set
            {
                textAlignment = value;
                TextAlign = value == StringAlignment.Center ? ContentAlignment.MiddleCenter
                    : value == StringAlignment.Far ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft;
            }
        }
    }

    public class ProgressBarX : ProgressBar
    {
    }
}
