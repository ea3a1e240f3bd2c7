/*
 * Builds a fixed panel of thirteen LED controls over a background bitmap. The constructor gets
 * each LedView from the injected factory, places it at a hard-coded position and size, and adds it
 * to Controls; InitializeComponent then sets the panel's own size and background image. Colours
 * and roles are assigned later, in OnLoad, through each LED's PresentationModel, which is what
 * LedView watches to choose its bitmap. The field a LED is stored in links its screen position
 * (constructor) to its LedType (OnLoad), so moving or re-purposing a LED means editing both
 * places.
 */
namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Utility;

    using Diag = System.Diagnostics;

    /// <summary>
    /// Control view to to LED row (e.g. shown at the bottom of MainView)
    /// </summary>
    public class LedRowView : UserControl
    {
        /// <summary>
        /// Factory to create the single LEDs
        /// </summary>
        private readonly Factory<LedView> ledViewFactory;

        /// <summary>
        /// Designer container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Each LED is created by the factory in the constructor and becomes a child of this
        /// control once added to Controls. Left column (x=2), top to bottom: Output_1, Output_2,
        /// Output_3, Output_4, TxD, RxD. Right column (x=14): In_1, In_2, TCP_IP_Connected,
        /// TCP_IP_Ready, TagPresent, TagOperating, Ready.
        /// </summary>
        private LedView pbTagOperating;
        private LedView pbReady;
        private LedView pbTagPresent;
        private LedView pbRxD;
        private LedView pbTxD;
        private LedView pbIn_2;
        private LedView pbTCP_IP_Connected;
        private LedView pbTCP_IP_Ready;
        private LedView pbOutput_3;
        private LedView pbOutput_4;
        private LedView pbIn_1;
        private LedView pbOutput_2;
        private LedView pbOutput_1;

        /// <summary>
        /// Initializes a new instance of the <see cref="LedRowView"/> class.
        /// </summary>
        /// <param name="ledViewFactory">
        /// Factory to create the single LEDs
        /// </param>
        public LedRowView(Factory<LedView> ledViewFactory)
        {
            this.ledViewFactory = ledViewFactory;

            // WinForms accepts Color.Transparent as BackColor only after
            // SupportsTransparentBackColor is enabled and throws on the assignment otherwise, so
            // these two lines must stay in this order.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            BackColor = Color.Transparent;

            // Every LED comes from the same factory, so each gets whatever PresentationModel the
            // factory hands to the LedView constructor. Creation order has no effect on layout,
            // because every position is set explicitly below.
            pbTagOperating = ledViewFactory.Create();
            pbReady = ledViewFactory.Create();
            pbTagPresent = ledViewFactory.Create();
            pbRxD = ledViewFactory.Create();
            pbTxD = ledViewFactory.Create();
            pbIn_2 = ledViewFactory.Create();
            pbTCP_IP_Connected = ledViewFactory.Create();
            pbTCP_IP_Ready = ledViewFactory.Create();
            pbOutput_3 = ledViewFactory.Create();
            pbOutput_4 = ledViewFactory.Create();
            pbIn_1 = ledViewFactory.Create();
            pbOutput_2 = ledViewFactory.Create();
            pbOutput_1 = ledViewFactory.Create();

            // 
            // pbTagOperating
            // 
            this.pbTagOperating.ImeMode = ImeMode.NoControl;
            this.pbTagOperating.Location = new System.Drawing.Point(14, 75);
            this.pbTagOperating.Name = "pbTagOperating";
            // A 16x8 slot: pbTagOperating and pbReady are the only two LEDs in this row sized
            // wider than 8; all others are 8x8.
            this.pbTagOperating.Size = new System.Drawing.Size(16, 8);
            this.pbTagOperating.TabIndex = 40;
            // TabStop is false on every LED here, so the descending TabIndex values (40 down to
            // 28) play no part in keyboard navigation.
            this.pbTagOperating.TabStop = false;

            // 
            // pbReady
            // 
            this.pbReady.ImeMode = ImeMode.NoControl;
            // Ready sits alone at y=96, below the last pair of rows at y=75 and inside the panel
            // height of 108 set in InitializeComponent.
            this.pbReady.Location = new System.Drawing.Point(14, 96);
            this.pbReady.Name = "pbReady";
            this.pbReady.Size = new System.Drawing.Size(16, 8);
            this.pbReady.TabIndex = 39;
            this.pbReady.TabStop = false;

            // 
            // pbTagPresent
            // 
            this.pbTagPresent.ImeMode = ImeMode.NoControl;
            // Rows in each column are spaced by hand at y = 6, 21, 33, 46, 60 and 75, so inserting
            // a LED means shifting the Location of the ones below it.
            this.pbTagPresent.Location = new System.Drawing.Point(14, 60);
            this.pbTagPresent.Name = "pbTagPresent";
            this.pbTagPresent.Size = new System.Drawing.Size(8, 8);
            this.pbTagPresent.TabIndex = 38;
            this.pbTagPresent.TabStop = false;

            // 
            // pbRxD
            // 
            this.pbRxD.ImeMode = ImeMode.NoControl;
            this.pbRxD.Location = new System.Drawing.Point(2, 75);
            this.pbRxD.Name = "pbRxD";
            this.pbRxD.Size = new System.Drawing.Size(8, 8);
            this.pbRxD.TabIndex = 37;
            this.pbRxD.TabStop = false;

            // 
            // pbTxD
            // 
            this.pbTxD.ImeMode = ImeMode.NoControl;
            this.pbTxD.Location = new System.Drawing.Point(2, 60);
            this.pbTxD.Name = "pbTxD";
            this.pbTxD.Size = new System.Drawing.Size(8, 8);
            this.pbTxD.TabIndex = 36;
            this.pbTxD.TabStop = false;

            // 
            // pbIn_2
            // 
            this.pbIn_2.ImeMode = ImeMode.NoControl;
            this.pbIn_2.Location = new System.Drawing.Point(14, 21);
            this.pbIn_2.Name = "pbIn_2";
            this.pbIn_2.Size = new System.Drawing.Size(8, 8);
            this.pbIn_2.TabIndex = 35;
            this.pbIn_2.TabStop = false;

            // 
            // pbTCP_IP_Connected
            // 
            this.pbTCP_IP_Connected.ImeMode = ImeMode.NoControl;
            this.pbTCP_IP_Connected.Location = new System.Drawing.Point(14, 33);
            this.pbTCP_IP_Connected.Name = "pbTCP_IP_Connected";
            this.pbTCP_IP_Connected.Size = new System.Drawing.Size(8, 8);
            this.pbTCP_IP_Connected.TabIndex = 34;
            this.pbTCP_IP_Connected.TabStop = false;

            // 
            // pbTCP_IP_Ready
            // 
            this.pbTCP_IP_Ready.ImeMode = ImeMode.NoControl;
            this.pbTCP_IP_Ready.Location = new System.Drawing.Point(14, 46);
            this.pbTCP_IP_Ready.Name = "pbTCP_IP_Ready";
            this.pbTCP_IP_Ready.Size = new System.Drawing.Size(8, 8);
            this.pbTCP_IP_Ready.TabIndex = 33;
            this.pbTCP_IP_Ready.TabStop = false;

            // 
            // pbOutput_3
            // 
            this.pbOutput_3.ImeMode = ImeMode.NoControl;
            this.pbOutput_3.Location = new System.Drawing.Point(2, 33);
            this.pbOutput_3.Name = "pbOutput_3";
            this.pbOutput_3.Size = new System.Drawing.Size(8, 8);
            this.pbOutput_3.TabIndex = 32;
            this.pbOutput_3.TabStop = false;

            // 
            // pbOutput_4
            // 
            this.pbOutput_4.ImeMode = ImeMode.NoControl;
            this.pbOutput_4.Location = new System.Drawing.Point(2, 46);
            this.pbOutput_4.Name = "pbOutput_4";
            this.pbOutput_4.Size = new System.Drawing.Size(8, 8);
            this.pbOutput_4.TabIndex = 31;
            this.pbOutput_4.TabStop = false;

            // 
            // pbIn_1
            // 
            this.pbIn_1.ImeMode = ImeMode.NoControl;
            this.pbIn_1.Location = new System.Drawing.Point(14, 6);
            this.pbIn_1.Name = "pbIn_1";
            this.pbIn_1.Size = new System.Drawing.Size(8, 8);
            this.pbIn_1.TabIndex = 30;
            this.pbIn_1.TabStop = false;

            // 
            // pbOutput_2
            // 
            this.pbOutput_2.ImeMode = ImeMode.NoControl;
            this.pbOutput_2.Location = new System.Drawing.Point(2, 21);
            this.pbOutput_2.Name = "pbOutput_2";
            this.pbOutput_2.Size = new System.Drawing.Size(8, 8);
            this.pbOutput_2.TabIndex = 29;
            this.pbOutput_2.TabStop = false;

            // 
            // pbOutput_1
            // 
            this.pbOutput_1.ImeMode = ImeMode.NoControl;
            this.pbOutput_1.Location = new System.Drawing.Point(2, 6);
            this.pbOutput_1.Name = "pbOutput_1";
            this.pbOutput_1.Size = new System.Drawing.Size(8, 8);
            this.pbOutput_1.TabIndex = 28;
            this.pbOutput_1.TabStop = false;

            // Adding the LEDs to Controls makes this control their parent, so they are drawn
            // inside it and are disposed by base.Dispose together with the row.
            Controls.Add(this.pbTagOperating);
            Controls.Add(this.pbReady);
            Controls.Add(this.pbTagPresent);
            Controls.Add(this.pbRxD);
            Controls.Add(this.pbTxD);
            Controls.Add(this.pbIn_2);
            Controls.Add(this.pbTCP_IP_Connected);
            Controls.Add(this.pbTCP_IP_Ready);
            Controls.Add(this.pbOutput_3);
            Controls.Add(this.pbOutput_4);
            Controls.Add(this.pbIn_1);
            Controls.Add(this.pbOutput_2);
            Controls.Add(this.pbOutput_1);

            // Runs after the LEDs are added. It sets only the row's own properties: size 23x108,
            // the LedRowBackground image without stretching, and the Load handler. It does not
            // touch the LEDs.
            this.InitializeComponent();
        }

        /// <summary>
        /// Load event handler
        /// </summary>
        /// <param name="e">
        /// Event arguments
        /// </param>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises the Load event first, so Load subscribers run before any LED
            // receives its colour and type.
            base.OnLoad(e);

            // LED In 1
            this.pbIn_1.PresentationModel.LedColor = LedColorEnum.Yellow;
            // Colour is set before type on every LED. LedView redraws from the model's current
            // IsOn, LedColor and LedType whenever the model reports a change, and its yellow and
            // green image choices depend on LedType, so the drawn image matches the role only once
            // the type has also been set.
            this.pbIn_1.PresentationModel.LedType = LedTypeEnum.Input1;

            // LED In 2
            this.pbIn_2.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbIn_2.PresentationModel.LedType = LedTypeEnum.Input2;

            // LED Out 1
            this.pbOutput_1.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbOutput_1.PresentationModel.LedType = LedTypeEnum.Output1;

            // LED Out 2
            this.pbOutput_2.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbOutput_2.PresentationModel.LedType = LedTypeEnum.Output2;

            // LED Out 3
            this.pbOutput_3.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbOutput_3.PresentationModel.LedType = LedTypeEnum.Output3;

            // LED Out 4
            this.pbOutput_4.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbOutput_4.PresentationModel.LedType = LedTypeEnum.Output4;

            // LED Ready (green)
            this.pbReady.PresentationModel.LedColor = LedColorEnum.Green;
            // Ready, TcpIpConnected and TcpIpReady are the green LEDs. Every other LED in this row
            // is yellow, and none is blue.
            this.pbReady.PresentationModel.LedType = LedTypeEnum.Ready;

            // LED RxD
            this.pbRxD.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbRxD.PresentationModel.LedType = LedTypeEnum.RxD;

            // LED Tag Operating
            this.pbTagOperating.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbTagOperating.PresentationModel.LedType = LedTypeEnum.TagOperating;

            // LED Tag Present
            this.pbTagPresent.PresentationModel.LedColor = LedColorEnum.Yellow;
            // TagPresent is one of the two yellow types that LedView draws with the wide bitmap
            // and a 16-pixel picture box under the BIS_U_61xx_007 protocol.
            this.pbTagPresent.PresentationModel.LedType = LedTypeEnum.TagPresent;

            // LED TCP-IP Connected (green)
            this.pbTCP_IP_Connected.PresentationModel.LedColor = LedColorEnum.Green;
            this.pbTCP_IP_Connected.PresentationModel.LedType = LedTypeEnum.TcpIpConnected;

            // LED TCP-IP Ready (green)
            this.pbTCP_IP_Ready.PresentationModel.LedColor = LedColorEnum.Green;
            this.pbTCP_IP_Ready.PresentationModel.LedType = LedTypeEnum.TcpIpReady;

            // LED TxD
            this.pbTxD.PresentationModel.LedColor = LedColorEnum.Yellow;
            this.pbTxD.PresentationModel.LedType = LedTypeEnum.TxD;
        }

        private void LedRowView_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Methode for disposing this class.
        /// </summary>
        /// <param name="disposing">
        /// Flag whether resources must be disposed or not
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // components is released only on an explicit Dispose (disposing true), not on the
            // finalizer path. base.Dispose then releases the control and its children, including
            // the LEDs added in the constructor.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Methode for initializing the form
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // LedRowView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackgroundImage = global::Elnovex.Uhf.UhfManager.Properties.Resources.LedRowBackground;
            this.BackgroundImageLayout = ImageLayout.None;
            this.Name = "LedRowView";
            this.Size = new Size(23, 108);
            this.Tag = string.Empty;
            this.Load += new EventHandler(this.LedRowView_Load);
            this.ResumeLayout(false);
        }
    }
}
