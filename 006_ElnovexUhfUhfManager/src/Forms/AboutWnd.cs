/*
 * Fixed-size modal dialog that shows the assembly name and the version string, with an OK button
 * that closes it.
 */
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// The Help/Info window: program name and version.
    /// </summary>
    public class AboutWnd : Form
    {
        public AboutWnd()
        {
            Text = Resources.Information;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(360, 150);

            // The name and the version go on two lines of one label.
            var label = new Label
            {
                Text = typeof(AboutWnd).Assembly.GetName().Name + "\n" + Utility.Version.GetVersionString(),
                Location = new Point(12, 12),
                Size = new Size(336, 80),
                Font = new Font("Arial", 10F)
            };
            var btnOk = new ElnovexButton { ButtonText = Resources.Ok, DialogResult = DialogResult.OK, Size = new Size(82, 23) };
            // Puts the button in the bottom-right corner with a 12-pixel margin: x = 360 − 82 − 12
            // = 266 and y = 150 − 23 − 12 = 115.
            btnOk.Location = new Point(ClientSize.Width - btnOk.Width - 12, ClientSize.Height - btnOk.Height - 12);

            Controls.Add(label);
            Controls.Add(btnOk);
            // The button's DialogResult is OK, so Enter closes the dialog with OK.
            AcceptButton = btnOk;
        }
    }
}
