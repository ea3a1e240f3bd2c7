namespace Elnovex.Uhf.UhfManager.Forms.SystemSetup
{
    partial class UCSysParams
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCSysParams));
            this.label1SerNum = new System.Windows.Forms.Label();
            this.textBox1SerNum = new System.Windows.Forms.TextBox();
            this.textBox2Key = new System.Windows.Forms.TextBox();
            this.label2Key = new System.Windows.Forms.Label();
            this.textBox3Standards = new System.Windows.Forms.TextBox();
            this.label3Standards = new System.Windows.Forms.Label();
            this.label4RadStandard = new System.Windows.Forms.Label();
            this.comboBox4RadStandard = new System.Windows.Forms.ComboBox();
            this.textBox5aMaxPower = new System.Windows.Forms.TextBox();
            this.label5aMaxPower = new System.Windows.Forms.Label();
            this.label5bMaxPower = new System.Windows.Forms.Label();
            this.textBox5bMaxPower = new System.Windows.Forms.TextBox();
            this.label5aDb = new System.Windows.Forms.Label();
            this.label5bDb = new System.Windows.Forms.Label();
            this.textBox6_TXAdj = new System.Windows.Forms.TextBox();
            this.label6_TXAdj = new System.Windows.Forms.Label();
            this.label7cDb = new System.Windows.Forms.Label();
            this.label7aDb = new System.Windows.Forms.Label();
            this.textBox7cAntGain = new System.Windows.Forms.TextBox();
            this.label7bDb = new System.Windows.Forms.Label();
            this.textBox7aAntGain = new System.Windows.Forms.TextBox();
            this.label7aAntGain = new System.Windows.Forms.Label();
            this.textBox7bAntGain = new System.Windows.Forms.TextBox();
            this.label8Db = new System.Windows.Forms.Label();
            this.textBox8CableLoss = new System.Windows.Forms.TextBox();
            this.label8CableLoss = new System.Windows.Forms.Label();
            this.comboBox9AntPol = new System.Windows.Forms.ComboBox();
            this.label9AntPol = new System.Windows.Forms.Label();
            this.label10Db = new System.Windows.Forms.Label();
            this.textBox10AntAngle = new System.Windows.Forms.TextBox();
            this.label10AntAngle = new System.Windows.Forms.Label();
            this.label11Db = new System.Windows.Forms.Label();
            this.textBox11AntMarg = new System.Windows.Forms.TextBox();
            this.label11AntMarg = new System.Windows.Forms.Label();
            this.label12Db = new System.Windows.Forms.Label();
            this.textBox12AntDist = new System.Windows.Forms.TextBox();
            this.label12AntDist = new System.Windows.Forms.Label();
            this.label13ms = new System.Windows.Forms.Label();
            this.textBox13FollowUp = new System.Windows.Forms.TextBox();
            this.label13FollowUp = new System.Windows.Forms.Label();
            this.label14ListenBT_Thershold = new System.Windows.Forms.Label();
            this.textBox14ListenBT_Thershold = new System.Windows.Forms.TextBox();
            this.label14dBm = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label1SerNum
            // 
            resources.ApplyResources(this.label1SerNum, "label1SerNum");
            this.label1SerNum.Name = "label1SerNum";
            // 
            // textBox1SerNum
            // 
            resources.ApplyResources(this.textBox1SerNum, "textBox1SerNum");
            this.textBox1SerNum.Name = "textBox1SerNum";
            // 
            // textBox2Key
            // 
            resources.ApplyResources(this.textBox2Key, "textBox2Key");
            this.textBox2Key.Name = "textBox2Key";
            // 
            // label2Key
            // 
            resources.ApplyResources(this.label2Key, "label2Key");
            this.label2Key.Name = "label2Key";
            // 
            // textBox3Standards
            // 
            resources.ApplyResources(this.textBox3Standards, "textBox3Standards");
            this.textBox3Standards.Name = "textBox3Standards";
            // 
            // label3Standards
            // 
            resources.ApplyResources(this.label3Standards, "label3Standards");
            this.label3Standards.Name = "label3Standards";
            // 
            // label4RadStandard
            // 
            resources.ApplyResources(this.label4RadStandard, "label4RadStandard");
            this.label4RadStandard.Name = "label4RadStandard";
            // 
            // comboBox4RadStandard
            // 
            this.comboBox4RadStandard.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox4RadStandard, "comboBox4RadStandard");
            this.comboBox4RadStandard.Name = "comboBox4RadStandard";
            // 
            // textBox5aMaxPower
            // 
            resources.ApplyResources(this.textBox5aMaxPower, "textBox5aMaxPower");
            this.textBox5aMaxPower.Name = "textBox5aMaxPower";
            // 
            // label5aMaxPower
            // 
            resources.ApplyResources(this.label5aMaxPower, "label5aMaxPower");
            this.label5aMaxPower.Name = "label5aMaxPower";
            // 
            // label5bMaxPower
            // 
            resources.ApplyResources(this.label5bMaxPower, "label5bMaxPower");
            this.label5bMaxPower.Name = "label5bMaxPower";
            // 
            // textBox5bMaxPower
            // 
            resources.ApplyResources(this.textBox5bMaxPower, "textBox5bMaxPower");
            this.textBox5bMaxPower.Name = "textBox5bMaxPower";
            // 
            // label5aDb
            // 
            resources.ApplyResources(this.label5aDb, "label5aDb");
            this.label5aDb.Name = "label5aDb";
            // 
            // label5bDb
            // 
            resources.ApplyResources(this.label5bDb, "label5bDb");
            this.label5bDb.Name = "label5bDb";
            // 
            // textBox6_TXAdj
            // 
            resources.ApplyResources(this.textBox6_TXAdj, "textBox6_TXAdj");
            this.textBox6_TXAdj.Name = "textBox6_TXAdj";
            // 
            // label6_TXAdj
            // 
            resources.ApplyResources(this.label6_TXAdj, "label6_TXAdj");
            this.label6_TXAdj.Name = "label6_TXAdj";
            // 
            // label7cDb
            // 
            resources.ApplyResources(this.label7cDb, "label7cDb");
            this.label7cDb.Name = "label7cDb";
            // 
            // label7aDb
            // 
            resources.ApplyResources(this.label7aDb, "label7aDb");
            this.label7aDb.Name = "label7aDb";
            // 
            // textBox7cAntGain
            // 
            resources.ApplyResources(this.textBox7cAntGain, "textBox7cAntGain");
            this.textBox7cAntGain.Name = "textBox7cAntGain";
            // 
            // label7bDb
            // 
            resources.ApplyResources(this.label7bDb, "label7bDb");
            this.label7bDb.Name = "label7bDb";
            // 
            // textBox7aAntGain
            // 
            resources.ApplyResources(this.textBox7aAntGain, "textBox7aAntGain");
            this.textBox7aAntGain.Name = "textBox7aAntGain";
            // 
            // label7aAntGain
            // 
            resources.ApplyResources(this.label7aAntGain, "label7aAntGain");
            this.label7aAntGain.Name = "label7aAntGain";
            // 
            // textBox7bAntGain
            // 
            resources.ApplyResources(this.textBox7bAntGain, "textBox7bAntGain");
            this.textBox7bAntGain.Name = "textBox7bAntGain";
            // 
            // label8Db
            // 
            resources.ApplyResources(this.label8Db, "label8Db");
            this.label8Db.Name = "label8Db";
            // 
            // textBox8CableLoss
            // 
            resources.ApplyResources(this.textBox8CableLoss, "textBox8CableLoss");
            this.textBox8CableLoss.Name = "textBox8CableLoss";
            // 
            // label8CableLoss
            // 
            resources.ApplyResources(this.label8CableLoss, "label8CableLoss");
            this.label8CableLoss.Name = "label8CableLoss";
            // 
            // comboBox9AntPol
            // 
            this.comboBox9AntPol.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox9AntPol, "comboBox9AntPol");
            this.comboBox9AntPol.Name = "comboBox9AntPol";
            // 
            // label9AntPol
            // 
            resources.ApplyResources(this.label9AntPol, "label9AntPol");
            this.label9AntPol.Name = "label9AntPol";
            // 
            // label10Db
            // 
            resources.ApplyResources(this.label10Db, "label10Db");
            this.label10Db.Name = "label10Db";
            // 
            // textBox10AntAngle
            // 
            resources.ApplyResources(this.textBox10AntAngle, "textBox10AntAngle");
            this.textBox10AntAngle.Name = "textBox10AntAngle";
            // 
            // label10AntAngle
            // 
            resources.ApplyResources(this.label10AntAngle, "label10AntAngle");
            this.label10AntAngle.Name = "label10AntAngle";
            // 
            // label11Db
            // 
            resources.ApplyResources(this.label11Db, "label11Db");
            this.label11Db.Name = "label11Db";
            // 
            // textBox11AntMarg
            // 
            resources.ApplyResources(this.textBox11AntMarg, "textBox11AntMarg");
            this.textBox11AntMarg.Name = "textBox11AntMarg";
            // 
            // label11AntMarg
            // 
            resources.ApplyResources(this.label11AntMarg, "label11AntMarg");
            this.label11AntMarg.Name = "label11AntMarg";
            // 
            // label12Db
            // 
            resources.ApplyResources(this.label12Db, "label12Db");
            this.label12Db.Name = "label12Db";
            // 
            // textBox12AntDist
            // 
            resources.ApplyResources(this.textBox12AntDist, "textBox12AntDist");
            this.textBox12AntDist.Name = "textBox12AntDist";
            // 
            // label12AntDist
            // 
            resources.ApplyResources(this.label12AntDist, "label12AntDist");
            this.label12AntDist.Name = "label12AntDist";
            // 
            // label13ms
            // 
            resources.ApplyResources(this.label13ms, "label13ms");
            this.label13ms.Name = "label13ms";
            // 
            // textBox13FollowUp
            // 
            resources.ApplyResources(this.textBox13FollowUp, "textBox13FollowUp");
            this.textBox13FollowUp.Name = "textBox13FollowUp";
            // 
            // label13FollowUp
            // 
            resources.ApplyResources(this.label13FollowUp, "label13FollowUp");
            this.label13FollowUp.Name = "label13FollowUp";
            // 
            // label14ListenBT_Thershold
            // 
            resources.ApplyResources(this.label14ListenBT_Thershold, "label14ListenBT_Thershold");
            this.label14ListenBT_Thershold.Name = "label14ListenBT_Thershold";
            // 
            // textBox14ListenBT_Thershold
            // 
            resources.ApplyResources(this.textBox14ListenBT_Thershold, "textBox14ListenBT_Thershold");
            this.textBox14ListenBT_Thershold.Name = "textBox14ListenBT_Thershold";
            // 
            // label14dBm
            // 
            resources.ApplyResources(this.label14dBm, "label14dBm");
            this.label14dBm.Name = "label14dBm";
            // 
            // UCSysParams
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label14dBm);
            this.Controls.Add(this.textBox14ListenBT_Thershold);
            this.Controls.Add(this.label14ListenBT_Thershold);
            this.Controls.Add(this.label13ms);
            this.Controls.Add(this.textBox13FollowUp);
            this.Controls.Add(this.label13FollowUp);
            this.Controls.Add(this.label12Db);
            this.Controls.Add(this.textBox12AntDist);
            this.Controls.Add(this.label12AntDist);
            this.Controls.Add(this.label11Db);
            this.Controls.Add(this.textBox11AntMarg);
            this.Controls.Add(this.label11AntMarg);
            this.Controls.Add(this.label10Db);
            this.Controls.Add(this.textBox10AntAngle);
            this.Controls.Add(this.label10AntAngle);
            this.Controls.Add(this.comboBox9AntPol);
            this.Controls.Add(this.label9AntPol);
            this.Controls.Add(this.label8Db);
            this.Controls.Add(this.textBox8CableLoss);
            this.Controls.Add(this.label8CableLoss);
            this.Controls.Add(this.textBox7bAntGain);
            this.Controls.Add(this.label7cDb);
            this.Controls.Add(this.label7aDb);
            this.Controls.Add(this.textBox7cAntGain);
            this.Controls.Add(this.label7bDb);
            this.Controls.Add(this.textBox7aAntGain);
            this.Controls.Add(this.label7aAntGain);
            this.Controls.Add(this.textBox6_TXAdj);
            this.Controls.Add(this.label6_TXAdj);
            this.Controls.Add(this.label5bDb);
            this.Controls.Add(this.label5aDb);
            this.Controls.Add(this.textBox5bMaxPower);
            this.Controls.Add(this.label5bMaxPower);
            this.Controls.Add(this.textBox5aMaxPower);
            this.Controls.Add(this.label5aMaxPower);
            this.Controls.Add(this.comboBox4RadStandard);
            this.Controls.Add(this.label4RadStandard);
            this.Controls.Add(this.textBox3Standards);
            this.Controls.Add(this.label3Standards);
            this.Controls.Add(this.textBox2Key);
            this.Controls.Add(this.label2Key);
            this.Controls.Add(this.textBox1SerNum);
            this.Controls.Add(this.label1SerNum);
            this.Name = "UCSysParams";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label1SerNum;
        private System.Windows.Forms.TextBox textBox1SerNum;
        private System.Windows.Forms.TextBox textBox2Key;
        private System.Windows.Forms.Label label2Key;
        private System.Windows.Forms.TextBox textBox3Standards;
        private System.Windows.Forms.Label label3Standards;
        private System.Windows.Forms.Label label4RadStandard;
        private System.Windows.Forms.ComboBox comboBox4RadStandard;
        private System.Windows.Forms.TextBox textBox5aMaxPower;
        private System.Windows.Forms.Label label5aMaxPower;
        private System.Windows.Forms.Label label5bMaxPower;
        private System.Windows.Forms.TextBox textBox5bMaxPower;
        private System.Windows.Forms.Label label5aDb;
        private System.Windows.Forms.Label label5bDb;
        private System.Windows.Forms.TextBox textBox6_TXAdj;
        private System.Windows.Forms.Label label6_TXAdj;
        private System.Windows.Forms.Label label7cDb;
        private System.Windows.Forms.Label label7aDb;
        private System.Windows.Forms.TextBox textBox7cAntGain;
        private System.Windows.Forms.Label label7bDb;
        private System.Windows.Forms.TextBox textBox7aAntGain;
        private System.Windows.Forms.Label label7aAntGain;
        private System.Windows.Forms.TextBox textBox7bAntGain;
        private System.Windows.Forms.Label label8Db;
        private System.Windows.Forms.TextBox textBox8CableLoss;
        private System.Windows.Forms.Label label8CableLoss;
        private System.Windows.Forms.ComboBox comboBox9AntPol;
        private System.Windows.Forms.Label label9AntPol;
        private System.Windows.Forms.Label label10Db;
        private System.Windows.Forms.TextBox textBox10AntAngle;
        private System.Windows.Forms.Label label10AntAngle;
        private System.Windows.Forms.Label label11Db;
        private System.Windows.Forms.TextBox textBox11AntMarg;
        private System.Windows.Forms.Label label11AntMarg;
        private System.Windows.Forms.Label label12Db;
        private System.Windows.Forms.TextBox textBox12AntDist;
        private System.Windows.Forms.Label label12AntDist;
        private System.Windows.Forms.Label label13ms;
        private System.Windows.Forms.TextBox textBox13FollowUp;
        private System.Windows.Forms.Label label13FollowUp;
        private System.Windows.Forms.Label label14ListenBT_Thershold;
        private System.Windows.Forms.TextBox textBox14ListenBT_Thershold;
        private System.Windows.Forms.Label label14dBm;
    }
}
