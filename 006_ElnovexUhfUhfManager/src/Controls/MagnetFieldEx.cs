/*
 * Draws an antenna image at one edge of the control and, in a 68-degree triangular fan opening
 * away from it, a series of ellipses whose count and colour follow PowerPercentage. OnPaint drives
 * everything: it takes the field length as the control's size along FieldDirection minus the
 * antenna width, draws the rotated antenna, and clips to the fan. It then steps an ellipse outward
 * WAVE_DISTANCE pixels at a time. Each helper switches on FieldDirection and logs and throws for
 * values other than Left, Right, Up and Down. Setting either public property invalidates the
 * control, which triggers a repaint.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Elnovex.Uhf.UhfManager.Properties;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Controls
{
    public class MagnetFieldEx : Control
    {
        /// <summary>
        /// Pixel step between successive ellipses; it is also the smallest field length for which
        /// anything is painted.
        /// </summary>
        private const Int32 WAVE_DISTANCE = 5;
        /// <summary>
        /// Full opening angle of the clipping fan; GetClippingRegion halves it to get the angle on
        /// each side of the axis.
        /// </summary>
        private const Double CONE_DEGREE  = 68.0 / 180.0 * Math.PI; // equiv to 68 degree

        /// <summary>
        /// Used only as a lookup table: GetDrawingPen picks one of these colours for the power
        /// fraction rather than drawing a gradient.
        /// </summary>
        private static readonly ColorBlend colorBlend;
        
        private System.ComponentModel.IContainer components;

        static MagnetFieldEx()
        {
            // The capacity of 5 is replaced by the three-element arrays below, so Positions.Length
            // is 3 from here on.
            colorBlend = new ColorBlend(5);
            colorBlend.Colors    = new Color[]      { Color.Green      , Color.Orange     , Color.Red      };  
            colorBlend.Positions = new Single[]     { 0.75757575f      , 0.90909094f      , 1f             };
        }

        /// <summary>
        /// Not clamped: values below 1 draw no ellipses, and values above 100 ask for more ellipses
        /// than fit, which the clip cuts off.
        /// </summary>
        private Int32 _powerPercentage        = 100;
        private DirectionEnum _fieldDirection = DirectionEnum.Right;

        public MagnetFieldEx()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The designer skips serializing the property at this value, so it must match the field
        /// initializer.
        /// </summary>
        [DefaultValue(100)]
        public Int32 PowerPercentage
        {
            get  { return this._powerPercentage;  }
            set  { this._powerPercentage = value; Invalidate(); }
        }

        [DefaultValue(DirectionEnum.Right)]
        public DirectionEnum FieldDirection
        {
            get  { return _fieldDirection;  }
            set  { _fieldDirection = value; Invalidate(); }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
        
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Nothing to draw when the control is too small
            if(ComputeFieldLength() < WAVE_DISTANCE)
                return;

            // The antenna is drawn before the clip is set, so the fan region doesn't cut it off.
            DrawAntenna(e.Graphics);

            Pen pen = GetDrawingPen();

            Region clippingRegion = GetClippingRegion();
            
            // Replace discards any earlier clip, so only the triangular fan receives the ellipses.
            e.Graphics.SetClip(clippingRegion, CombineMode.Replace);
            
            // Example: width 200 and antenna width 40 give a field length of 160 and 160 / 5 = 32
            // ellipses; at 50 percent, (int)(32 * 0.5) = 16.
            int waveNumber = ComputeFieldLength() / WAVE_DISTANCE;
            waveNumber = (int)(waveNumber * (float)PowerPercentage / 100);
            // The starting square sits fully behind the antenna's outer edge, so the offset
            // applied before the first ellipse makes the first visible arc start WAVE_DISTANCE
            // pixels out.
            Rectangle drawingRectangle = GetInitialDrawingRectangle();

            for(int currentWaveNumber = 0; currentWaveNumber < waveNumber; currentWaveNumber++)
            {
                OffsetDrawingRect(ref drawingRectangle);
                e.Graphics.DrawEllipse(pen, drawingRectangle);
            }
        }

        /// <summary>
        /// Uses the unrotated image width for every direction; for Up and Down the image is rotated
        /// 90 or 270 degrees, so that width becomes its height along the field axis.
        /// </summary>
        private int ComputeFieldLength()
        {
            int antennaDim = Resources.Antenna.Width;

            switch(FieldDirection)
            {
                case DirectionEnum.Left : return this.Width - antennaDim;
                case DirectionEnum.Right: return this.Width - antennaDim;
                case DirectionEnum.Up   : return this.Height - antennaDim;
                case DirectionEnum.Down : return this.Height - antennaDim;
                default                 : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "MagnetFieldEx", "ComputeFieldLength", "", "throw - InvalidOperationException" });
                                          throw new InvalidOperationException();
            }
        }

        private void DrawAntenna(Graphics graphics)
        {
            int verticalCenter   = this.Height / 2;
            int horizontalCenter = this.Width  / 2;
            // Rotation is done on a clone, which is disposed after drawing.
            Bitmap bitmap        = (Bitmap)Resources.Antenna.Clone();

            int xDisplacement, yDisplacement;

            switch(FieldDirection)
            {
                case DirectionEnum.Left : 
                    // Left places the antenna at the right edge, rotated 180 degrees and
                    // vertically centred, so the field runs leftward.
                    bitmap.RotateFlip(RotateFlipType.Rotate180FlipNone);
                    xDisplacement = this.Width - bitmap.Width;
                    yDisplacement = verticalCenter - bitmap.Height / 2;
                    break;

                case DirectionEnum.Right:
                    xDisplacement = 0;
                    yDisplacement = verticalCenter - bitmap.Height  / 2;
                    break;

                case DirectionEnum.Up   :
                    // Up places the antenna at the bottom edge, horizontally centred; Down places
                    // it at the top.
                    bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
                    xDisplacement = horizontalCenter - bitmap.Width / 2;
                    yDisplacement = this.Height - bitmap.Height;
                    break;

                case DirectionEnum.Down :
                    bitmap.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    xDisplacement = horizontalCenter - bitmap.Width / 2;
                    yDisplacement = 0;
                    break;

                default                 : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "MagnetFieldEx", "DrawAntenna", "", "throw - InvalidOperationException" });
                                          throw new InvalidOperationException();   
            }

            graphics.DrawImageUnscaled(bitmap, xDisplacement, yDisplacement);
            bitmap.Dispose();
        }

        /// <summary>
        /// Returns a fieldLength-sized square centred on the axis and positioned just behind the
        /// antenna edge, so the ellipses grow outward from the antenna's face.
        /// </summary>
        private Rectangle GetInitialDrawingRectangle()
        {
            int verticalCenter   = this.Height / 2;           
            int horizontalCenter = this.Width  / 2;
            int antennaDim       = Resources.Antenna.Width;
            int fieldLength      = ComputeFieldLength();

            switch(FieldDirection)
            {
                case DirectionEnum.Left : return new Rectangle( this.Width - antennaDim, verticalCenter - fieldLength / 2, fieldLength, fieldLength); 
                // Example for Right: fieldLength 160 and antenna width 40 give x = -120, so the
                // square's right edge lies at x = 40, the antenna's outer edge.
                case DirectionEnum.Right: return new Rectangle(-1 * fieldLength + antennaDim, verticalCenter - fieldLength / 2, fieldLength, fieldLength); 
                case DirectionEnum.Up   : return new Rectangle(horizontalCenter - fieldLength / 2, this.Height - antennaDim, fieldLength, fieldLength); 
                case DirectionEnum.Down : return new Rectangle(horizontalCenter - fieldLength / 2, -1 * fieldLength + antennaDim, fieldLength, fieldLength);
                default                 : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "MagnetFieldEx", "GetInitialDrawingRectangle", "", "throw - InvalidOperationException" });
                                          throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Shifts the square by WAVE_DISTANCE away from the antenna; OnPaint applies it before each
        /// ellipse, so ellipse n is offset by (n+1)*5 pixels.
        /// </summary>
        private void OffsetDrawingRect(ref Rectangle drawingRectangle)
        {
            switch(FieldDirection)
            {
                case DirectionEnum.Left : drawingRectangle.Offset(-1 * WAVE_DISTANCE, 0); break;
                case DirectionEnum.Right: drawingRectangle.Offset( 1 * WAVE_DISTANCE, 0); break;
                case DirectionEnum.Up   : drawingRectangle.Offset(0, -1 * WAVE_DISTANCE); break;
                case DirectionEnum.Down : drawingRectangle.Offset(0,  1 * WAVE_DISTANCE); break;
                default                 : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "MagnetFieldEx", "OffsetDrawingRect", "", "throw - InvalidOperationException" });
                                          throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// Builds a closed triangle with its apex at the centre of the antenna's outer edge and its
        /// base on the opposite control edge, centred on the field axis.
        /// </summary>
        private Region GetClippingRegion()
        {
            int antennaDim         = Resources.Antenna.Width;
            int verticalCenter     = this.Height / 2;
            int horizontalCenter   = this.Width  / 2;
            int fieldLength        = ComputeFieldLength();
            // Half the base over the apex-to-base distance is tan(34°), giving a 68-degree fan;
            // for example, fieldLength 160 gives (int)(320 * 0.6745) = 215 pixels of base.
            int fanLength          = (int) ((2 * fieldLength) * Math.Tan(CONE_DEGREE / 2));
            Point[] points         = null;
            // Start, Line, then Line with CloseSubpath turn the three points into one closed
            // triangle.
            Byte[] pointTypes      = { (byte)PathPointType.Start, (byte)PathPointType.Line, (byte)(PathPointType.Line | PathPointType.CloseSubpath) };

            if(FieldDirection == DirectionEnum.Right)
            {
                points = new Point[] { new Point(antennaDim, verticalCenter    ),
                                       new Point(this.Width, verticalCenter - fanLength / 2),
                                       new Point(this.Width, verticalCenter + fanLength / 2) }; 
            }
            else if(FieldDirection == DirectionEnum.Down)
            {
                points = new Point[] { new Point(horizontalCenter  , antennaDim), 
                                       new Point(horizontalCenter + fanLength / 2, this.Height), 
                                       new Point(horizontalCenter - fanLength / 2, this.Height) };             
            }
            else if(FieldDirection == DirectionEnum.Left)
            {
                points = new Point[] { new Point(this.Width - antennaDim, verticalCenter), 
                                       new Point(0, verticalCenter + fanLength / 2), 
                                       new Point(0, verticalCenter - fanLength / 2) };
                
            }
            else if(FieldDirection == DirectionEnum.Up)
            {
                points = new Point[] { new Point(horizontalCenter, this.Height - antennaDim), 
                                       new Point(horizontalCenter - fanLength / 2, 0), 
                                       new Point(horizontalCenter + fanLength / 2, 0) }; 
            }

            // A direction outside the four handled leaves points null, but ComputeFieldLength
            // above has already thrown in that case.
            Region clippingRegion = new Region(new GraphicsPath(points, pointTypes));

            return clippingRegion;
        }

        /// <summary>
        /// Picks the first colour whose position is at least the power fraction, clamping to the
        /// last colour.
        /// </summary>
        private Pen GetDrawingPen()
        {
            float[] positions = colorBlend.Positions;
            int numPositions  = colorBlend.Positions.Length;
            float position    = PowerPercentage  / 100.0f;

            int index = 0;
            // Trace: at 80 percent (0.8), 0.7575 < 0.8 moves on and 0.909 is not below 0.8, so
            // index 1 gives orange; at 50 percent the loop stops at 0 and gives green.
            for (; index < numPositions && positions[index] < position; index++);

            // At 100 percent, 1f < 1.0 is false, so index 2 gives red; above 100 percent the loop
            // runs off the end and this clamp also gives red.
            if (index >= numPositions) 
            { 
                index = numPositions - 1; 
            }

            return new Pen(colorBlend.Colors[index], 2);
        }

        
    }
}
