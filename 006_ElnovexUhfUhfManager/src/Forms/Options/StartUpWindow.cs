/*
 * Shows a top-most progress window while the presentation model runs its automatic power setup on
 * a worker thread. The constructor hands the model this window as its view. On Load the form binds
 * progress, window height, three status images and three power texts to model properties, applies
 * localized resources and starts the worker. Restart stops any running worker and launches a new
 * one, and closing stops it without restarting. Both paths go through AutoSetup_Manager, which
 * owns the single WorkerThread_obj reference.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options {
    using Elnovex.Uhf.UhfManager.Controls;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;
    using System.Threading;
    using System.Windows.Forms;

    public class StartUpWindow : Form {
        private IContainer components  = null;
        private ElnovexButton   button_Close;
        private ElnovexButton   button_Restart;
        private Label           lbl_ReadPower;
        private Label           lbl_SeparateTag;
        private Label           lbl_WritePower;
        private Label           lblWaitWindow_0;
        private Label           lblWaitWindow_1;
        private Label           lblWaitWindowRetrieve;
        private ProgressBar     prgBarWaitWindow;
        private PictureBox      pbox_ReadPower;
        private PictureBox      pbox_SeparateTag;
        private PictureBox      pbox_WritePower;
        /// <summary>
        /// Thread running DoAutoSetup_StartUpWin; null before the first start and after each stop.
        /// </summary>
        private Thread WorkerThread_obj;

        public StartUpWindow(StartUpPresentationModel presentationModel) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "StartUpWindow", "");

            this.PresentationModel = presentationModel;
            this.InitializeComponent();
            // Assigned after InitializeComponent so the model receives a view whose labels and
            // bars already exist.
            this.PresentationModel.View_obj = this;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "StartUpWindow", "");
        }

        private void button_Close_Click(object sender, EventArgs e) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "button_Close_Click", "");

            // SkipCycle is set before Close; FormClosing then calls AutoSetup_Manager(false),
            // which sets it again only if the worker is still alive.
            this.PresentationModel.SkipCycle = true;
            this.Close();

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "button_Close_Click", "");
        }

        private void button_Restart_Click(object sender, EventArgs e) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "button_Restart_Click", "");

            // Passing true stops any worker that is still running, then starts a fresh one, so
            // repeated clicks never leave an earlier worker referenced.
            this.AutoSetup_Manager(true);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "button_Restart_Click", "");
        }

        /// <summary>
        /// Runs on the worker thread, not the UI thread.
        /// </summary>
        private void DoAutoSetup_StartUpWin() {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "DoAutoSetup_StartUpWin", "");

            try {
                this.PresentationModel.DoAutoSetup_PowerModel();
            }
            catch(Exception ex) {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "StartUpWindow",
                                          "DoAutoSetup_StartUpWin", "", 
                                          ex.Message);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "DoAutoSetup_StartUpWin", "");
        }

        /// <summary>
        /// Line_1 goes to the retrieve label and Line_2, Line_3 to the two wait labels. The
        /// controls are written directly without Invoke, so WinForms requires this to be called on
        /// the UI thread.
        /// </summary>
        public void SetLabels(string Line_1, string Line_2, string Line_3) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "SetLabels", "");

            this.lblWaitWindowRetrieve.Text = Line_1;
            this.lblWaitWindow_0.Text = Line_2;
            this.lblWaitWindow_1.Text = Line_3;

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "SetLabels", "");
        }

        private void StartUpWindow_Load(object sender, EventArgs e) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "StartUpWindow_Load", "");

            this.CenterToParent();
            this.BringToFront();
            this.Focus();
            // Selecting the Close button gives it keyboard focus, so Enter or Space closes the
            // window.
            this.button_Close.Select();

            // Each binding passes OnPropertyChanged, so control changes flow back into the model
            // as they happen. Binding Height to WinHeight lets the model resize the form.
            DataBinding.AddBinding(this.prgBarWaitWindow, () => this.prgBarWaitWindow.Value,
              this.PresentationModel, () => this.PresentationModel.Progress,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this, () => this.Height,
              this.PresentationModel, () => this.PresentationModel.WinHeight,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.pbox_ReadPower, () => this.pbox_ReadPower.Image,
              this.PresentationModel, () => this.PresentationModel.ASReadPowerBitmap,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.pbox_SeparateTag, () => this.pbox_SeparateTag.Image,
              this.PresentationModel, () => this.PresentationModel.ASSeparateBitmap,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.pbox_WritePower, () => this.pbox_WritePower.Image,
              this.PresentationModel, () => this.PresentationModel.ASWritePowerBitmap,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.lbl_ReadPower, () => this.lbl_ReadPower.Text,
              this.PresentationModel, () => this.PresentationModel.TPower_ReadPow_Text,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.lbl_SeparateTag, () => this.lbl_SeparateTag.Text,
              this.PresentationModel, () => this.PresentationModel.TPower_SingleTag_Text,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            DataBinding.AddBinding(this.lbl_WritePower, () => this.lbl_WritePower.Text,
              this.PresentationModel, () => this.PresentationModel.TPower_WritePow_Text,
              System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged);

            // The UI culture is read once and reused for every control in the loop below.
            string culture_str = CultureInfo.CurrentUICulture.ToString();
            foreach(Control control in Controls) {
                ComponentResourceManager resources = new ComponentResourceManager(typeof(StartUpWindow));
                // Reapplies localized resources by control name, so each control must keep its
                // designer Name for its resources to be found.
                resources.ApplyResources(control, control.Name, new CultureInfo(culture_str));
            }
            // The model gets the same culture name as the controls, so texts it produces match the
            // form's language.
            this.PresentationModel.SetLanguage(CultureInfo.CurrentUICulture.ToString());
            // AutoSetup-Manager:
            this.AutoSetup_Manager(true);
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "StartUpWindow_Load", "");
        }

        private void StartUpWindow_FormClosing(object sender, FormClosingEventArgs e) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "StartUpWindow_FormClosing", "");

            this.AutoSetup_Manager(false);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "StartUpWindow_FormClosing", "");
        }

        /// <summary>
        /// Stop-then-start sequence. For a restart while a worker runs: SkipCycle is set, the UI
        /// thread waits up to 1000 ms for the worker to end, aborts it if it is still alive, drops
        /// the reference, then starts a new thread. With do_restart false only the stop half runs.
        /// </summary>
        private void AutoSetup_Manager(bool do_restart = false) {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "StartUpWindow",
                                      "AutoSetup_Starter", "");

            if(this.WorkerThread_obj != null) {
                if(this.WorkerThread_obj.IsAlive) {
                    this.PresentationModel.SkipCycle = true;
                    this.WorkerThread_obj.Join(1000);
                }
                if(this.WorkerThread_obj.IsAlive) {
                    this.WorkerThread_obj.Abort();
                }
                this.WorkerThread_obj = null;
            }
            if(do_restart && this.WorkerThread_obj == null) {
                // Threads created this way are foreground threads by default, so a running setup
                // keeps the process alive until it ends or is aborted.
                this.WorkerThread_obj = new Thread(this.DoAutoSetup_StartUpWin);
                this.WorkerThread_obj.Start();
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "StartUpWindow",
                                      "AutoSetup_Starter", "");
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (this.components != null)) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The StartUpWindow resources supply layout and text, with the
        /// "$this" key for the form itself. Event handlers for Close, Restart, Load and FormClosing
        /// are wired here, which is what drives the worker lifecycle.
        /// </summary>
        private void InitializeComponent() {
            ComponentResourceManager componentResourceManager =
              new ComponentResourceManager(typeof(StartUpWindow));
            this.lblWaitWindow_0 = new System.Windows.Forms.Label();
            this.lblWaitWindowRetrieve = new System.Windows.Forms.Label();
            this.lblWaitWindow_1 = new System.Windows.Forms.Label();
            this.prgBarWaitWindow = new System.Windows.Forms.ProgressBar();
            this.button_Close = new ElnovexButton();
            this.lbl_WritePower = new System.Windows.Forms.Label();
            this.pbox_WritePower = new System.Windows.Forms.PictureBox();
            this.lbl_SeparateTag = new System.Windows.Forms.Label();
            this.pbox_SeparateTag = new System.Windows.Forms.PictureBox();
            this.lbl_ReadPower = new System.Windows.Forms.Label();
            this.pbox_ReadPower = new System.Windows.Forms.PictureBox();
            this.button_Restart = new ElnovexButton();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_WritePower)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_SeparateTag)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_ReadPower)).BeginInit();
            this.SuspendLayout();
            // 
            // lblWaitWindow_0
            // 
            componentResourceManager.ApplyResources(this.lblWaitWindow_0, "lblWaitWindow_0");
            this.lblWaitWindow_0.Name = "lblWaitWindow_0";
            // 
            // lblWaitWindowRetrieve
            // 
            componentResourceManager.ApplyResources(this.lblWaitWindowRetrieve, "lblWaitWindowRetrieve");
            this.lblWaitWindowRetrieve.Name = "lblWaitWindowRetrieve";
            // 
            // lblWaitWindow_1
            // 
            componentResourceManager.ApplyResources(this.lblWaitWindow_1, "lblWaitWindow_1");
            this.lblWaitWindow_1.Name = "lblWaitWindow_1";
            // 
            // prgBarWaitWindow
            // 
            componentResourceManager.ApplyResources(this.prgBarWaitWindow, "prgBarWaitWindow");
            this.prgBarWaitWindow.Name = "prgBarWaitWindow";
            this.prgBarWaitWindow.Step = 1;
            // 
            // button_Close
            // 
            componentResourceManager.ApplyResources(this.button_Close, "button_Close");
            this.button_Close.BackColor = System.Drawing.Color.White;
            this.button_Close.BaseColor = System.Drawing.Color.White;
            this.button_Close.ButtonColor = System.Drawing.Color.DarkGray;
            this.button_Close.CornerRadius = ((byte)(4));
            this.button_Close.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Close.ForeColor = System.Drawing.Color.Black;
            this.button_Close.GlowColor = System.Drawing.Color.LightGreen;
            this.button_Close.IsGlow = true;
            this.button_Close.Name = "button_Close";
            this.button_Close.Click += new System.EventHandler(this.button_Close_Click);
            // 
            // lbl_WritePower
            // 
            componentResourceManager.ApplyResources(this.lbl_WritePower, "lbl_WritePower");
            this.lbl_WritePower.Name = "lbl_WritePower";
            // 
            // pbox_WritePower
            // 
            componentResourceManager.ApplyResources(this.pbox_WritePower, "pbox_WritePower");
            this.pbox_WritePower.BackColor = System.Drawing.Color.Transparent;
            this.pbox_WritePower.Name = "pbox_WritePower";
            this.pbox_WritePower.TabStop = false;
            // 
            // lbl_SeparateTag
            // 
            componentResourceManager.ApplyResources(this.lbl_SeparateTag, "lbl_SeparateTag");
            this.lbl_SeparateTag.Name = "lbl_SeparateTag";
            // 
            // pbox_SeparateTag
            // 
            componentResourceManager.ApplyResources(this.pbox_SeparateTag, "pbox_SeparateTag");
            this.pbox_SeparateTag.BackColor = System.Drawing.Color.Transparent;
            this.pbox_SeparateTag.Name = "pbox_SeparateTag";
            this.pbox_SeparateTag.TabStop = false;
            // 
            // lbl_ReadPower
            // 
            componentResourceManager.ApplyResources(this.lbl_ReadPower, "lbl_ReadPower");
            this.lbl_ReadPower.Name = "lbl_ReadPower";
            // 
            // pbox_ReadPower
            // 
            componentResourceManager.ApplyResources(this.pbox_ReadPower, "pbox_ReadPower");
            this.pbox_ReadPower.BackColor = System.Drawing.Color.Transparent;
            this.pbox_ReadPower.Name = "pbox_ReadPower";
            this.pbox_ReadPower.TabStop = false;
            // 
            // button_Restart
            // 
            componentResourceManager.ApplyResources(this.button_Restart, "button_Restart");
            this.button_Restart.BackColor = System.Drawing.Color.White;
            this.button_Restart.BaseColor = System.Drawing.Color.White;
            this.button_Restart.ButtonColor = System.Drawing.Color.DarkGray;
            this.button_Restart.CornerRadius = ((byte)(4));
            this.button_Restart.DialogResult = System.Windows.Forms.DialogResult.None;
            this.button_Restart.ForeColor = System.Drawing.Color.Black;
            this.button_Restart.GlowColor = System.Drawing.Color.LightGreen;
            this.button_Restart.IsGlow = true;
            this.button_Restart.Name = "button_Restart";
            this.button_Restart.Click += new System.EventHandler(this.button_Restart_Click);
            // 
            // StartUpWindow
            // 
            componentResourceManager.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.button_Restart);
            this.Controls.Add(this.lbl_WritePower);
            this.Controls.Add(this.pbox_WritePower);
            this.Controls.Add(this.lbl_SeparateTag);
            this.Controls.Add(this.pbox_SeparateTag);
            this.Controls.Add(this.lbl_ReadPower);
            this.Controls.Add(this.pbox_ReadPower);
            this.Controls.Add(this.button_Close);
            this.Controls.Add(this.lblWaitWindow_1);
            this.Controls.Add(this.prgBarWaitWindow);
            this.Controls.Add(this.lblWaitWindowRetrieve);
            this.Controls.Add(this.lblWaitWindow_0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "StartUpWindow";
            this.ShowIcon = false;
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StartUpWindow_FormClosing);
            this.Load += new System.EventHandler(this.StartUpWindow_Load);
            
            ((System.ComponentModel.ISupportInitialize)(this.pbox_WritePower)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_SeparateTag)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbox_ReadPower)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Set once in the constructor and never replaced, so every binding and the worker share
        /// one model instance.
        /// </summary>
        public StartUpPresentationModel PresentationModel { get; private set; }
    }
}
