/*
 * The error dialog MainForm.EndFunction shows when a job ends in error and no reboot follows: the
 * title, the error icon (Properties.Resources.error1) and the message, closed with OK.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DPMWinPEDesktop
{
    /// <summary>
    /// Builds a fixed-size dialog entirely in its constructor, placing the icon, a wrapped message
    /// and an OK button, with the height growing to fit the message.
    /// </summary>
    public class DpmMessageBox : Form
    {
        public DpmMessageBox(string title, string message)
        {
            var picture = new PictureBox();
            picture.Image = Properties.Resources.error1;
            picture.SizeMode = PictureBoxSizeMode.AutoSize;
            picture.Location = new Point(16, 16);

            var label = new Label();
            label.Text = message;
            label.AutoSize = true;
            // The 480-pixel width cap makes long messages wrap, and the zero height leaves the
            // height unlimited.
            label.MaximumSize = new Size(480, 0);
            label.Location = new Point(64, 20);

            var buttonOK = new Button();
            buttonOK.Text = "OK";
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            // Enter presses OK, and the button's DialogResult closes the dialog.
            AcceptButton = buttonOK;
            // Height is the label's preferred height plus 84, never below 140; a 100-pixel message
            // gives 184.
            ClientSize = new Size(560, System.Math.Max(140, label.PreferredSize.Height + 84));
            // Placed after ClientSize is set, so the button sits 16 pixels from the right edge and
            // 12 from the bottom.
            buttonOK.Location = new Point(ClientSize.Width - buttonOK.Width - 16, ClientSize.Height - buttonOK.Height - 12);

            Controls.Add(picture);
            Controls.Add(label);
            Controls.Add(buttonOK);
        }
    }
}
