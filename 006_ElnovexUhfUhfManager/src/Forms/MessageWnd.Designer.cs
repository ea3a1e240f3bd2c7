namespace Elnovex.Uhf.UhfManager.Forms
{
    partial class MessageWnd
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MessageWnd));
            this.imgInfo = new System.Windows.Forms.PictureBox();
            this.lblMainInstruction = new System.Windows.Forms.Label();
            this.lblSecondaryInstruction = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label3 = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.chkDontShowAgain = new System.Windows.Forms.CheckBox();
            this.lblPersistSelection = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // imgInfo
            // 
            resources.ApplyResources(this.imgInfo, "imgInfo");
            this.imgInfo.Name = "imgInfo";
            this.imgInfo.TabStop = false;
            // 
            // lblMainInstruction
            // 
            resources.ApplyResources(this.lblMainInstruction, "lblMainInstruction");
            this.lblMainInstruction.ForeColor = System.Drawing.Color.DarkGray;
            this.lblMainInstruction.Name = "lblMainInstruction";
            // 
            // lblSecondaryInstruction
            // 
            resources.ApplyResources(this.lblSecondaryInstruction, "lblSecondaryInstruction");
            this.lblSecondaryInstruction.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(70)))), ((int)(((byte)(70)))), ((int)(((byte)(70)))));
            this.lblSecondaryInstruction.Name = "lblSecondaryInstruction";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.panel2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.imgInfo, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.panel2, "panel2");
            this.tableLayoutPanel1.SetColumnSpan(this.panel2, 2);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label3);
            this.panel2.Name = "panel2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.DarkGray;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.BIS_black_128;
            this.pictureBox1.Image = global::Elnovex.Uhf.UhfManager.Properties.Resources.BIS_black_032;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Gray;
            this.label3.Name = "label3";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.lblMainInstruction, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblSecondaryInstruction, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.buttonLayoutPanel, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.chkDontShowAgain, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.lblPersistSelection, 0, 3);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // buttonLayoutPanel
            // 
            resources.ApplyResources(this.buttonLayoutPanel, "buttonLayoutPanel");
            this.buttonLayoutPanel.Name = "buttonLayoutPanel";
            // 
            // chkDontShowAgain
            // 
            resources.ApplyResources(this.chkDontShowAgain, "chkDontShowAgain");
            this.chkDontShowAgain.Name = "chkDontShowAgain";
            this.chkDontShowAgain.UseVisualStyleBackColor = true;
            // 
            // lblPersistSelection
            // 
            resources.ApplyResources(this.lblPersistSelection, "lblPersistSelection");
            this.lblPersistSelection.Name = "lblPersistSelection";
            // 
            // MessageWnd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.tableLayoutPanel1);
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MessageWnd";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.MessageWnd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.imgInfo)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox imgInfo;
        private System.Windows.Forms.Label lblMainInstruction;
        private System.Windows.Forms.Label lblSecondaryInstruction;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.TableLayoutPanel buttonLayoutPanel;
        private System.Windows.Forms.CheckBox chkDontShowAgain;
        private System.Windows.Forms.Label lblPersistSelection;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label3;
    }
}
