/*
 * User control that lays four antenna field controls over a gate picture and draws a cable
 * polyline from the module pins to each visible antenna. The constructor derives pixel anchors
 * from the designer layout, and painting erases and redraws the cables. Right-clicks on the gate's
 * top or left edge open width or height editors, whose values are kept as the gate's physical size
 * in metres.
 */
namespace SyriLin.Controls 
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    using SyriLin.Controls.Enumerations;

    using Elnovex.Uhf.UhfManager;
    using Elnovex.Uhf.UhfManager.Controls;

    public partial class UHFControl : UserControl
    {
        public UHFControl()
        {
            // Must run first: everything below reads controls it creates.
            InitializeComponent();

            // Index 0 to 3 is antenna 1 to 4, matching _CablePoints and the index taken by
            // SetMagnetFieldLength and AntennaEnable.
            MagnetFields = new MagnetFieldEx[4] { magnetFieldEx1, magnetFieldEx2, magnetFieldEx3, magnetFieldEx4 };

            _CableColor = Color.FromArgb(49, 49, 50);
            // With the gate at (50, 6): 41 + 6 + 20 = 67, and 50 + 41 + 330 / 2 = 256.
            _HorizontalSwitch = Gate.TopWidth + Gate.Top + 20;
            _VerticalSwitch = Gate.Left + Gate.LegWidth + (Gate.GateWidth / 2);
            // Pins sit at the module's right edge, 8 + 36 = 44, from y 197, which is where each
            // cable polyline starts.
            _PinsLeft = BISModule.Left + BISModule.Width;
            _PinsTop = BISModule.Top + 1;
            // These defaults match the initial Value of numHeight and numWidth, whose handlers are
            // attached only after that Value is set.
            _GatePhysicalHeight = 5;
            _GatePhysicalWidth = 10;

            // Built after _PinsLeft, which the outline reads.
            _CablesPath = CreateCablesRefreshRegion();

            //-------------------------------------------------------------
            //Connection ports for reader cables
            _CablePoints = new Point[4][];
            //antenna 1
            _CablePoints[0] = new Point[4] { 
			    new Point(44, 197),
			    new Point(46, 197),
			    new Point(46, 237),
			    new Point(52, 237) };

            //antenna 2
            _CablePoints[1] = new Point[4] { 
			    new Point(44, 199),
			    new Point(47, 199),
			    new Point(47, 113),
			    new Point(52, 113) };

            //antenna 3
            _CablePoints[2] = new Point[6] { 
			    new Point(44, 201),
			    new Point(48, 201),
			    new Point(48, 4),
			    new Point(464, 4),
			    new Point(464, 113),
			    new Point(421, 113) };

            //antenna 4
            _CablePoints[3] = new Point[6] { 
			    new Point(44, 203),
			    new Point(49, 203),
			    new Point(49, 5),
			    new Point(463, 5),
			    new Point(463, 237),
			    new Point(421, 237) };
            //---------------------------------------------------------------

            this.Controls.Add(Gate);
        }

        #region Private members

        int _HorizontalSwitch;
        int _VerticalSwitch;
        int _PinsTop;
        int _PinsLeft;
        Color _CableColor;
        Layout _ApplicationLayout;
        GraphicsPath _CablesPath;
        /// <summary>
        /// Per-antenna cable polylines in this control's coordinates; antennas 3 and 4 run over the
        /// top at y 4 and 5 and down the right side so their lines stay apart.
        /// </summary>
        Point[][] _CablePoints;
        double _GatePhysicalHeight;
        double _GatePhysicalWidth;

        MagnetFieldEx[] MagnetFields;
        #endregion Private members

        #region Public properties

        [Browsable(true)]
        [Category("Visual settings")]
        public Color CableColor
        {
            get { return _CableColor; }
            set { _CableColor = value; }
        }

        [Browsable(true)]
        [Category("Visual settings")]
        public Layout Application
        {
            get { return _ApplicationLayout; }
            set { _ApplicationLayout = value; }
        }

        public int HorizontalSwitch
        {
            // Gives the offset back relative to the gate's inner top: 67 - 6 - 41 = 20 while the
            // gate stays where the constructor found it.
            get { return _HorizontalSwitch - Gate.Top - Gate.TopWidth; }
        }

        public int VerticalSwitch
        {
            // Likewise 256 - 50 - 41 = 165, half the inner width.
            get { return _VerticalSwitch - Gate.Left - Gate.LegWidth; }
        }

        internal GateCtrl GATE
        {
            get { return Gate; }
        }

        /// <summary>
        /// Metres from numHeight, unlike the pixel GateHeight of GateCtrl.
        /// </summary>
        public double GateHeight
        {
            get { return _GatePhysicalHeight; }
        }

        public double GateWidth
        {
            get { return _GatePhysicalWidth; }
        }
        #endregion Public properties

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            DrawCables();
        }

        /// <summary>
        /// Draws on its own Graphics instead of the paint event's; filling the cable outline white
        /// first erases the lines of antennas hidden since the last draw.
        /// </summary>
        public void DrawCables()
        {
            Pen myPen = new Pen(_CableColor, 2);
            Graphics g = this.CreateGraphics();

			g.FillPath(Brushes.White, _CablesPath);

            for (int j = 0; j < 4; j++)
            {
                if ((this.MagnetFields[j].Visible) && (_CablePoints[j] != null))
                {
                    g.DrawLines(myPen, _CablePoints[j]);
                }
            }

            g.Dispose();
        }

        /// <summary>
        /// Open outline of strips around the gate: left of it from the pins, above it, and 8 pixels
        /// beyond its right edge. With the designer layout the points are (44,294), (44,0),
        /// (470,0), (470,294), (462,294), (462,6), (50,6), (50,294), and FillPath closes the
        /// figure.
        /// </summary>
        private GraphicsPath CreateCablesRefreshRegion()
        {
            GraphicsPath path = new GraphicsPath();
            Point[] npoints = new Point[8];
            npoints[0] = new Point(_PinsLeft, Gate.Top + Gate.Height);
            npoints[1] = new Point(_PinsLeft, 0);
            npoints[2] = new Point(Gate.Left + Gate.Width + 8, 0);
            npoints[3] = new Point(Gate.Left + Gate.Width + 8, Gate.Top + Gate.Height);
            npoints[4] = new Point(Gate.Left + Gate.Width, Gate.Top + Gate.Height);
            npoints[5] = new Point(Gate.Left + Gate.Width, Gate.Top);
            npoints[6] = new Point(Gate.Left, Gate.Top);
            npoints[7] = new Point(Gate.Left, Gate.Top + Gate.Height);

            path.AddLines(npoints);
            return path;
        }

        private void InvalidateEx(Control Ctrl)
        {
            if (Ctrl.Parent == null)
                return;

            // Recalculate a new rectangle for child control. 
            Rectangle rc = new Rectangle(Ctrl.Location, Ctrl.Size);

            Ctrl.Parent.Invalidate(rc, true);
        }

        public void SetMagnetFieldLength(int index, int powerPercentage)
        {
            MagnetFields[index].PowerPercentage = powerPercentage;
        }

        public void AntennaEnable(int index, bool enabled)
        {
            MagnetFields[index].Visible = enabled;
        }

        /// <summary>
        /// e.Location is in gate coordinates. A right-click in the top band shows the width editor,
        /// one in the left band shows the height editor, and one elsewhere changes nothing; any
        /// other button hides both.
        /// </summary>
        private void Gate_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Region HorRgn = new Region(new Rectangle(0, 0, 412, 35));
                Region VertRgn = new Region(new Rectangle(0, 60, 45, 200));

                if (HorRgn.IsVisible(e.Location))
                {
                    pnlHeight.Visible = false;
                    pnlWidth.Visible = true;
                }
                else if (VertRgn.IsVisible(e.Location))
                {
                    pnlWidth.Visible = false;
                    pnlHeight.Visible = true;
                }
            }
            else
            {
                pnlHeight.Visible = false;
                pnlWidth.Visible = false;
            }
        }

        private void numWidth_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The designer limits this to 3 to 25 in 0.1 steps; on a conversion error the old
                // width is kept and a warning is traced.
                _GatePhysicalWidth = Convert.ToDouble(numWidth.Value);
            }
            catch (Exception Ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UHFControl", "numWidth_ValueChanged", "", Ex.Message);
            }

        }

        private void numHeight_ValueChanged(object sender, EventArgs e)
        {
            try
            {
                _GatePhysicalHeight = Convert.ToDouble(numHeight.Value);
            }
            catch (Exception Ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UHFControl", "numHeight_ValueChanged", "", Ex.Message);
            }
        }
    }
}
