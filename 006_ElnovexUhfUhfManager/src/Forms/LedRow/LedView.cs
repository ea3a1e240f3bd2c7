/*
 * Shows one LED as a picture box whose bitmap follows a LedPresentationModel. The constructor
 * subscribes to the model's PropertyChanged event. Each notification runs OnPropertyChanged, which
 * reads IsOn, LedColor, the sender's LedType and the global Program.Curr_ProtocolType to choose an
 * on or off bitmap. Under BIS_U_61xx_007 it uses the U6127 bitmap set and may widen the picture
 * box to 16 pixels; under any other protocol it uses the standard set and leaves the width as it
 * is. The picture box exists only after InitializeComponent, and any model change redraws the
 * whole LED.
 */
namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Elnovex.Uhf.Driver;
    using Elnovex.Uhf.UhfManager.Utility;
    using SyriLin;

    using Diag= System.Diagnostics;

    /// <summary>
    /// Control view representing a single LED
    /// </summary>
    public class LedView : UserControl
    {
        /// <summary>
        /// Designer container
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Picture box showing the LED
        /// </summary>
        private PictureBox pbLed;

        /// <summary>
        /// Initializes a new instance of the <see cref="LedView"/> class.
        /// </summary>
        /// <param name="presentationModel">
        /// Underlying presentation model
        /// </param>
        public LedView(LedPresentationModel presentationModel)
        {
            // The model is stored before subscribing, so OnPropertyChanged can read
            // PresentationModel from the very first notification.
            PresentationModel = presentationModel;
            // Subscription happens before InitializeComponent, so a notification raised in between
            // would find pbLed still null. The resulting exception is caught and logged in
            // OnPropertyChanged, and the LED stays undrawn until the next change.
            PresentationModel.PropertyChanged += OnPropertyChanged;

            InitializeComponent();
        }

        /// <summary>
        /// Gets the presentation model.
        /// </summary>
        /// <value>
        /// The presentation model.
        /// </value>
        public LedPresentationModel PresentationModel { get; private set; }

        /// <summary>
        /// Handles property changes of the presentation model
        /// </summary>
        /// <param name="sender">
        /// Sender object
        /// </param>
        /// <param name="e">
        /// Event arguments
        /// </param>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Every exception in this block, including any raised through the pbLed.Invoke calls,
            // is logged as a warning with its message and then swallowed. A failed redraw
            // therefore keeps the previous image and never reaches the code that raised the event.
            try
            {
                // tmp_led is the sender cast to the model type. It is null for any other sender;
                // the width checks below are then skipped and yellow LEDs fall back to the normal
                // yellow bitmap. The property name in e is never checked, so any property change
                // causes a full redraw.
                var tmp_led = sender as LedPresentationModel;
                // On/off and colour are read from the stored PresentationModel, while LedType is
                // read from the sender. For events from the subscribed model both are the same
                // object.
                if (PresentationModel.IsOn)
                {
                    // BIS_U_61xx_007 devices use their own bitmaps and may widen the picture box to 16;
                    // other protocols keep the standard 8-wide images.
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        // Worked example under BIS_U_61xx_007: a green Ready LED gets
                        // U6127_GreenLedOn and width 16, while a green TcpIpConnected LED gets the
                        // same bitmap and keeps its current width.
                        switch (PresentationModel.LedColor)
                        {
                            case LedColorEnum.Green:
                                {
                                    // Every picture box change in this method goes through
                                    // pbLed.Invoke rather than being applied directly.
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            this.pbLed.Image = Properties.Resources.U6127_GreenLedOn;

                                            // In BIS_U_61xx_007 only the green Ready lamp is widened;
                                            // other green lamps stay 8 wide.
                                            if (tmp_led != null && tmp_led.LedType == LedTypeEnum.Ready)
                                                this.pbLed.Width = 16;
                                        });
                                }

                                break;

                            case LedColorEnum.Blue:
                                {
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            this.pbLed.Image = Properties.Resources.U6127_BlueLedOn;
                                            // In BIS_U_61xx_007 every blue lamp is widened to 16.
                                            this.pbLed.Width = 16;
                                        });
                                }

                                break;

                            case LedColorEnum.Yellow:
                                {
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            // U6127_YellowLedOn, assigned first, is the final
                                            // image for a null sender and for any yellow type
                                            // other than TagPresent or User. Those two types
                                            // replace it just below.
                                            this.pbLed.Image = Properties.Resources.U6127_YellowLedOn;

                                            if (tmp_led != null)
                                            {
                                                if (tmp_led.LedType == LedTypeEnum.TagPresent ||
                                                    tmp_led.LedType == LedTypeEnum.User)
                                                {
                                                    // The picture box uses StretchImage, so the W bitmap
                                                    // is scaled to the box. The width is therefore set
                                                    // together with the image so the wide bitmap is not
                                                    // squeezed into 8 pixels.
                                                    this.pbLed.Image = Properties.Resources.U6127_YellowLedOnW;
                                                    this.pbLed.Width = 16;
                                                }
                                                else
                                                    this.pbLed.Image = Properties.Resources.U6127_YellowLedOn;
                                            }
                                            else
                                                this.pbLed.Image = Properties.Resources.U6127_YellowLedOn;
                                        });
                                }

                                break;

                            default:
                                // Reached for any LedColor other than Green, Blue or Yellow.
                                // Nothing is drawn and a warning is traced; the tag 'color1' marks
                                // the on state and 'color2' the off state, so the log shows which
                                // branch failed.
                                Program.TraceMessDateTime(Diag.TraceEventType.Warning, "LedView", "OnPropertyChanged", "", "Invalid led color1!");
                                break;
                        }
                    }
                    else
                    {
                        switch (PresentationModel.LedColor)
                        {
                            case LedColorEnum.Green:
                                {
                                    // Images for non-BIS_U_61xx_007 protocols never change the width, but
                                    // a width widened before a protocol switch is never reset
                                    // here.
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.GreenLedOn; });
                                }

                                break;

                            case LedColorEnum.Blue:
                                {
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.BlueLedOn; });
                                }

                                break;

                            case LedColorEnum.Yellow:
                                {
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.YellowLedOn; });
                                }

                                break;

                            default:
                                Program.TraceMessDateTime(Diag.TraceEventType.Warning, "LedView", "OnPropertyChanged", "", "Invalid led color1!");
                                break;
                        }
                    }
                }
                else
                {
                    // The off branch mirrors the on branch case for case, with Off bitmaps and the
                    // same width rules. An LED therefore keeps the same width when it toggles
                    // between on and off under one protocol.
                    if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    {
                        switch (PresentationModel.LedColor)
                        {
                            case LedColorEnum.Green:
                                {
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            this.pbLed.Image = Properties.Resources.U6127_GreenLedOff;

                                            if (tmp_led != null && tmp_led.LedType == LedTypeEnum.Ready)
                                                this.pbLed.Width = 16;
                                        });
                                }

                                break;

                            case LedColorEnum.Blue:
                                {
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            this.pbLed.Image = Properties.Resources.U6127_BlueLedOff;
                                            this.pbLed.Width = 16;
                                        });
                                }

                                break;

                            case LedColorEnum.Yellow:
                                {
                                    this.pbLed.Invoke(
                                        () =>
                                        {
                                            this.pbLed.Image = Properties.Resources.U6127_YellowLedOff;

                                            if (tmp_led != null)
                                            {
                                                if (tmp_led.LedType == LedTypeEnum.TagPresent ||
                                                    tmp_led.LedType == LedTypeEnum.User)
                                                {
                                                    this.pbLed.Image = Properties.Resources.U6127_YellowLedOffW;
                                                    // Widths are only ever raised to 16 in this handler,
                                                    // never lowered. A LED that was widened once stays
                                                    // 16 wide even after switching to a bitmap meant for
                                                    // 8.
                                                    this.pbLed.Width = 16;
                                                }
                                                else
                                                    this.pbLed.Image = Properties.Resources.U6127_YellowLedOff;
                                            }
                                            else
                                                this.pbLed.Image = Properties.Resources.U6127_YellowLedOff;
                                        });
                                }

                                break;

                            default:
                                // Same fallback as in the on state, tagged 'color2' so the trace
                                // shows the LED was being switched off.
                                Program.TraceMessDateTime(Diag.TraceEventType.Warning, "LedView", "OnPropertyChanged", "", "Invalid led color2!");
                                break;
                        }
                    }
                    else
                    {
                        switch (PresentationModel.LedColor)
                        {
                            case LedColorEnum.Green:
                                {
                                    // The standard off bitmaps are assigned without any width
                                    // change, as in the on branch.
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.GreenLedOff; });
                                }

                                break;

                            case LedColorEnum.Blue:
                                {
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.BlueLedOff; });
                                }

                                break;

                            case LedColorEnum.Yellow:
                                {
                                    this.pbLed.Invoke(() => { this.pbLed.Image = Properties.Resources.YellowLedOff; });
                                }

                                break;

                            default:
                                Program.TraceMessDateTime(Diag.TraceEventType.Warning, "LedView", "OnPropertyChanged", "", "Invalid led color2!");
                                break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(Diag.TraceEventType.Warning, "LedView", "OnPropertyChanged", "", ex.Message);
            }
        }

        private void pbLed_Click(object sender, EventArgs e)
        {
        }

        private void LedView_Load(object sender, EventArgs e)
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
            // components is released only on an explicit Dispose (disposing true). base.Dispose
            // then releases the control together with its child picture box.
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
            this.pbLed = new System.Windows.Forms.PictureBox();

            ((System.ComponentModel.ISupportInitialize)(this.pbLed)).BeginInit();
            this.SuspendLayout();

            // 
            // pbLed
            // 
            this.pbLed.ImeMode = ImeMode.NoControl;
            this.pbLed.Location = new System.Drawing.Point(0, 0);
            this.pbLed.Name = "pbLed";
            this.pbLed.Size = new System.Drawing.Size(8, 8);
            this.pbLed.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbLed.TabIndex = 29;
            this.pbLed.TabStop = false;
            this.pbLed.Click += new System.EventHandler(this.pbLed_Click);

            // 
            // LedView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pbLed);

            this.Margin = new Padding(0);
            this.Name = "LedView";
            this.Size = new System.Drawing.Size(8, 8);
            this.Load += new System.EventHandler(this.LedView_Load);

            ((System.ComponentModel.ISupportInitialize)(this.pbLed)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
