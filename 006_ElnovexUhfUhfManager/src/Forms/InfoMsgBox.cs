/*
 * Shows one information text in a fixed dialog box with the standard information title and a
 * single OK button, which ends the dialog with DialogResult.OK and also answers Enter.
 */
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// Modal box showing one information text with an OK button.
    /// </summary>
    public class InfoMsgBox : Form
    {
        public InfoMsgBox(string text)
        {
            Text = Resources.Information;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 140);

            var btnOk = new ElnovexButton { ButtonText = Resources.Ok, DialogResult = DialogResult.OK, Size = new Size(82, 23), Anchor = AnchorStyles.Bottom | AnchorStyles.Right };
            // Bottom-right with a 12 px margin: the 360×140 client area and the 82×23 button give
            // (266, 105).
            btnOk.Location = new Point(ClientSize.Width - btnOk.Width - 12, ClientSize.Height - btnOk.Height - 12);
            var label = new Label { Text = text, Location = new Point(12, 12), Size = new Size(336, 80) };

            Controls.Add(label);
            Controls.Add(btnOk);
            AcceptButton = btnOk;
        }
    }
}
