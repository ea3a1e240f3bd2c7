using System.Text;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    partial class FilterView
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FilterView));
            this.numTIDBitAddr = new System.Windows.Forms.NumericUpDown();
            this.lblTIDBitAddr = new System.Windows.Forms.Label();
            this.lblTIDBitLen = new System.Windows.Forms.Label();
            this.numTIDBitLen = new System.Windows.Forms.NumericUpDown();
            this.lblTIDBitData = new System.Windows.Forms.Label();
            this.lblRSSIMin = new System.Windows.Forms.Label();
            this.numRSSIMin = new System.Windows.Forms.NumericUpDown();
            this.lblRSSIMax = new System.Windows.Forms.Label();
            this.numRSSIMax = new System.Windows.Forms.NumericUpDown();
            this.lblEPCData = new System.Windows.Forms.Label();
            this.lblEPCLen = new System.Windows.Forms.Label();
            this.numEPCLen = new System.Windows.Forms.NumericUpDown();
            this.lblEPCAddress = new System.Windows.Forms.Label();
            this.numEPCAddress = new System.Windows.Forms.NumericUpDown();
            this.hxbEPCData = new Elnovex.Uhf.UhfManager.Controls.LengthConstrainedHexBox();
            this.hxbTIDData = new Elnovex.Uhf.UhfManager.Controls.LengthConstrainedHexBox();
            ((System.ComponentModel.ISupportInitialize)(this.numTIDBitAddr)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTIDBitLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRSSIMin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRSSIMax)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEPCLen)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEPCAddress)).BeginInit();
            this.SuspendLayout();
            // 
            // numTIDBitAddr
            // 
            resources.ApplyResources(this.numTIDBitAddr, "numTIDBitAddr");
            this.numTIDBitAddr.Maximum = new decimal(new int[] {
            495,
            0,
            0,
            0});
            this.numTIDBitAddr.Name = "numTIDBitAddr";
            // 
            // lblTIDBitAddr
            // 
            resources.ApplyResources(this.lblTIDBitAddr, "lblTIDBitAddr");
            this.lblTIDBitAddr.Name = "lblTIDBitAddr";
            // 
            // lblTIDBitLen
            // 
            resources.ApplyResources(this.lblTIDBitLen, "lblTIDBitLen");
            this.lblTIDBitLen.Name = "lblTIDBitLen";
            // 
            // numTIDBitLen
            // 
            resources.ApplyResources(this.numTIDBitLen, "numTIDBitLen");
            this.numTIDBitLen.Maximum = new decimal(new int[] {
            496,
            0,
            0,
            0});
            this.numTIDBitLen.Name = "numTIDBitLen";
            // 
            // lblTIDBitData
            // 
            resources.ApplyResources(this.lblTIDBitData, "lblTIDBitData");
            this.lblTIDBitData.Name = "lblTIDBitData";
            // 
            // lblRSSIMin
            // 
            resources.ApplyResources(this.lblRSSIMin, "lblRSSIMin");
            this.lblRSSIMin.Name = "lblRSSIMin";
            // 
            // numRSSIMin
            // 
            resources.ApplyResources(this.numRSSIMin, "numRSSIMin");
            this.numRSSIMin.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numRSSIMin.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numRSSIMin.Name = "numRSSIMin";
            // 
            // lblRSSIMax
            // 
            resources.ApplyResources(this.lblRSSIMax, "lblRSSIMax");
            this.lblRSSIMax.Name = "lblRSSIMax";
            // 
            // numRSSIMax
            // 
            resources.ApplyResources(this.numRSSIMax, "numRSSIMax");
            this.numRSSIMax.Maximum = new decimal(new int[] {
            127,
            0,
            0,
            0});
            this.numRSSIMax.Minimum = new decimal(new int[] {
            128,
            0,
            0,
            -2147483648});
            this.numRSSIMax.Name = "numRSSIMax";
            // 
            // lblEPCData
            // 
            resources.ApplyResources(this.lblEPCData, "lblEPCData");
            this.lblEPCData.Name = "lblEPCData";
            // 
            // lblEPCLen
            // 
            resources.ApplyResources(this.lblEPCLen, "lblEPCLen");
            this.lblEPCLen.Name = "lblEPCLen";
            // 
            // numEPCLen
            // 
            resources.ApplyResources(this.numEPCLen, "numEPCLen");
            this.numEPCLen.Maximum = new decimal(new int[] {
            496,
            0,
            0,
            0});
            this.numEPCLen.Name = "numEPCLen";
            // 
            // lblEPCAddress
            // 
            resources.ApplyResources(this.lblEPCAddress, "lblEPCAddress");
            this.lblEPCAddress.Name = "lblEPCAddress";
            // 
            // numEPCAddress
            // 
            resources.ApplyResources(this.numEPCAddress, "numEPCAddress");
            this.numEPCAddress.Maximum = new decimal(new int[] {
            495,
            0,
            0,
            0});
            this.numEPCAddress.Name = "numEPCAddress";
            // 
            // hxbEPCData
            // 
            resources.ApplyResources(this.hxbEPCData, "hxbEPCData");
            this.hxbEPCData.BuiltInContextMenu.CopyMenuItemText = resources.GetString("hxbEPCData.BuiltInContextMenu.CopyMenuItemText");
            this.hxbEPCData.BuiltInContextMenu.CutMenuItemText = resources.GetString("hxbEPCData.BuiltInContextMenu.CutMenuItemText");
            this.hxbEPCData.BuiltInContextMenu.PasteMenuItemText = resources.GetString("hxbEPCData.BuiltInContextMenu.PasteMenuItemText");
            this.hxbEPCData.BuiltInContextMenu.SelectAllMenuItemText = resources.GetString("hxbEPCData.BuiltInContextMenu.SelectAllMenuItemText");
            this.hxbEPCData.BackColorDisabled = System.Drawing.SystemColors.Control;
            this.hxbEPCData.LineInfoForeColor = System.Drawing.Color.Empty;
            this.hxbEPCData.LineInfoVisible = true;
            this.hxbEPCData.Name = "hxbEPCData";
            this.hxbEPCData.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.hxbEPCData.StartAddress = 0L;
            this.hxbEPCData.StringViewVisible = true;
            this.hxbEPCData.UseFixedBytesPerLine = true;
            this.hxbEPCData.VScrollBarVisible = true;
            // 
            // hxbTIDData
            // 
            resources.ApplyResources(this.hxbTIDData, "hxbTIDData");
            this.hxbTIDData.BuiltInContextMenu.CopyMenuItemText = resources.GetString("hxbTIDData.BuiltInContextMenu.CopyMenuItemText");
            this.hxbTIDData.BuiltInContextMenu.CutMenuItemText = resources.GetString("hxbTIDData.BuiltInContextMenu.CutMenuItemText");
            this.hxbTIDData.BuiltInContextMenu.PasteMenuItemText = resources.GetString("hxbTIDData.BuiltInContextMenu.PasteMenuItemText");
            this.hxbTIDData.BuiltInContextMenu.SelectAllMenuItemText = resources.GetString("hxbTIDData.BuiltInContextMenu.SelectAllMenuItemText");
            this.hxbTIDData.BackColorDisabled = System.Drawing.SystemColors.Control;
            this.hxbTIDData.LineInfoForeColor = System.Drawing.Color.Empty;
            this.hxbTIDData.LineInfoVisible = true;
            this.hxbTIDData.Name = "hxbTIDData";
            this.hxbTIDData.ShadowSelectionColor = System.Drawing.Color.FromArgb(((int)(((byte)(100)))), ((int)(((byte)(60)))), ((int)(((byte)(188)))), ((int)(((byte)(255)))));
            this.hxbTIDData.StartAddress = 0L;
            this.hxbTIDData.StringViewVisible = true;
            this.hxbTIDData.UseFixedBytesPerLine = true;
            this.hxbTIDData.VScrollBarVisible = true;
            // 
            // FilterView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.hxbEPCData);
            this.Controls.Add(this.hxbTIDData);
            this.Controls.Add(this.lblEPCData);
            this.Controls.Add(this.lblEPCLen);
            this.Controls.Add(this.numEPCLen);
            this.Controls.Add(this.lblEPCAddress);
            this.Controls.Add(this.numEPCAddress);
            this.Controls.Add(this.lblRSSIMax);
            this.Controls.Add(this.numRSSIMax);
            this.Controls.Add(this.lblRSSIMin);
            this.Controls.Add(this.numRSSIMin);
            this.Controls.Add(this.lblTIDBitData);
            this.Controls.Add(this.lblTIDBitLen);
            this.Controls.Add(this.numTIDBitLen);
            this.Controls.Add(this.lblTIDBitAddr);
            this.Controls.Add(this.numTIDBitAddr);
            this.Name = "FilterView";
            ((System.ComponentModel.ISupportInitialize)(this.numTIDBitAddr)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numTIDBitLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRSSIMin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numRSSIMax)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEPCLen)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numEPCAddress)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.NumericUpDown numTIDBitAddr;
        private System.Windows.Forms.Label lblTIDBitAddr;
        private System.Windows.Forms.Label lblTIDBitLen;
        private System.Windows.Forms.NumericUpDown numTIDBitLen;
        private System.Windows.Forms.Label lblTIDBitData;
        private System.Windows.Forms.Label lblRSSIMin;
        private System.Windows.Forms.NumericUpDown numRSSIMin;
        private System.Windows.Forms.Label lblRSSIMax;
        private System.Windows.Forms.NumericUpDown numRSSIMax;
        private System.Windows.Forms.Label lblEPCData;
        private System.Windows.Forms.Label lblEPCLen;
        private System.Windows.Forms.NumericUpDown numEPCLen;
        private System.Windows.Forms.Label lblEPCAddress;
        private System.Windows.Forms.NumericUpDown numEPCAddress;
        private Controls.LengthConstrainedHexBox hxbTIDData;
        private Controls.LengthConstrainedHexBox hxbEPCData;


    }
}
