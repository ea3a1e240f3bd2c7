/*
 * Modal dialog that passes the typed setup password to the controller and reports the outcome only
 * through DialogResult: OK when the controller returns true, Abort when it returns false, and
 * Cancel when the user dismisses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Properties;

namespace SyriLin
{
    /// <summary>
    /// Asks for the system setup password and hands it to the device, which enables its writing
    /// mode when the password is right (the caller reads the mode afterwards).
    /// </summary>
    public class PasswordSetupWnd : Form
    {
        private readonly TextBox tbPassword;

        public PasswordSetupWnd()
        {
            Text = Resources.passwordSetupWndTitleTxt;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(320, 110);

            var lblPassword = new Label { Text = Resources.Password, Location = new Point(12, 15), Size = new Size(90, 20) };
            // The text is masked on screen and sent as typed, with no trimming and no check for an
            // empty entry.
            tbPassword = new TextBox { UseSystemPasswordChar = true, Location = new Point(110, 12), Size = new Size(198, 20) };
            var btnOk = new ElnovexButton { ButtonText = Resources.Ok, Size = new Size(90, 23), Location = new Point(122, 75) };
            var btnCancel = new ElnovexButton { ButtonText = Resources.Cancel, DialogResult = DialogResult.Cancel, Size = new Size(90, 23), Location = new Point(218, 75) };
            btnOk.Click += btnOk_Click;

            Controls.Add(lblPassword);
            Controls.Add(tbPassword);
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            // Enter and Escape act on these two buttons, so Enter runs the same password check as
            // clicking OK.
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            bool enabled = Program.Controller.SYS_Set_Writing_Enabled(tbPassword.Text);
            // Abort rather than Cancel lets the caller tell a refused password apart from a
            // dismissed dialog.
            DialogResult = enabled ? DialogResult.OK : DialogResult.Abort;
            Close();
        }
    }
}
