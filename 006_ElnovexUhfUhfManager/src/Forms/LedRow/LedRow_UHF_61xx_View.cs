/*
 * Builds a panel of twelve LED indicators and their text labels over a background picture. The
 * constructor gets each LedView from the injected factory, places it in pixels and adds it to
 * Controls. It then calls the designer's InitializeComponent, which adds the labels and the
 * background after the LEDs. OnLoad later gives each LED's presentation model its LED type and
 * starting color. From then on each LED changes only through its presentation model, which
 * compares the LED type set here with the type of each published LED change event.
 */
namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    using Elnovex.Uhf.UhfManager.Utility;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager;

    /// <summary>
    /// Description for LedRow_UHF_61xx_View.
    /// </summary>
    public partial class LedRow_UHF_61xx_View : UserControl
    {
        /// <summary>
        /// Kept for the control's lifetime; the constructor calls Create once per LED field below,
        /// twelve calls in all.
        /// </summary>
        readonly Factory<LedView> ledViewFactory;

        /// <summary>
        /// LED indicators built in the constructor from the factory, not in InitializeComponent;
        /// their presentation models get their type and color in OnLoad.
        /// </summary>
        private LedView pbTagOperating;
        private LedView pbReady;
        private LedView pbTagPresent;
        private LedView pbTCP_IP_Connected;
        private LedView pbTCP_IP_Ready;
        private LedView pbAnt1;
        private LedView pbAnt2;
        private LedView pbAnt3;
        private LedView pbAnt4;
        private LedView pbUser;
        private LedView pbLED0;
        private LedView pbLED1;

        /// <summary>
        /// Designer-owned controls assigned in InitializeComponent; they stay null until the
        /// constructor's last step calls it.
        /// </summary>
        private System.Windows.Forms.PictureBox pbxBackground;
        private System.Windows.Forms.Label lbLINK;
        private System.Windows.Forms.Label lbACT;
        private System.Windows.Forms.Label lb0;
        private System.Windows.Forms.Label lb1;
        private Label lbAnt4;
        private Label lbAnt3;
        private Label lbAnt2;
        private Label lbAnt1;
        private Label lbPWStatus;
        private Label lbUser;
        private Label lbTagPresent;
        private Label lbRFAct;

        public LedRow_UHF_61xx_View(Factory<LedView> ledViewFactory)
        {
            this.ledViewFactory = ledViewFactory;
            // WinForms accepts a transparent BackColor only after SupportsTransparentBackColor is
            // enabled, so this style must come first; in the reverse order the BackColor setter
            // throws ArgumentException.
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;

            // Create the led views
            this.pbTagOperating = ledViewFactory.Create();
            this.pbReady = ledViewFactory.Create();
            this.pbTagPresent = ledViewFactory.Create();
            this.pbTCP_IP_Connected = ledViewFactory.Create();
            this.pbTCP_IP_Ready = ledViewFactory.Create();
            this.pbAnt1 = ledViewFactory.Create();
            this.pbAnt2 = ledViewFactory.Create();
            this.pbAnt3 = ledViewFactory.Create();
            this.pbAnt4 = ledViewFactory.Create();
            this.pbUser = ledViewFactory.Create();
            this.pbLED0 = ledViewFactory.Create();
            this.pbLED1 = ledViewFactory.Create();

            // Locations are pixels inside this 140x80 control. The two 16x8 LEDs at x=8 sit beside
            // the RF act and PW/Stat labels, which start at x=25.
            this.pbTagOperating.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbTagOperating.Location = new System.Drawing.Point(8, 10);
            this.pbTagOperating.Name = "pbTagOperating";
            this.pbTagOperating.Size = new System.Drawing.Size(16, 8);
            this.pbTagOperating.TabIndex = 40;
            this.pbTagOperating.TabStop = false;
            this.Controls.Add(this.pbTagOperating);

            this.pbReady.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbReady.Location = new System.Drawing.Point(8, 22);
            this.pbReady.Name = "pbReady";
            this.pbReady.Size = new System.Drawing.Size(16, 8);
            this.pbReady.TabIndex = 39;
            this.pbReady.TabStop = false;
            this.Controls.Add(this.pbReady);

            this.pbTagPresent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbTagPresent.Location = new System.Drawing.Point(74, 10);
            this.pbTagPresent.Name = "pbTagPresent";
            this.pbTagPresent.Size = new System.Drawing.Size(16, 8);
            this.pbTagPresent.TabIndex = 38;
            this.pbTagPresent.TabStop = false;
            this.Controls.Add(this.pbTagPresent);

            this.pbUser.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbUser.Location = new System.Drawing.Point(74, 22);
            this.pbUser.Name = "pbUser";
            this.pbUser.Size = new System.Drawing.Size(16, 8);
            this.pbUser.TabIndex = 35;
            this.pbUser.TabStop = false;

            // Each bottom-row LED sits 6 to 7 px left of and 2 px below its label: TCP/IP
            // connected is at (47,62) against ACT at (54,60), and TCP/IP ready is at (8,62)
            // against LINK at (15,60).
            this.pbTCP_IP_Connected.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbTCP_IP_Connected.Location = new System.Drawing.Point(47, 62);
            this.pbTCP_IP_Connected.Name = "pbTCP_IP_Connected";
            this.pbTCP_IP_Connected.Size = new System.Drawing.Size(8, 8);
            this.pbTCP_IP_Connected.TabIndex = 37;
            this.pbTCP_IP_Connected.TabStop = false;
            this.Controls.Add(this.pbTCP_IP_Connected);

            this.pbTCP_IP_Ready.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbTCP_IP_Ready.Location = new System.Drawing.Point(8, 62);
            this.pbTCP_IP_Ready.Name = "pbTCP_IP_Ready";
            this.pbTCP_IP_Ready.Size = new System.Drawing.Size(8, 8);
            this.pbTCP_IP_Ready.TabIndex = 36;
            this.pbTCP_IP_Ready.TabStop = false;
            this.Controls.Add(this.pbTCP_IP_Ready);
            // Adding pbUser here changes only its index in Controls, and so its z-order among the
            // LEDs; its location is already set above.
            this.Controls.Add(this.pbUser);

            // pbAnt1
            this.pbAnt1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            // Antenna LEDs are 35 px apart (x = 4, 39, 74, 109), each 6 px left of and 3 px below
            // its label at x = 10, 45, 80, 115, y = 40.
            this.pbAnt1.Location = new System.Drawing.Point(4, 43);
            this.pbAnt1.Name = "pbAnt1";
            this.pbAnt1.Size = new System.Drawing.Size(8, 8);
            this.pbAnt1.TabIndex = 34;
            this.pbAnt1.TabStop = false;
            this.Controls.Add(this.pbAnt1);

            // pbAnt2
            this.pbAnt2.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbAnt2.Location = new System.Drawing.Point(39, 43);
            this.pbAnt2.Name = "pbAnt2";
            this.pbAnt2.Size = new System.Drawing.Size(8, 8);
            this.pbAnt2.TabIndex = 33;
            this.pbAnt2.TabStop = false;
            this.Controls.Add(this.pbAnt2);

            // pbAnt3
            this.pbAnt3.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbAnt3.Location = new System.Drawing.Point(74, 43);
            this.pbAnt3.Name = "pbAnt3";
            this.pbAnt3.Size = new System.Drawing.Size(8, 8);
            this.pbAnt3.TabIndex = 32;
            this.pbAnt3.TabStop = false;
            this.Controls.Add(this.pbAnt3);

            // pbAnt4
            this.pbAnt4.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbAnt4.Location = new System.Drawing.Point(109, 43);
            this.pbAnt4.Name = "pbAnt4";
            this.pbAnt4.Size = new System.Drawing.Size(8, 8);
            this.pbAnt4.TabIndex = 31;
            this.pbAnt4.TabStop = false;
            this.Controls.Add(this.pbAnt4);

            // pbLED0
            this.pbLED0.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            // LED0 and LED1 pair with the "0" and "1" labels at (90,60) and (117,60).
            this.pbLED0.Location = new System.Drawing.Point(83, 62);
            this.pbLED0.Name = "pbLED0";
            this.pbLED0.Size = new System.Drawing.Size(8, 8);
            this.pbLED0.TabIndex = 30;
            this.pbLED0.TabStop = false;
            this.Controls.Add(this.pbLED0);

            // pbLED1
            this.pbLED1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.pbLED1.Location = new System.Drawing.Point(111, 62);
            this.pbLED1.Name = "pbLED1";
            this.pbLED1.Size = new System.Drawing.Size(8, 8);
            this.pbLED1.TabIndex = 29;
            this.pbLED1.TabStop = false;
            this.Controls.Add(this.pbLED1);

            // Called last, so the LED views come before the labels and background in Controls.
            // WinForms draws earlier children on top, which keeps the LEDs visible over the 140x80
            // background picture. If this call ran first, the picture box would cover them.
            InitializeComponent();
        }

        /// <summary>
        /// Runs when the control is first loaded, after construction; until then every presentation
        /// model keeps the default LedType value.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // base.OnLoad raises Load, so LedRow_UHF_61xx_View_Load runs before the assignments
            // below.
            base.OnLoad(e);

            // LedType is the key that LedPresentationModel.OnLedChanged compares with each event's
            // Type, and it ignores events that don't match. The color set here is only the
            // starting one, because each matching event overwrites LedColor with its own color.
            pbReady.PresentationModel.LedColor = LedColorEnum.Green;
            pbReady.PresentationModel.LedType = LedTypeEnum.Ready;

            pbTagOperating.PresentationModel.LedColor = LedColorEnum.Blue;
            pbTagOperating.PresentationModel.LedType = LedTypeEnum.TagOperating;
            // Re-applies the 16x8 size given in the constructor.
            pbTagOperating.Size = new System.Drawing.Size(16, 8);

            pbTagPresent.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbTagPresent.PresentationModel.LedType = LedTypeEnum.TagPresent;

            pbTCP_IP_Connected.PresentationModel.LedColor = LedColorEnum.Green;
            pbTCP_IP_Connected.PresentationModel.LedType = LedTypeEnum.TcpIpConnected;

            pbTCP_IP_Ready.PresentationModel.LedColor = LedColorEnum.Green;
            pbTCP_IP_Ready.PresentationModel.LedType = LedTypeEnum.TcpIpReady;

            pbUser.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbUser.PresentationModel.LedType = LedTypeEnum.User;

            // The four antenna LEDs all start yellow and differ only in LedType, so each one
            // reacts only to events for its own antenna.
            pbAnt1.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbAnt1.PresentationModel.LedType = LedTypeEnum.Ant1;
            pbAnt2.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbAnt2.PresentationModel.LedType = LedTypeEnum.Ant2;
            pbAnt3.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbAnt3.PresentationModel.LedType = LedTypeEnum.Ant3;
            pbAnt4.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbAnt4.PresentationModel.LedType = LedTypeEnum.Ant4;

            pbLED0.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbLED0.PresentationModel.LedType = LedTypeEnum.LED0;

            pbLED1.PresentationModel.LedColor = LedColorEnum.Yellow;
            pbLED1.PresentationModel.LedType = LedTypeEnum.LED1;
        }

        /// <summary>
        /// Attached to Load in InitializeComponent and empty; the LED setup happens in OnLoad.
        /// </summary>
        private void LedRow_UHF_61xx_View_Load(object sender, EventArgs e)
        {

        }
    }
}
