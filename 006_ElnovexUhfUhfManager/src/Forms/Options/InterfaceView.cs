/*
 * Shows the serial-link settings (baud rate, data bits, parity, stop bits and message terminator)
 * as groups of radio buttons and passes the user's choice to an InterfacePresentationModel. OnLoad
 * tags each button with the value it stands for and binds its Checked state one way from the
 * model's matching Is…Selected flag. The change handlers read that tag back and call the model's
 * Set… method. The constructor and OnLoad enable or disable groups from the model's IsUnitRS232
 * flag and CommInterface_IF, and the control disposes the model when it is disposed itself.
 */
#region

using System;
using System.IO.Ports;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;

#endregion

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public partial class InterfaceView : UserControl
    {
        /// <summary>
        /// With a null model the constructor returns before InitializeComponent, so none of the
        /// child controls are created.
        /// </summary>
        public InterfaceView(InterfacePresentationModel presentationModel)
        {
            PresentationModel = presentationModel;
            if (PresentationModel == null)
                return;
            InitializeComponent();

            // On a unit that is not RS232 the baud, data-bit and parity buttons are locked. The
            // terminator buttons are handled in OnLoad by interface type.
            if (!PresentationModel.IsUnitRS232)
            {
                rbBaud4800.Enabled = false;
                rbBaud9600.Enabled = false;
                rbBaud19200.Enabled = false;
                rbBaud38400.Enabled = false;
                rbBaud57600.Enabled = false;
                rbBaud115200.Enabled = false;
                rbDataBits7.Enabled = false;
                rbDataBits8.Enabled = false;
                rbParityNone.Enabled = false;
                rbParityEven.Enabled = false;
                rbParityOdd.Enabled = false;
            }

            //Disable StopBits for now
            rbStopBits1.Enabled = false;
            rbStopBits2.Enabled = false;
        }



        /// <summary>
        /// Set once by the constructor and cleared to null by Dispose2. Every change handler reads
        /// it.
        /// </summary>
        public InterfacePresentationModel PresentationModel { get; private set; }


        /// <summary>
        /// Form OnLoad event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The handlers unbox Tag to int, StopBits, Parity or MessageTerminatorTypeEnum. Each
            // tag must therefore hold its value before any button becomes checked, which replaces
            // the empty-string tags set in the designer.
            rbBaud4800.Tag = 4800;
            rbBaud9600.Tag = 9600;
            rbBaud19200.Tag = 19200;
            rbBaud38400.Tag = 38400;
            rbBaud57600.Tag = 57600;
            rbBaud115200.Tag = 115200;
            rbDataBits7.Tag = 7;
            rbDataBits8.Tag = 8;
            rbStopBits1.Tag = StopBits.One;
            rbStopBits2.Tag = StopBits.Two;
            rbParityNone.Tag = Parity.None;
            rbParityEven.Tag = Parity.Even;
            rbParityOdd.Tag = Parity.Odd;
            rbCRC16.Tag = MessageTerminatorTypeEnum.Crc16;
            rbLFCR.Tag = MessageTerminatorTypeEnum.LFCR;


            // DataSourceUpdateMode.Never makes each binding run only from model to button. User
            // changes reach the model only through the Set… calls in the change handlers.
            DataBinding.AddBinding(rbBaud4800, () => rbBaud4800.Checked, PresentationModel,
                () => PresentationModel.IsBaudRate4800Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbBaud9600, () => rbBaud9600.Checked, PresentationModel,
                                                 () => PresentationModel.IsBaudRate9600Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbBaud19200, () => rbBaud19200.Checked, PresentationModel,
                                  () => PresentationModel.IsBaudRate19200Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbBaud38400, () => rbBaud38400.Checked, PresentationModel,
                                  () => PresentationModel.IsBaudRate38400Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbBaud57600, () => rbBaud57600.Checked, PresentationModel,
                                  () => PresentationModel.IsBaudRate57600Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbBaud115200, () => rbBaud115200.Checked, PresentationModel,
                                  () => PresentationModel.IsBaudRate115200Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbDataBits7, () => rbDataBits7.Checked, PresentationModel,
                                  () => PresentationModel.IsDataBits7Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbDataBits8, () => rbDataBits8.Checked, PresentationModel,
                                  () => PresentationModel.IsDataBits8Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbStopBits1, () => rbStopBits1.Checked, PresentationModel,
                                  () => PresentationModel.IsStopBits1Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbStopBits2, () => rbStopBits2.Checked, PresentationModel,
                                  () => PresentationModel.IsStopBits2Selected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbParityNone, () => rbParityNone.Checked, PresentationModel,
                                  () => PresentationModel.IsParityNoneSelected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbParityEven, () => rbParityEven.Checked, PresentationModel,
                                  () => PresentationModel.IsParityEvenSelected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbParityOdd, () => rbParityOdd.Checked, PresentationModel,
                                  () => PresentationModel.IsParityOddSelected, DataSourceUpdateMode.Never);

            DataBinding.AddBinding(rbLFCR, () => rbLFCR.Checked, PresentationModel,
                                  () => PresentationModel.IsMessageTerminatorTypeLFCRSelected, DataSourceUpdateMode.Never);


            DataBinding.AddBinding(rbCRC16, () => rbCRC16.Checked, PresentationModel,
                                  () => PresentationModel.IsMessageTerminatorTypeCrc16Selected, DataSourceUpdateMode.Never);

            // USB doesn't need to determine protocol
            if(PresentationModel.CommInterface_IF == InterfaceEnum.PROFINET_6028)
            {
                // PROFINET_6028 and EIP_6026 both lock the terminator choice. Any other interface
                // reaches the else branch.
                rbCRC16.Enabled = false;
                rbLFCR.Enabled = false;
            }
            else if (PresentationModel.CommInterface_IF == InterfaceEnum.EIP_6026)
            {
                rbCRC16.Enabled = false;
                rbLFCR.Enabled = false;
            }
            else
            {
                rbCRC16.Enabled = true;
                rbCRC16.Enabled = true;
            }
           


        }

        /// <summary>
        /// CheckedChanged fires for the button losing the check as well as the one gaining it. The
        /// Checked test lets only the new one through. For example, moving from 9600 to 19200 calls
        /// SetBaudRate(19200) once and does nothing for 9600.
        /// </summary>
        private void OnBaudRateChanged(object sender, EventArgs e)
        {
            var cntrl = sender as RadioButton;
            if (cntrl.Checked)
            {
                var baudRate = (int)cntrl.Tag;
                PresentationModel.SetBaudRate(baudRate);
            }
        }

        /// <summary>
        /// Follows the same pattern as the baud handler. The tag is 7 or 8 and is passed as an int
        /// to SetDataBits.
        /// </summary>
        private void OnDataBitsChanged(object sender, EventArgs e)
        {
            var cntrl = sender as RadioButton;
            if (cntrl.Checked)
            {
                var dataBits = (int)cntrl.Tag;
                PresentationModel.SetDataBits(dataBits);
            }
        }

        /// <summary>
        /// Both stop-bit buttons are disabled in the constructor. This handler can still run when a
        /// binding checks one of them.
        /// </summary>
        private void OnStopBitsChanged(object sender, EventArgs e)
        {
            var cntrl = sender as RadioButton;
            if (cntrl.Checked)
            {
                var stopBits = (StopBits)cntrl.Tag;
                PresentationModel.SetStopBits(stopBits);
            }
        }

        /// <summary>
        /// The tag unboxes to a System.IO.Ports.Parity value (None, Even or Odd).
        /// </summary>
        private void OnParityChanged(object sender, EventArgs e)
        {
            var cntrl = sender as RadioButton;
            if (cntrl.Checked)
            {
                var parity = (Parity)cntrl.Tag;
                PresentationModel.SetParity(parity);
            }
        }

        /// <summary>
        /// The designer wires this handler to Click rather than CheckedChanged, so it runs when a
        /// terminator button is clicked. The Checked test still guards the cast and the call.
        /// </summary>
        private void OnMessageTerminatorTypeChanged(object sender, EventArgs e)
        {
            var cntrl = sender as RadioButton;
            if (cntrl.Checked)
            {
                var messageTerminatorType = (MessageTerminatorTypeEnum)cntrl.Tag;
                PresentationModel.SetMessageTerminatorType(messageTerminatorType);
            }
        }

        /// <summary>
        /// Called from the designer's Dispose. Setting the model to null makes a second dispose
        /// skip the call to PresentationModel.Dispose.
        /// </summary>
        private void Dispose2(bool disposing)
        {
            if (!disposing || PresentationModel == null)
                return;
            PresentationModel.Dispose();
            PresentationModel = null;
        }
    }
}
