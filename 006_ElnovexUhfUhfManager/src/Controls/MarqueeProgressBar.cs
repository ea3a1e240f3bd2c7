/*
 * Indeterminate progress bar that slides a light gradient band across a grey background. A forms
 * timer started in InitializeComponent advances progressPercentage every 20 ms. Each tick
 * recomputes the band's pixel ends and brush, then invalidates; OnPaint fills the background and
 * then the band. Resizing recomputes the band so it follows the new width.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Controls
{
    public class MarqueeProgressBar : Control
    {
        private const Int32 TIME_INTERVAL_MS = 20;
        /// <summary>
        /// Progress gained per tick; about 20 ticks of 20 ms, roughly 0.4 s, make one sweep before
        /// the wrap to 0.
        /// </summary>
        private const Double PERCENTAGE      = 0.05;
        /// <summary>
        /// Width of the band in pixels; it is also added to the travel distance so the band starts
        /// fully off the left edge and ends fully past the right edge.
        /// </summary>
        private const Int32 TAIL_WIDTH       = 50;
        
        private static readonly Color startColor = Color.FromArgb(0x80, 0x80, 0x80);
        private static readonly Color endColor   = Color.FromArgb(0xEE, 0xEE, 0xEE);

        private IContainer components;
        private Timer timer;
        /// <summary>
        /// Left and right pixel ends of the band after clipping to the client area; they are set
        /// together with gradientBrush.
        /// </summary>
        private Int32 x1;
        private Int32 x2;
        private Brush gradientBrush;
        /// <summary>
        /// Fraction of one sweep, from 0 to just over 1.
        /// </summary>
        private Double progressPercentage;


        public MarqueeProgressBar()
        {
            this.InitializeComponent();
            this.timer.Interval = TIME_INTERVAL_MS;
            // Double buffering with all painting in WM_PAINT keeps the 20 ms repaints from
            // flickering.
            this.SetStyle(ControlStyles.UserPaint | 
                          ControlStyles.AllPaintingInWmPaint | 
                          ControlStyles.OptimizedDoubleBuffer, true);    
        }

        protected override void Dispose(Boolean disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            if (disposing && this.gradientBrush != null)
            {
                this.gradientBrush.Dispose();
                this.gradientBrush = null;
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer      = new System.Windows.Forms.Timer(this.components);
            
            this.timer.Tick += new EventHandler(this.OnTick);
            this.timer.Start();
        }

        private void OnTick(Object sender, EventArgs e)
        {
            this.progressPercentage += PERCENTAGE;
            // The strict comparison lets the value reach about 1 (band fully past the right edge)
            // before it wraps to 0.
            if(this.progressPercentage > 1)
            {
                this.progressPercentage = 0;
            }
            this.CalculateGradientEndPoints();
            Invalidate();
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);

            // Keeps the band's pixel ends and brush in step with the new ClientRectangle width.
            this.CalculateGradientEndPoints();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // Draw background
            SolidBrush backgroundBrush = new SolidBrush(startColor);

            e.Graphics.FillRectangle(backgroundBrush, this.ClientRectangle);
            // Uses the brush last built by CalculateGradientEndPoints, which OnTick or
            // OnSizeChanged must have run.
            e.Graphics.FillRectangle(this.gradientBrush, x1 + 1, 0, x2 - x1, Height);
        }

        private void CalculateGradientEndPoints()
        {
            // The band's right end moves from 0 to Right + TAIL_WIDTH; for example, Right 200 and
            // progress 0.5 give position 125, so the band spans x 75 to 125.
            Int32 position = Convert.ToInt32((this.ClientRectangle.Right + TAIL_WIDTH) * this.progressPercentage);
            Color sc = startColor;
            Color ec = endColor;
            
            this.x1 = position - TAIL_WIDTH;
            this.x2 = position;
            if(this.x1 < 0)
            {
                this.x1 = 0;
                // When the left end is cut off, the start colour moves partway toward endColor;
                // for example, position 25 gives (50-25)/50 = 0.5, and each channel becomes 0x80 +
                // 55.
                Double currentPosition  = (TAIL_WIDTH - position) / (Double)TAIL_WIDTH;
                sc = Color.FromArgb(startColor.R + Convert.ToByte((endColor.R - startColor.R) * currentPosition), 
                                    startColor.G + Convert.ToByte((endColor.G - startColor.G) * currentPosition), 
                                    startColor.B + Convert.ToByte((endColor.B - startColor.B) * currentPosition));
            }
            if(this.x2 > this.ClientRectangle.Right)
            {
                this.x2 = this.ClientRectangle.Right;
                // Mirrors the left case for the right edge; for example, Right 200 and position
                // 238 give (50-38)/50 = 0.24, and each channel becomes 0x80 + 26.
                Double currentPosition  = (TAIL_WIDTH - (position - this.x2)) / (Double)TAIL_WIDTH;
                ec = Color.FromArgb(startColor.R + Convert.ToByte((endColor.R - startColor.R) * currentPosition), 
                                    startColor.G + Convert.ToByte((endColor.G - startColor.G) * currentPosition), 
                                    startColor.B + Convert.ToByte((endColor.B - startColor.B) * currentPosition));
            }

            if(this.gradientBrush != null)
            {
                this.gradientBrush.Dispose();
            }
            // Falls back to a plain brush when the band has no width, as at progress 0, where x1
            // and x2 are both 0.
            if(this.x2 > this.x1)
            {
                this.gradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(new Point(this.x1, 0), new Point(this.x2, 0), sc, ec);
            }
            else
            {
                this.gradientBrush = new SolidBrush(startColor);
            }
        }
    }
}
