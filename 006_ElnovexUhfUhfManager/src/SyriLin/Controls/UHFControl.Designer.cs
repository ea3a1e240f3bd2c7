namespace SyriLin.Controls
{
    partial class UHFControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UHFControl));
            this.BISModule = new System.Windows.Forms.PictureBox();
            this.pnlWidth = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.lblGateWidth = new System.Windows.Forms.Label();
            this.numWidth = new System.Windows.Forms.NumericUpDown();
            this.pnlHeight = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.lblHeight = new System.Windows.Forms.Label();
            this.numHeight = new System.Windows.Forms.NumericUpDown();
            this.magnetFieldEx4 = new Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx();
            this.magnetFieldEx3 = new Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx();
            this.magnetFieldEx2 = new Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx();
            this.magnetFieldEx1 = new Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx();
            this.Gate = new GateCtrl();
            ((System.ComponentModel.ISupportInitialize)(this.BISModule)).BeginInit();
            this.pnlWidth.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).BeginInit();
            this.pnlHeight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gate)).BeginInit();
            this.SuspendLayout();
            // 
            // BISModule
            // 
            this.BISModule.Image = ((System.Drawing.Image)(resources.GetObject("BISModule.Image")));
            this.BISModule.Location = new System.Drawing.Point(8, 196);
            this.BISModule.Name = "BISModule";
            this.BISModule.Size = new System.Drawing.Size(36, 109);
            this.BISModule.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.BISModule.TabIndex = 10;
            this.BISModule.TabStop = false;
            // 
            // pnlWidth
            // 
            this.pnlWidth.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlWidth.Controls.Add(this.label1);
            this.pnlWidth.Controls.Add(this.lblGateWidth);
            this.pnlWidth.Controls.Add(this.numWidth);
            this.pnlWidth.Location = new System.Drawing.Point(205, 16);
            this.pnlWidth.Name = "pnlWidth";
            this.pnlWidth.Size = new System.Drawing.Size(115, 25);
            this.pnlWidth.TabIndex = 16;
            this.pnlWidth.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(91, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(21, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "[m]";
            // 
            // lblGateWidth
            // 
            this.lblGateWidth.AutoSize = true;
            this.lblGateWidth.Location = new System.Drawing.Point(6, 6);
            this.lblGateWidth.Name = "lblGateWidth";
            this.lblGateWidth.Size = new System.Drawing.Size(35, 13);
            this.lblGateWidth.TabIndex = 1;
            this.lblGateWidth.Text = "Width";
            // 
            // numWidth
            // 
            this.numWidth.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numWidth.DecimalPlaces = 1;
            this.numWidth.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numWidth.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numWidth.Location = new System.Drawing.Point(46, 3);
            this.numWidth.Maximum = new decimal(new int[] { 25, 0, 0, 0 });
            this.numWidth.Minimum = new decimal(new int[] { 3, 0, 0, 0 });
            this.numWidth.Name = "numWidth";
            this.numWidth.Size = new System.Drawing.Size(44, 20);
            this.numWidth.TabIndex = 0;
            this.numWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWidth.Value = new decimal(new int[] { 10, 0, 0, 0 });
            this.numWidth.ValueChanged += new System.EventHandler(this.numWidth_ValueChanged);
            // 
            // pnlHeight
            // 
            this.pnlHeight.BackColor = System.Drawing.Color.FromArgb(240, 240, 240);
            this.pnlHeight.Controls.Add(this.label2);
            this.pnlHeight.Controls.Add(this.lblHeight);
            this.pnlHeight.Controls.Add(this.numHeight);
            this.pnlHeight.Location = new System.Drawing.Point(15, 151);
            this.pnlHeight.Name = "pnlHeight";
            this.pnlHeight.Size = new System.Drawing.Size(115, 25);
            this.pnlHeight.TabIndex = 17;
            this.pnlHeight.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(92, 6);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(21, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "[m]";
            // 
            // lblHeight
            // 
            this.lblHeight.AutoSize = true;
            this.lblHeight.Location = new System.Drawing.Point(6, 6);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(38, 13);
            this.lblHeight.TabIndex = 1;
            this.lblHeight.Text = "Height";
            // 
            // numHeight
            // 
            this.numHeight.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.numHeight.DecimalPlaces = 1;
            this.numHeight.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.numHeight.Increment = new decimal(new int[] { 1, 0, 0, 65536 });
            this.numHeight.Location = new System.Drawing.Point(46, 3);
            this.numHeight.Maximum = new decimal(new int[] { 15, 0, 0, 0 });
            this.numHeight.Minimum = new decimal(new int[] { 2, 0, 0, 0 });
            this.numHeight.Name = "numHeight";
            this.numHeight.Size = new System.Drawing.Size(44, 20);
            this.numHeight.TabIndex = 0;
            this.numHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numHeight.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.numHeight.ValueChanged += new System.EventHandler(this.numHeight_ValueChanged);
            // 
            // magnetFieldEx4
            // 
            this.magnetFieldEx4.BackColor = System.Drawing.Color.White;
            this.magnetFieldEx4.FieldDirection = Elnovex.Uhf.UhfManager.Controls.DirectionEnum.Left;
            this.magnetFieldEx4.Location = new System.Drawing.Point(258, 173);
            this.magnetFieldEx4.Name = "magnetFieldEx4";
            this.magnetFieldEx4.Size = new System.Drawing.Size(165, 114);
            this.magnetFieldEx4.TabIndex = 21;
            this.magnetFieldEx4.Text = "magnetFieldEx4";
            // 
            // magnetFieldEx3
            // 
            this.magnetFieldEx3.BackColor = System.Drawing.Color.White;
            this.magnetFieldEx3.Location = new System.Drawing.Point(87, 173);
            this.magnetFieldEx3.Name = "magnetFieldEx3";
            this.magnetFieldEx3.Size = new System.Drawing.Size(165, 114);
            this.magnetFieldEx3.TabIndex = 20;
            this.magnetFieldEx3.Text = "magnetFieldEx3";
            // 
            // magnetFieldEx2
            // 
            this.magnetFieldEx2.BackColor = System.Drawing.Color.White;
            this.magnetFieldEx2.FieldDirection = Elnovex.Uhf.UhfManager.Controls.DirectionEnum.Left;
            this.magnetFieldEx2.Location = new System.Drawing.Point(258, 56);
            this.magnetFieldEx2.Name = "magnetFieldEx2";
            this.magnetFieldEx2.Size = new System.Drawing.Size(165, 114);
            this.magnetFieldEx2.TabIndex = 19;
            this.magnetFieldEx2.Text = "magnetFieldEx2";
            // 
            // magnetFieldEx1
            // 
            this.magnetFieldEx1.BackColor = System.Drawing.Color.White;
            this.magnetFieldEx1.Location = new System.Drawing.Point(91, 56);
            this.magnetFieldEx1.Name = "magnetFieldEx1";
            this.magnetFieldEx1.Size = new System.Drawing.Size(165, 114);
            this.magnetFieldEx1.TabIndex = 18;
            this.magnetFieldEx1.Text = "magnetFieldEx1";
            // 
            // Gate
            // 
            this.Gate.BackColor = System.Drawing.Color.White;
            this.Gate.Image = ((System.Drawing.Image)(resources.GetObject("Gate.Image")));
            this.Gate.Location = new System.Drawing.Point(50, 6);
            this.Gate.Name = "Gate";
            this.Gate.Size = new System.Drawing.Size(412, 288);
            this.Gate.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Gate.TabIndex = 0;
            this.Gate.TabStop = false;
            this.Gate.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Gate_MouseClick);
            // 
            // UHFControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.magnetFieldEx4);
            this.Controls.Add(this.magnetFieldEx3);
            this.Controls.Add(this.magnetFieldEx2);
            this.Controls.Add(this.magnetFieldEx1);
            this.Controls.Add(this.pnlHeight);
            this.Controls.Add(this.pnlWidth);
            this.Controls.Add(this.BISModule);
            this.Name = "UHFControl";
            this.Size = new System.Drawing.Size(475, 305);
            ((System.ComponentModel.ISupportInitialize)(this.BISModule)).EndInit();
            this.pnlWidth.ResumeLayout(false);
            this.pnlWidth.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numWidth)).EndInit();
            this.pnlHeight.ResumeLayout(false);
            this.pnlHeight.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Gate)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox BISModule;
        private System.Windows.Forms.Panel pnlWidth;
        private System.Windows.Forms.Label lblGateWidth;
        private System.Windows.Forms.NumericUpDown numWidth;
        private System.Windows.Forms.Panel pnlHeight;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.NumericUpDown numHeight;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private GateCtrl Gate;
        private Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx magnetFieldEx1;
        private Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx magnetFieldEx2;
        private Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx magnetFieldEx3;
        private Elnovex.Uhf.UhfManager.Controls.MagnetFieldEx magnetFieldEx4;
    }
}
