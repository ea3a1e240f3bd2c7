/*
 * Gates maintenance access behind a password dialog. On success it sets the configuration
 * service's role to Maintenance and closes with DialogResult.OK. The constructor checks the
 * current protocol type once to decide whether a user name field is shown. Pressing OK, or Enter
 * in the password box, takes one of two paths: a controller login for the BIS U 61xx protocol, or
 * a comparison with the configured service password for every other protocol. A failed attempt
 * keeps the dialog open with the warning visible, and Cancel closes it with DialogResult.Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager;
using Elnovex.Uhf.UhfManager.Controls;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.Driver;

namespace SyriLin
{
    public class PasswordWnd : Form
    {
        // The maintenance password is an application setting (the exe's config), not a constant of the code.
        private readonly string PassWord_str = global::Elnovex.Uhf.UhfManager.Properties.Settings.Default.ServicePassword;
        /// <summary>
        /// Supplied by the constructor; btnOk_Click writes CurrentRole on it after a successful
        /// check, so it must be set before OK can succeed.
        /// </summary>
        IConfigurationService ConfigurationService_obj = null;

        private System.ComponentModel.IContainer components = null;
        private ElnovexButton btnCancel;
        private ElnovexButton btnOk;
        private Label label10;
        private Label label5;
        private Label label9;
        private Label lblPassword;
        private Label lblPasswordInfoText;
        private Label lblPasswordWarnText;
        private Panel panel1;
        private PictureBox pictureBox11;
        private TextBox tbPassword;
        private Label lblusername;
        private TextBox tbusername;

        // Ctor ===================================================================================
        // ========================================================================================
        public PasswordWnd(IConfigurationService configurationService)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "PasswordWnd", "PasswordWnd", "" });

            ConfigurationService_obj = configurationService;
            InitializeComponent();

            // configure the control the way the BIS U wants it
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {
                // Only the BIS U protocol logs in with a user name, so the box is shown and
                // prefilled with the configured default user name.
                lblusername.Visible         = true;
                tbusername.Visible          = true;
                tbusername.Text             = global::Elnovex.Uhf.UhfManager.Properties.Settings.Default.DefaultUserName;
            } else {
                // Other protocols check the password alone, so the name field is hidden and its
                // text is ignored.
                lblusername.Visible         = false;
                tbusername.Visible          = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "PasswordWnd", "PasswordWnd", "" });
        }

        // btn Cancel clicked event handler ==================================
        // ===================================================================
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "PasswordWnd", "btnCancel_Click", "" });

            // Both buttons have DialogResult None in the designer, so this handler alone sets the
            // result the caller reads after Close.
            DialogResult = DialogResult.Cancel;
            Close();

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "PasswordWnd", "btnCancel_Click", "" });
        }

        // Login middle ware ==================================
        // ====================================================
        private bool Login_BIS_U61xx(string uname_str, string pw_str)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "PasswordWnd", "Login_BIS_U61xx", "" });
            // Stays false unless the controller reports success, so an exception reads as a failed
            // login.
            bool bResult = false;

            try {
                bResult = Program.Controller.Login_BIS_U61xx(uname_str, pw_str);
                if(bResult) {
                    // The user name and login level go into Program only on success; the level is
                    // queried after the login call returns.
                    Program.CurrentUserName    = uname_str;
                    Program.CurrentLoginLevel  = Program.Controller.GetLoginLevel_BIS_U61xx(uname_str);
                }
            } catch(System.Exception expt) {
                // The exception is traced and swallowed, so the dialog shows its warning instead
                // of failing.
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "PasswordWnd", "Login_BIS_U61xx", "", expt.Message });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "PasswordWnd", "Login_BIS_U61xx", "" });
            return bResult;
        }

        // btn OK clicked event handler ==================================
        // ===============================================================
        private void btnOk_Click(object sender, EventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "PasswordWnd", "btnOk_Click", "" });
            bool bRet = false;
            string user_str = tbusername.Text;
            string pw = tbPassword.Text;

            // BIS U interface
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {
                bRet = Login_BIS_U61xx(user_str, pw);
                if(bRet) {
                    // The role is set to Maintenance whatever login level was recorded in Program.
                    ConfigurationService_obj.CurrentRole = Elnovex.Uhf.UhfManager.Domain.UserLevels.Maintenance;

                    DialogResult = DialogResult.OK;
                    Close();
                }
            } else {
                // Plain string equality, so the comparison is case-sensitive and exact.
                if (pw == PassWord_str) {
                    bRet = true;
                } else {
                    bRet = false;
                }

                if (bRet) {
                    ConfigurationService_obj.CurrentRole = Elnovex.Uhf.UhfManager.Domain.UserLevels.Maintenance;

                    DialogResult = DialogResult.OK;
                    lblPasswordWarnText.Visible = false;
                    Close();
                }
            }

            // Shared failure path for both protocols: the warning shows, focus returns to the
            // password box, and the whole entry is selected so new typing replaces it. For
            // example, a wrong 6-character entry selects characters 0 to 5.
            if (!bRet) {
                lblPasswordWarnText.Visible = true;
                tbPassword.Focus();
                tbPassword.SelectionStart = 0;
                tbPassword.SelectionLength = pw.Length;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "PasswordWnd", "btnOk_Click", "" });
        }

        // tbox PassWord keyPress event handler ==============
        // ===================================================
        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter arrives as a carriage return in KeyPress, and it reuses the OK handler so both
            // ways of confirming behave the same.
            if (e.KeyChar == '\r')
            {
                btnOk_Click(sender, e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Most text, sizes and positions come from the form's resources through ApplyResources.
        /// Both buttons get DialogResult None, so only the click handlers close the form with a
        /// result.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordWnd));
            this.btnOk = new ElnovexButton();
            this.btnCancel = new ElnovexButton();
            this.panel1 = new Panel();
            this.label9 = new Label();
            this.label5 = new Label();
            this.pictureBox11 = new PictureBox();
            this.label10 = new Label();
            this.tbPassword = new TextBox();
            this.lblPassword = new Label();
            this.lblPasswordInfoText = new Label();
            this.lblPasswordWarnText = new Label();
            this.lblusername = new Label();
            this.tbusername = new TextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.BackColor = Color.White;
            this.btnOk.BaseColor = Color.White;
            this.btnOk.ButtonColor = Color.DarkGray;
            resources.ApplyResources(this.btnOk, "btnOk");
            this.btnOk.CornerRadius = 4;
            this.btnOk.DialogResult = DialogResult.None;
            this.btnOk.ForeColor = Color.Black;
            this.btnOk.GlowColor = Color.LightGreen;
            this.btnOk.IsGlow = true;
            this.btnOk.Name = "btnOk";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.White;
            this.btnCancel.BaseColor = Color.White;
            this.btnCancel.ButtonColor = Color.DarkGray;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.CornerRadius = 4;
            this.btnCancel.DialogResult = DialogResult.None;
            this.btnCancel.ForeColor = Color.Black;
            this.btnCancel.GlowColor = Color.LightGreen;
            this.btnCancel.IsGlow = true;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.pictureBox11);
            this.panel1.Controls.Add(this.label10);
            this.panel1.Name = "panel1";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = Color.Transparent;
            this.label9.ForeColor = Color.DarkGray;
            this.label9.Name = "label9";
            // 
            // label5
            // 
            this.label5.BackColor = Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pictureBox11
            // 
            this.pictureBox11.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.BIS_black_032;
            resources.ApplyResources(this.pictureBox11, "pictureBox11");
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.BackColor = Color.Transparent;
            this.label10.ForeColor = Color.Gray;
            this.label10.Name = "label10";
            // 
            // tbPassword
            // 
            this.tbPassword.BackColor = Color.White;
            this.tbPassword.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.ForeColor = Color.Black;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.KeyPress += new KeyPressEventHandler(this.tbPassword_KeyPress);
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // lblPasswordInfoText
            // 
            resources.ApplyResources(this.lblPasswordInfoText, "lblPasswordInfoText");
            this.lblPasswordInfoText.Name = "lblPasswordInfoText";
            // 
            // lblPasswordWarnText
            // 
            resources.ApplyResources(this.lblPasswordWarnText, "lblPasswordWarnText");
            this.lblPasswordWarnText.ForeColor = Color.Red;
            this.lblPasswordWarnText.Name = "lblPasswordWarnText";
            // 
            // lblusername
            // 
            resources.ApplyResources(this.lblusername, "lblusername");
            this.lblusername.Name = "lblusername";
            // 
            // tbusername
            // 
            this.tbusername.BackColor = Color.White;
            this.tbusername.BorderStyle = BorderStyle.FixedSingle;
            this.tbusername.ForeColor = Color.Black;
            resources.ApplyResources(this.tbusername, "tbusername");
            this.tbusername.Name = "tbusername";
            // 
            // PasswordWnd
            // 
            this.BackColor = Color.WhiteSmoke;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblusername);
            this.Controls.Add(this.tbusername);
            this.Controls.Add(this.lblPasswordWarnText);
            this.Controls.Add(this.lblPasswordInfoText);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.panel1);
            this.ForeColor = Color.Black;
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordWnd";
            this.ShowInTaskbar = false;
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
