namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    using System.Windows.Forms;
    using System.Drawing;
    using System;
    using System.Diagnostics;
    using SyriLin;
    using Elnovex.Uhf.UhfManager.Controls;
    using Elnovex.Uhf.UhfManager.Utility;
    using Elnovex.Uhf.Driver.Parameters.Normal;


    /// <summary>
    /// WinForms view for the IOSettings control.
    /// </summary>
    public class IOSettingsView : UserControl
    {
        #region Construction
        /// <summary>
        /// Create a new instance of IOSettingsView.
        /// </summary>
        /// <param name="presentationModel">Underlying Presentation Model</param>
        public IOSettingsView(IOSettingsPresentationModel presentationModel)
        {
            this.presentationModel = presentationModel;

            InitializeComponent();
            
        }
        #endregion

        #region Private fields
        //---------------------------------------------

        /// <summary>
        /// Private reference to our Presentation Model.
        /// </summary>
        private readonly IOSettingsPresentationModel presentationModel;
        #endregion

        #region Added view code
        /// <summary>
        /// Sets up bindings for all fields after loading is complete.
        /// </summary>
        /// <param name="e">Event arguments for the Load event.</param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Setup data bindings
            // The "Output" ListBoxes can be set, so the presentation model must
            // continually update the values as the user changes them.
            DataBinding.AddBinding(this.lbOutput_0, () => this.lbOutput_0.SelectedIndex, this.presentationModel, () => this.presentationModel.OutputState1,
                                   DataSourceUpdateMode.OnPropertyChanged, null,
                                   this.OnFormatOutput, this.OnParseOutput);
            DataBinding.AddBinding(this.lbOutput_1, () => this.lbOutput_1.SelectedIndex, this.presentationModel, () => this.presentationModel.OutputState2,
                                   DataSourceUpdateMode.OnPropertyChanged, null,
                                   this.OnFormatOutput, this.OnParseOutput);
            DataBinding.AddBinding(this.lbOutput_2, () => this.lbOutput_2.SelectedIndex, this.presentationModel, () => this.presentationModel.OutputState3,
                                   DataSourceUpdateMode.OnPropertyChanged, null,
                                   this.OnFormatOutput, this.OnParseOutput);
            DataBinding.AddBinding(this.lbOutput_3, () => this.lbOutput_3.SelectedIndex, this.presentationModel, () => this.presentationModel.OutputState4,
                                   DataSourceUpdateMode.OnPropertyChanged, null,
                                   this.OnFormatOutput, this.OnParseOutput);

            // The "Input" ListBoxes can not be set, so the presentation model will never
            // need to read them. We must set the update flags accordingly.
            DataBinding.AddBinding(this.lbInput1, () => this.lbInput1.SelectedIndex, this.presentationModel, () => this.presentationModel.InputState1,
                                   DataSourceUpdateMode.Never, null,
                                   this.OnFormatInput, null);
            DataBinding.AddBinding(this.lbInput2, () => this.lbInput2.SelectedIndex, this.presentationModel, () => this.presentationModel.InputState2,
                                   DataSourceUpdateMode.Never, null,
                                   this.OnFormatInput, null);
        }

        /// <summary>
        /// Formats Output values from the prosentation model.
        /// The value must be converted from an "IOStateChangeEnum" typed value
        /// to an integer index that represents the value in the ListBox control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments containing the format value to set.</param>
        private void OnFormatOutput(object sender, ConvertEventArgs e)
        {
            switch ((IOStateChangeEnum)e.Value)
            {
                case IOStateChangeEnum.Unchanged:
                    e.Value = (int)2;
                    break;
                case IOStateChangeEnum.Reset:
                    e.Value = (int)0;
                    break;
                case IOStateChangeEnum.Set:
                    e.Value = (int)1;
                    break;
                case IOStateChangeEnum.Invert:
                    e.Value = (int)IOStateChangeEnum.Invert;
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, "IOSettingsView", "OnFormatOutput", "", "throw - InvalidOperationException()");
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Converts the value selected by the user in the Output ListBoxes
        /// from their integer index into "IOStateChangeEnum" typed values.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments containing the parsed value.</param>
        private void OnParseOutput(object sender, ConvertEventArgs e)
        {
            switch ((int)e.Value)
            {
                case 0:
                    e.Value = IOStateChangeEnum.Reset;
                    break;
                case 1:
                    e.Value = IOStateChangeEnum.Set;
                    break;
                case 2:
                    e.Value = IOStateChangeEnum.Unchanged;
                    break;
                case 3:
                    e.Value = IOStateChangeEnum.Invert;
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, "IOSettingsView", "OnParseOutput", "", "throw - InvalidOperationException()");
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Formats Input values from the prosentation model.
        /// The value must be converted from an BOOLEAN typed value
        /// to an integer index that represents the value in the ListBox control.
        /// </summary>
        /// <param name="sender">Event sender.</param>
        /// <param name="e">Event arguments containing the format value to set.</param>
        private void OnFormatInput(object sender, ConvertEventArgs e)
        {
            bool state = (bool)e.Value;
            e.Value = state ? (int)1 : (int)0;
        }

        /// <summary>
        /// Commands out presentation model to set all device outputs upon user request.
        /// </summary>
        /// <param name="sender">Button object that was clicked.</param>
        private void OnSetClick(object sender, EventArgs e)
        {
            presentationModel.SetOutputs();
        }

        /// <summary>
        /// Commands out presentation model to read all device inputs upon user request.
        /// </summary>
        /// <param name="sender">Button object that was clicked.</param>
        private void OnReadClick(object sender, EventArgs e)
        {
            presentationModel.ReadInputs();
        }
        #endregion

        #region Dispose

        /// <summary>
        /// Dispose of any resources.
        /// </summary>
        /// <param name="disposing">True if explicity disposing, otherwise false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components;
        private ElnovexButton btnIOInputRead;
        private ElnovexButton btnIOOutputsSet;
        private GroupBox gbInputs;
        private GroupBox gbOutputs;
        private Label label5;
        private Label label4;
        private Label label2;
        private Label label1;
        private ListBox lbOutput_3;
        private ListBox lbOutput_2;
        private ListBox lbOutput_1;
        private ListBox lbOutput_0;
        private Label label3;
        private Label label6;
        private ListBox lbInput2;
        private ListBox lbInput1;
        private TableLayoutPanel tableLayoutPanel1;
        private HelpProvider helpProvider1;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(IOSettingsView));
            this.btnIOInputRead = new ElnovexButton();
            this.btnIOOutputsSet = new ElnovexButton();
            this.gbInputs = new GroupBox();
            this.label3 = new Label();
            this.label6 = new Label();
            this.lbInput2 = new ListBox();
            this.lbInput1 = new ListBox();
            this.gbOutputs = new GroupBox();
            this.label5 = new Label();
            this.label4 = new Label();
            this.label2 = new Label();
            this.label1 = new Label();
            this.lbOutput_3 = new ListBox();
            this.lbOutput_2 = new ListBox();
            this.lbOutput_1 = new ListBox();
            this.lbOutput_0 = new ListBox();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.helpProvider1 = new HelpProvider();
            this.gbInputs.SuspendLayout();
            this.gbOutputs.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnIOInputRead
            // 
            this.btnIOInputRead.BackColor = Color.White;
            this.btnIOInputRead.BaseColor = Color.White;
            this.btnIOInputRead.ButtonColor = Color.DarkGray;
            resources.ApplyResources(this.btnIOInputRead, "btnIOInputRead");
            this.btnIOInputRead.CornerRadius = 4;
            this.btnIOInputRead.DialogResult = DialogResult.None;
            this.btnIOInputRead.ForeColor = Color.Black;
            this.btnIOInputRead.GlowColor = Color.LightGreen;
            this.btnIOInputRead.IsGlow = true;
            this.btnIOInputRead.MinimumSize = new Size(71, 21);
            this.btnIOInputRead.Name = "btnIOInputRead";
            this.btnIOInputRead.Click += new EventHandler(this.OnReadClick);
            // 
            // btnIOOutputsSet
            // 
            this.btnIOOutputsSet.BackColor = Color.White;
            this.btnIOOutputsSet.BaseColor = Color.White;
            this.btnIOOutputsSet.ButtonColor = Color.DarkGray;
            resources.ApplyResources(this.btnIOOutputsSet, "btnIOOutputsSet");
            this.btnIOOutputsSet.CornerRadius = 4;
            this.btnIOOutputsSet.DialogResult = DialogResult.None;
            this.btnIOOutputsSet.ForeColor = Color.Black;
            this.btnIOOutputsSet.GlowColor = Color.LightGreen;
            this.btnIOOutputsSet.IsGlow = true;
            this.btnIOOutputsSet.MinimumSize = new Size(71, 21);
            this.btnIOOutputsSet.Name = "btnIOOutputsSet";
            this.btnIOOutputsSet.Click += new EventHandler(this.OnSetClick);
            // 
            // gbInputs
            // 
            this.gbInputs.Controls.Add(this.label3);
            this.gbInputs.Controls.Add(this.label6);
            this.gbInputs.Controls.Add(this.lbInput2);
            this.gbInputs.Controls.Add(this.lbInput1);
            resources.ApplyResources(this.gbInputs, "gbInputs");
            this.gbInputs.MinimumSize = new Size(118, 85);
            this.gbInputs.Name = "gbInputs";
            this.gbInputs.TabStop = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = Color.Black;
            this.label3.Name = "label3";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = Color.Black;
            this.label6.Name = "label6";
            // 
            // lbInput2
            // 
            this.lbInput2.BackColor = Color.White;
            this.lbInput2.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbInput2, "lbInput2");
            this.lbInput2.ForeColor = Color.Black;
            this.lbInput2.FormattingEnabled = true;
            this.lbInput2.Items.AddRange(new object[] {
                resources.GetString("lbInput2.Items"),
                resources.GetString("lbInput2.Items1")});
            this.lbInput2.Name = "lbInput2";
            // 
            // lbInput1
            // 
            this.lbInput1.BackColor = Color.White;
            this.lbInput1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbInput1, "lbInput1");
            this.lbInput1.ForeColor = Color.Black;
            this.lbInput1.FormattingEnabled = true;
            this.lbInput1.Items.AddRange(new object[] {
                resources.GetString("lbInput1.Items"),
                resources.GetString("lbInput1.Items1")});
            this.lbInput1.Name = "lbInput1";
            // 
            // gbOutputs
            // 
            this.gbOutputs.Controls.Add(this.label5);
            this.gbOutputs.Controls.Add(this.label4);
            this.gbOutputs.Controls.Add(this.label2);
            this.gbOutputs.Controls.Add(this.label1);
            this.gbOutputs.Controls.Add(this.lbOutput_3);
            this.gbOutputs.Controls.Add(this.lbOutput_2);
            this.gbOutputs.Controls.Add(this.lbOutput_1);
            this.gbOutputs.Controls.Add(this.lbOutput_0);
            resources.ApplyResources(this.gbOutputs, "gbOutputs");
            this.gbOutputs.MinimumSize = new Size(118, 116);
            this.gbOutputs.Name = "gbOutputs";
            this.gbOutputs.TabStop = false;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = Color.Black;
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = Color.Black;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.Black;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = Color.Black;
            this.label1.Name = "label1";
            // 
            // lbOutput_3
            // 
            this.lbOutput_3.BackColor = Color.White;
            this.lbOutput_3.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbOutput_3, "lbOutput_3");
            this.lbOutput_3.ForeColor = Color.Black;
            this.lbOutput_3.FormattingEnabled = true;
            this.lbOutput_3.Items.AddRange(new object[] {
                resources.GetString("lbOutput_3.Items"),
                resources.GetString("lbOutput_3.Items1"),
                resources.GetString("lbOutput_3.Items2"),
                resources.GetString("lbOutput_3.Items3")});
            this.lbOutput_3.Name = "lbOutput_3";
            // 
            // lbOutput_2
            // 
            this.lbOutput_2.BackColor = Color.White;
            this.lbOutput_2.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbOutput_2, "lbOutput_2");
            this.lbOutput_2.ForeColor = Color.Black;
            this.lbOutput_2.FormattingEnabled = true;
            this.lbOutput_2.Items.AddRange(new object[] {
                resources.GetString("lbOutput_2.Items"),
                resources.GetString("lbOutput_2.Items1"),
                resources.GetString("lbOutput_2.Items2"),
                resources.GetString("lbOutput_2.Items3")});
            this.lbOutput_2.Name = "lbOutput_2";
            // 
            // lbOutput_1
            // 
            this.lbOutput_1.BackColor = Color.White;
            this.lbOutput_1.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbOutput_1, "lbOutput_1");
            this.lbOutput_1.ForeColor = Color.Black;
            this.lbOutput_1.FormattingEnabled = true;
            this.lbOutput_1.Items.AddRange(new object[] {
                resources.GetString("lbOutput_1.Items"),
                resources.GetString("lbOutput_1.Items1"),
                resources.GetString("lbOutput_1.Items2"),
                resources.GetString("lbOutput_1.Items3")});
            this.lbOutput_1.Name = "lbOutput_1";
            // 
            // lbOutput_0
            // 
            this.lbOutput_0.BackColor = Color.White;
            this.lbOutput_0.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.lbOutput_0, "lbOutput_0");
            this.lbOutput_0.ForeColor = Color.Black;
            this.lbOutput_0.FormattingEnabled = true;
            this.lbOutput_0.Items.AddRange(new object[] {
                resources.GetString("lbOutput_0.Items"),
                resources.GetString("lbOutput_0.Items1"),
                resources.GetString("lbOutput_0.Items2"),
                resources.GetString("lbOutput_0.Items3")});
            this.lbOutput_0.Name = "lbOutput_0";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.gbOutputs, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.btnIOInputRead, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.gbInputs, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.btnIOOutputsSet, 1, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // IOSettingsView
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.Name = "IOSettingsView";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.gbInputs.ResumeLayout(false);
            this.gbInputs.PerformLayout();
            this.gbOutputs.ResumeLayout(false);
            this.gbOutputs.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
