namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    partial class DevParamView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DevParamView));
            this.lblDevParamHeadline = new System.Windows.Forms.Label();
            this.pbDevParam_SepLine_1 = new System.Windows.Forms.PictureBox();
            this.lblDevName = new System.Windows.Forms.Label();
            this.tbDevName = new System.Windows.Forms.TextBox();
            this.tbDevLoc = new System.Windows.Forms.TextBox();
            this.lblDevLoc = new System.Windows.Forms.Label();
            this.lbDateTime = new System.Windows.Forms.Label();
            this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
            this.lbTimeZoneName = new System.Windows.Forms.Label();
            this.tbTimeZoneName = new System.Windows.Forms.TextBox();
            this.lblOffsetUTC = new System.Windows.Forms.Label();
            this.lbDaylightSaving = new System.Windows.Forms.Label();
            this.cbDaylightSaving = new System.Windows.Forms.ComboBox();
            this.numOffsetUTC = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.pbDevParam_SepLine_1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetUTC)).BeginInit();
            this.SuspendLayout();
            // 
            // lblDevParamHeadline
            // 
            resources.ApplyResources(this.lblDevParamHeadline, "lblDevParamHeadline");
            this.lblDevParamHeadline.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblDevParamHeadline.Name = "lblDevParamHeadline";
            // 
            // pbDevParam_SepLine_1
            // 
            this.pbDevParam_SepLine_1.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            resources.ApplyResources(this.pbDevParam_SepLine_1, "pbDevParam_SepLine_1");
            this.pbDevParam_SepLine_1.InitialImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.Separator_Line;
            this.pbDevParam_SepLine_1.Name = "pbDevParam_SepLine_1";
            this.pbDevParam_SepLine_1.TabStop = false;
            // 
            // lblDevName
            // 
            resources.ApplyResources(this.lblDevName, "lblDevName");
            this.lblDevName.Name = "lblDevName";
            // 
            // tbDevName
            // 
            resources.ApplyResources(this.tbDevName, "tbDevName");
            this.tbDevName.Name = "tbDevName";
            // 
            // tbDevLoc
            // 
            resources.ApplyResources(this.tbDevLoc, "tbDevLoc");
            this.tbDevLoc.Name = "tbDevLoc";
            // 
            // lblDevLoc
            // 
            resources.ApplyResources(this.lblDevLoc, "lblDevLoc");
            this.lblDevLoc.Name = "lblDevLoc";
            // 
            // lbDateTime
            // 
            resources.ApplyResources(this.lbDateTime, "lbDateTime");
            this.lbDateTime.Name = "lbDateTime";
            // 
            // dateTimePicker1
            // 
            this.dateTimePicker1.CalendarTitleBackColor = System.Drawing.Color.Silver;
            resources.ApplyResources(this.dateTimePicker1, "dateTimePicker1");
            this.dateTimePicker1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker1.MinDate = new System.DateTime(1848, 3, 15, 0, 0, 0, 0);
            this.dateTimePicker1.Name = "dateTimePicker1";
            // 
            // lbTimeZoneName
            // 
            resources.ApplyResources(this.lbTimeZoneName, "lbTimeZoneName");
            this.lbTimeZoneName.Name = "lbTimeZoneName";
            // 
            // tbTimeZoneName
            // 
            resources.ApplyResources(this.tbTimeZoneName, "tbTimeZoneName");
            this.tbTimeZoneName.Name = "tbTimeZoneName";
            // 
            // lblOffsetUTC
            // 
            resources.ApplyResources(this.lblOffsetUTC, "lblOffsetUTC");
            this.lblOffsetUTC.Name = "lblOffsetUTC";
            // 
            // lbDaylightSaving
            // 
            resources.ApplyResources(this.lbDaylightSaving, "lbDaylightSaving");
            this.lbDaylightSaving.Name = "lbDaylightSaving";
            // 
            // cbDaylightSaving
            // 
            this.cbDaylightSaving.FormattingEnabled = true;
            resources.ApplyResources(this.cbDaylightSaving, "cbDaylightSaving");
            this.cbDaylightSaving.Name = "cbDaylightSaving";
            // 
            // numOffsetUTC
            // 
            resources.ApplyResources(this.numOffsetUTC, "numOffsetUTC");
            this.numOffsetUTC.Maximum = new decimal(new int[] {
            23,
            0,
            0,
            0});
            this.numOffsetUTC.Minimum = new decimal(new int[] {
            23,
            0,
            0,
            -2147483648});
            this.numOffsetUTC.Name = "numOffsetUTC";
            // 
            // DevParamView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.numOffsetUTC);
            this.Controls.Add(this.cbDaylightSaving);
            this.Controls.Add(this.lbDaylightSaving);
            this.Controls.Add(this.lblOffsetUTC);
            this.Controls.Add(this.tbTimeZoneName);
            this.Controls.Add(this.lbTimeZoneName);
            this.Controls.Add(this.dateTimePicker1);
            this.Controls.Add(this.lbDateTime);
            this.Controls.Add(this.tbDevLoc);
            this.Controls.Add(this.lblDevLoc);
            this.Controls.Add(this.tbDevName);
            this.Controls.Add(this.lblDevName);
            this.Controls.Add(this.lblDevParamHeadline);
            this.Controls.Add(this.pbDevParam_SepLine_1);
            this.Name = "DevParamView";
            ((System.ComponentModel.ISupportInitialize)(this.pbDevParam_SepLine_1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numOffsetUTC)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDevParamHeadline;
        private System.Windows.Forms.PictureBox pbDevParam_SepLine_1;
        private System.Windows.Forms.Label lblDevName;
        private System.Windows.Forms.TextBox tbDevName;
        private System.Windows.Forms.TextBox tbDevLoc;
        private System.Windows.Forms.Label lblDevLoc;
        private System.Windows.Forms.Label lbDateTime;
        private System.Windows.Forms.DateTimePicker dateTimePicker1;
        private System.Windows.Forms.Label lbTimeZoneName;
        private System.Windows.Forms.TextBox tbTimeZoneName;
        private System.Windows.Forms.Label lblOffsetUTC;
        private System.Windows.Forms.Label lbDaylightSaving;
        private System.Windows.Forms.ComboBox cbDaylightSaving;
        private System.Windows.Forms.NumericUpDown numOffsetUTC;
    }
}
