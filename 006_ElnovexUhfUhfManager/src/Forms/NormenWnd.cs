using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;

namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// Asked when the communication standard of the device differs from the one in the settings.
    /// Yes disconnects and takes the device's standard, OK keeps going, Cancel leaves it as it is;
    /// DisableButton greys out the disconnect choice.
    /// </summary>
    public class NormenWnd : Form
    {
        private readonly ElnovexButton btnYes;

        public NormenWnd()
        {
            Text = Resources.Warning;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 140);

            var label = new Label
            {
                Text = Resources.normenWndTxt,
                Location = new Point(12, 12),
                Size = new Size(396, 70)
            };
            btnYes = new ElnovexButton { ButtonText = Resources.Disconnect, DialogResult = DialogResult.Yes, Size = new Size(90, 23), Location = new Point(124, 105) };
            var btnOk = new ElnovexButton { ButtonText = Resources.Ok, DialogResult = DialogResult.OK, Size = new Size(90, 23), Location = new Point(220, 105) };
            var btnCancel = new ElnovexButton { ButtonText = Resources.Cancel, DialogResult = DialogResult.Cancel, Size = new Size(90, 23), Location = new Point(316, 105) };

            Controls.Add(label);
            Controls.Add(btnYes);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        public void DisableButton()
        {
            btnYes.Enabled = false;
        }
    }
}
