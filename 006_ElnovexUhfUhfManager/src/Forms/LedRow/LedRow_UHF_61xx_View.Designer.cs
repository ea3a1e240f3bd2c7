namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using System.Drawing;
    using System.Windows.Forms;
    using Elnovex.Uhf.UhfManager.Properties;

    /// <summary>
    /// Description for LedRow_UHF_61xx_View.
    /// </summary>
    partial class LedRow_UHF_61xx_View
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pbxBackground = new PictureBox();
            this.lbLINK = new Label();
            this.lbACT = new Label();
            this.lb0 = new Label();
            this.lb1 = new Label();
            this.lbAnt1 = new Label();
            this.lbAnt2 = new Label();
            this.lbAnt3 = new Label();
            this.lbAnt4 = new Label();

            this.lbPWStatus = new Label();
            this.lbUser = new Label();
            this.lbTagPresent = new Label();
            this.lbRFAct = new Label();

            ((System.ComponentModel.ISupportInitialize)(this.pbxBackground)).BeginInit();

            this.SuspendLayout();

            // 
            // pbxBackground
            // 
            this.pbxBackground.BackColor = System.Drawing.Color.Transparent;
            this.pbxBackground.BackgroundImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.U6127_background;
            this.pbxBackground.Location = new System.Drawing.Point(3, 3);
            this.pbxBackground.Name = "pbxBackground";
            this.pbxBackground.Size = new System.Drawing.Size(140, 80);
            this.pbxBackground.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbxBackground.TabIndex = 2;
            this.pbxBackground.TabStop = false;

            // Label
            this.lbLINK.AutoSize = true;
            this.lbLINK.BackColor = System.Drawing.Color.LightGray;
            this.lbLINK.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbLINK.ForeColor = System.Drawing.Color.Black;
            this.lbLINK.Location = new System.Drawing.Point(15, 60);
            this.lbLINK.Name = "lbLINK";
            this.lbLINK.Size = new System.Drawing.Size(30, 13);
            this.lbLINK.TabIndex = 3;
            this.lbLINK.Text = "LINK";

            this.lbACT.AutoSize = true;
            this.lbACT.BackColor = System.Drawing.Color.LightGray;
            this.lbACT.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbACT.ForeColor = System.Drawing.Color.Black;
            this.lbACT.Location = new System.Drawing.Point(54, 60);
            this.lbACT.Name = "lbACT";
            this.lbACT.Size = new System.Drawing.Size(28, 13);
            this.lbACT.TabIndex = 4;
            this.lbACT.Text = "ACT";

            this.lb0.AutoSize = true;
            this.lb0.BackColor = System.Drawing.Color.LightGray;
            this.lb0.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lb0.ForeColor = System.Drawing.Color.Black;
            this.lb0.Location = new System.Drawing.Point(90, 60);
            this.lb0.Name = "lb0";
            this.lb0.Size = new System.Drawing.Size(13, 13);
            this.lb0.TabIndex = 5;
            this.lb0.Text = "0";

            this.lb1.AutoSize = true;
            this.lb1.BackColor = System.Drawing.Color.LightGray;
            this.lb1.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lb1.ForeColor = System.Drawing.Color.Black;
            this.lb1.Location = new System.Drawing.Point(117, 60);
            this.lb1.Name = "lb1";
            this.lb1.Size = new System.Drawing.Size(13, 13);
            this.lb1.TabIndex = 6;
            this.lb1.Text = "1";

            this.lbAnt4.AutoSize = true;
            this.lbAnt4.BackColor = System.Drawing.Color.LightGray;
            this.lbAnt4.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAnt4.ForeColor = System.Drawing.Color.Black;
            this.lbAnt4.Location = new System.Drawing.Point(115, 40);
            this.lbAnt4.Name = "lbAnt4";
            this.lbAnt4.Size = new System.Drawing.Size(29, 13);
            this.lbAnt4.TabIndex = 10;
            this.lbAnt4.Text = "Ant4";

            this.lbAnt3.AutoSize = true;
            this.lbAnt3.BackColor = System.Drawing.Color.LightGray;
            this.lbAnt3.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAnt3.ForeColor = System.Drawing.Color.Black;
            this.lbAnt3.Location = new System.Drawing.Point(80, 40);
            this.lbAnt3.Name = "lbAnt3";
            this.lbAnt3.Size = new System.Drawing.Size(29, 13);
            this.lbAnt3.TabIndex = 9;
            this.lbAnt3.Text = "Ant3";

            this.lbAnt2.AutoSize = true;
            this.lbAnt2.BackColor = System.Drawing.Color.LightGray;
            this.lbAnt2.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAnt2.ForeColor = System.Drawing.Color.Black;
            this.lbAnt2.Location = new System.Drawing.Point(45, 40);
            this.lbAnt2.Name = "lbAnt2";
            this.lbAnt2.Size = new System.Drawing.Size(29, 13);
            this.lbAnt2.TabIndex = 8;
            this.lbAnt2.Text = "Ant2";

            this.lbAnt1.AutoSize = true;
            this.lbAnt1.BackColor = System.Drawing.Color.LightGray;
            this.lbAnt1.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbAnt1.ForeColor = System.Drawing.Color.Black;
            this.lbAnt1.Location = new System.Drawing.Point(10, 40);
            this.lbAnt1.Name = "lbAnt1";
            this.lbAnt1.Size = new System.Drawing.Size(29, 13);
            this.lbAnt1.TabIndex = 7;
            this.lbAnt1.Text = "Ant1";

            this.lbPWStatus.AutoSize = true;
            this.lbPWStatus.BackColor = System.Drawing.Color.LightGray;
            this.lbPWStatus.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbPWStatus.ForeColor = System.Drawing.Color.Black;
            this.lbPWStatus.Location = new System.Drawing.Point(25, 20);
            this.lbPWStatus.Name = "lbPWStatus";
            this.lbPWStatus.Size = new System.Drawing.Size(45, 13);
            this.lbPWStatus.TabIndex = 11;
            this.lbPWStatus.Text = "PW/Stat";

            this.lbUser.AutoSize = true;
            this.lbUser.BackColor = System.Drawing.Color.LightGray;
            this.lbUser.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbUser.ForeColor = System.Drawing.Color.Black;
            this.lbUser.Location = new System.Drawing.Point(88, 20);
            this.lbUser.Name = "lbUser";
            this.lbUser.Size = new System.Drawing.Size(27, 13);
            this.lbUser.TabIndex = 12;
            this.lbUser.Text = "User";

            this.lbTagPresent.AutoSize = true;
            this.lbTagPresent.BackColor = System.Drawing.Color.LightGray;
            this.lbTagPresent.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbTagPresent.ForeColor = System.Drawing.Color.Black;
            this.lbTagPresent.Location = new System.Drawing.Point(86, 7);
            this.lbTagPresent.Name = "lbTagPresent";
            this.lbTagPresent.Size = new System.Drawing.Size(50, 13);
            this.lbTagPresent.TabIndex = 14;
            this.lbTagPresent.Text = "Tag pres.";
            
            this.lbRFAct.AutoSize = true;
            this.lbRFAct.BackColor = System.Drawing.Color.LightGray;
            this.lbRFAct.Font = new System.Drawing.Font("Arial", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.lbRFAct.ForeColor = System.Drawing.Color.Black;
            this.lbRFAct.Location = new System.Drawing.Point(25, 7);
            this.lbRFAct.Name = "lbRFAct";
            this.lbRFAct.Size = new System.Drawing.Size(37, 13);
            this.lbRFAct.TabIndex = 13;
            this.lbRFAct.Text = "RF act";

            // LedRow_UHF_61xx_View
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.lbTagPresent);
            this.Controls.Add(this.lbRFAct);
            this.Controls.Add(this.lbUser);
            this.Controls.Add(this.lbPWStatus);
            this.Controls.Add(this.lbAnt4);
            this.Controls.Add(this.lbAnt3);
            this.Controls.Add(this.lbAnt2);
            this.Controls.Add(this.lbAnt1);
            this.Controls.Add(this.lb1);
            this.Controls.Add(this.lb0);
            this.Controls.Add(this.lbACT);
            this.Controls.Add(this.lbLINK);
            this.Controls.Add(this.pbxBackground);
            this.Name = "LedRow_UHF_61xx_View";
            this.Size = new System.Drawing.Size(140, 80);
            this.Tag = "";
            this.Load += new System.EventHandler(this.LedRow_UHF_61xx_View_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbxBackground)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
