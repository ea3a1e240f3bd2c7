using System;
using Elnovex.BISCockpit.ViewModel;
using System.Windows;
using System.Linq;
using System.Diagnostics;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.View.MainWindow.Resources;
using Be.Windows.Forms;
using System.Threading;


namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// Two editable hex buffers for IO-Link input and output data, each limited to
    /// IOL_BUFFER_MAX_SIZE bytes.
    /// </summary>
    public class UC02_IOL_RW_ViewModel : ViewModelBase
    {

        #region Properties

        #region Command strings

        private string _mESS_FirstStart_IOL = "";
        public string MESS_FirstStart_IOL
        {
            get { return _mESS_FirstStart_IOL; }
            set
            {
                if (value == _mESS_FirstStart_IOL)
                    return;
                _mESS_FirstStart_IOL = value;
                OnPropertyChanged("MESS_FirstStart_IOL");
            }
        }

        #endregion // Command strings

        #region RAW Data Read & Write

        /// <summary>
        /// Upper bound for both buffers; larger sizes are clamped to it.
        /// </summary>
        private const int IOL_BUFFER_MAX_SIZE = 64;
        private const int IOL_BUFFER_DEF_SIZE = 40;

        #region IN Size Helper

        private int _iOL_IN_Size_i = IOL_BUFFER_DEF_SIZE;
        public int IOL_IN_Size_i
        {
            get { return _iOL_IN_Size_i; }
            set
            {
                if (_iOL_IN_Size_i == value)
                {
                    return;
                }
                else
                {
                    try
                    {
                        // The raw value is stored before the checks, so a zero or negative size
                        // stays as is while a too-large size is clamped below.
                        _iOL_IN_Size_i = value;

                        if (_iOL_IN_Size_i <= 0)
                        {
                            // A size of zero or less empties the buffer and returns without
                            // subscribing LengthChanged on the new provider.
                            IOL_IN_dba = new DynamicByteProvider(new byte[0] { }); //Clear
                            return;
                        }

                        if (_iOL_IN_Size_i > IOL_BUFFER_MAX_SIZE)
                        {
                            _iOL_IN_Size_i = IOL_BUFFER_MAX_SIZE;
                        }

                        // Save existing bytes 'til possible
                        byte[] tmpbytes = IOL_IN_dba.Bytes.ToArray();
                        int tmpbytesoldlength = tmpbytes.Length;
                        // Resize array to new requested length
                        Array.Resize(ref tmpbytes, _iOL_IN_Size_i);

                        // update control according to new length data..
                        // Reinitialize with new dynamic
                        DynamicByteProvider tmpDynBytePro = new DynamicByteProvider(tmpbytes);
                        IOL_IN_dba = tmpDynBytePro;
                        // Subscribe to changes
                        IOL_IN_dba.LengthChanged += byteProvider_LengthChanged_IN;
                    }
                    // Catch exceptions of threads
                    catch (System.Exception ex)
                    {
                        // The class name traced here differs from the actual class name; search
                        // traces by this string.
                        TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UC_IOLink_RW_ViewModel", "IOL_IN_Size_i", "", ex.Message);
                    }
                }
            }
        }

        #endregion

        #region OUT Size Helper

        private int _iOL_OUT_Size_i = IOL_BUFFER_DEF_SIZE;
        public int IOL_OUT_Size_i
        {
            get { return _iOL_OUT_Size_i; }
            set
            {
                if (_iOL_OUT_Size_i == value)
                {
                    return;
                }
                else
                {
                    try
                    {
                        _iOL_OUT_Size_i = value;

                        if (_iOL_OUT_Size_i <= 0)
                        {
                            // A size of zero or less empties the buffer and returns without
                            // subscribing LengthChanged on the new provider.
                            IOL_OUT_dba = new DynamicByteProvider(new byte[0] { }); //Clear
                            return;
                        }

                        if (_iOL_OUT_Size_i > IOL_BUFFER_MAX_SIZE)
                        {
                            _iOL_OUT_Size_i = IOL_BUFFER_MAX_SIZE;
                        }

                        // Save existing bytes 'til possible
                        byte[] tmpbytes = IOL_OUT_dba.Bytes.ToArray();
                        int tmpbytesoldlength = tmpbytes.Length;
                        // Resize array to new requested length
                        Array.Resize(ref tmpbytes, _iOL_OUT_Size_i);

                        // update control according to new length data..
                        // Reinitialize with new dynamic
                        DynamicByteProvider tmpDynBytePro = new DynamicByteProvider(tmpbytes);
                        IOL_OUT_dba = tmpDynBytePro;
                        // Subscribe to changes
                        IOL_OUT_dba.LengthChanged += byteProvider_LengthChanged_OUT;
                    }
                    // Catch exceptions of threads
                    catch (System.Exception ex)
                    {
                        TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UC_IOLink_RW_ViewModel", "IOL_OUT_Size_i", "", ex.Message);
                    }
                }
            }
        }

        #endregion

        #region IN

        /// <summary>
        /// Guards only the field swap; the providers themselves are used unlocked.
        /// </summary>
        private object lock_IOL_IN_dba = new object();

        /// <summary>
        /// Forty bytes, matching the initial IOL_IN_Size_i.
        /// </summary>
        private Be.Windows.Forms.DynamicByteProvider _iOL_IN_dba = new Be.Windows.Forms.DynamicByteProvider(new byte[IOL_BUFFER_DEF_SIZE]);
        public Be.Windows.Forms.DynamicByteProvider IOL_IN_dba
        {
            get
            {
                lock (lock_IOL_IN_dba)
                {
                    return _iOL_IN_dba;
                }
            }
            set
            {
                lock (lock_IOL_IN_dba)
                {
                    // Null becomes an empty provider, so the getter never returns null.
                    if (value != null)
                    {
                        _iOL_IN_dba = value;
                    }
                    else
                    {
                        _iOL_IN_dba = new Be.Windows.Forms.DynamicByteProvider(new byte[0]);
                    }
                }

                // Call the refresh
                HexBox_IN_Refreshed(this, null);
            }
        }

        public event EventHandler<RefreshHexBoxEventArgs> HexBox_IN_Refreshed;

        /// <summary>
        /// Set the bytes of the Hachex in the UserControl manually through the ViewModel
        /// </summary>
        /// <param name="loadedbytes"></param>
        public void SetDynamicBytes_IN(byte[] loadedbytes)
        {
            // Reinitialize dynamic
            if (IOL_IN_dba == null)
            {
                byte[] input = new byte[0];
                // Not reached in practice, since the setter never stores null.
                IOL_IN_dba = new Be.Windows.Forms.DynamicByteProvider(input);
            }
            else
            {
                // Delete all data
                IOL_IN_dba.DeleteBytes(0, IOL_IN_dba.Length);
            }

            // Set loadedbytes to IOL_IN_dba
            IOL_IN_dba.InsertBytes(0, loadedbytes);
            // Apply the changes
            IOL_IN_dba.ApplyChanges();

            // Refresh manually
            HexBox_IN_Refreshed(this, null);
        }

        /// <summary>
        /// Getting the direct manual set in the hex boxes to the ViewModel
        /// </summary>
        /// <param name="tmp_dba"></param>
        public void RefreshHex_IN(Be.Windows.Forms.DynamicByteProvider tmp_dba)
        {

            // Catch exceptions of threads
            try
            {
                //byte data
                byte[] tmp_ba = new byte[IOL_IN_Size_i];

                // Copies the edited bytes into an array of exactly IOL_IN_Size_i, truncating extra
                // bytes or zero-padding missing ones; for example, 42 edited bytes with size 40
                // keep the first 40.
                byte[] tmp_dba_ba = new byte[0];
                if (tmp_dba != null && tmp_dba.Length > 0)
                {
                    tmp_dba_ba = tmp_dba.Bytes.ToArray();
                }
                for (uint i = 0; i < tmp_ba.Length; i++)
                {
                    if (i < tmp_dba_ba.Length)
                    {
                        tmp_ba[i] = tmp_dba_ba[i];
                    }
                }

                SetDynamicBytes_IN(tmp_ba);
            }
            catch (Exception Ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UC_IOLink_RW_ViewModel", "RefreshHex_IN", "", Ex.Message);
            }

        }

        private void byteProvider_LengthChanged_IN(object sender, EventArgs e)
        {
            Be.Windows.Forms.DynamicByteProvider tmp_dba = sender as Be.Windows.Forms.DynamicByteProvider;
            // Normalizes only when the user changes the length away from the configured size, so
            // the rewrite to that size does not trigger it again.
            if (tmp_dba != null && tmp_dba.Length > 0 && (int)(tmp_dba.Length) != IOL_IN_Size_i)
            {
                RefreshHex_IN(tmp_dba);
            }
        }

        #endregion // IN

        #region OUT

        private object lock_IOL_OUT_dba = new object();

        /// <summary>
        /// Forty bytes, matching the initial IOL_OUT_Size_i.
        /// </summary>
        private Be.Windows.Forms.DynamicByteProvider _iOL_OUT_dba = new Be.Windows.Forms.DynamicByteProvider(new byte[IOL_BUFFER_DEF_SIZE]);
        public Be.Windows.Forms.DynamicByteProvider IOL_OUT_dba
        {
            get
            {
                lock (lock_IOL_OUT_dba)
                {
                    return _iOL_OUT_dba;
                }
            }
            set
            {
                lock (lock_IOL_OUT_dba)
                {
                    // Null becomes an empty provider, so the getter never returns null.
                    if (value != null)
                    {
                        _iOL_OUT_dba = value;
                    }
                    else
                    {
                        _iOL_OUT_dba = new Be.Windows.Forms.DynamicByteProvider(new byte[0]);
                    }
                }

                // Call the refresh
                HexBox_OUT_Refreshed(this, null);
            }
        }

        public event EventHandler<RefreshHexBoxEventArgs> HexBox_OUT_Refreshed;
        /// <summary>
        /// Set the bytes of the Hachex in the UserControl manually through the ViewModel
        /// </summary>
        /// <param name="loadedbytes"></param>
        public void SetDynamicBytes_OUT(byte[] loadedbytes)
        {
            // Reinitialize dynamic
            if (IOL_OUT_dba == null)
            {
                byte[] input = new byte[0];
                IOL_OUT_dba = new Be.Windows.Forms.DynamicByteProvider(input);
            }
            else
            {
                // Delete all data
                IOL_OUT_dba.DeleteBytes(0, IOL_OUT_dba.Length);
            }

            // Set loadedbytes to IOL_OUT_dba
            IOL_OUT_dba.InsertBytes(0, loadedbytes);
            // Apply the changes
            IOL_OUT_dba.ApplyChanges();

            // Refresh manually
            HexBox_OUT_Refreshed(this, null);
        }

        /// <summary>
        /// Getting the direct manual set in the hex boxes to the ViewModel
        /// </summary>
        /// <param name="tmp_dba"></param>
        public void RefreshHex_OUT(Be.Windows.Forms.DynamicByteProvider tmp_dba)
        {

            // Catch exceptions of threads
            try
            {
                //byte data
                byte[] tmp_ba = new byte[IOL_OUT_Size_i];

                // Forces the edited data to exactly IOL_OUT_Size_i bytes, truncating or
                // zero-padding as needed.
                byte[] tmp_dba_ba = new byte[0];
                if (tmp_dba != null && tmp_dba.Length > 0)
                {
                    tmp_dba_ba = tmp_dba.Bytes.ToArray();
                }
                for (uint i = 0; i < tmp_ba.Length; i++)
                {
                    if (i < tmp_dba_ba.Length)
                    {
                        tmp_ba[i] = tmp_dba_ba[i];
                    }
                }

                SetDynamicBytes_OUT(tmp_ba);
            }
            catch (Exception Ex)
            {
                TraceMaster.TraceMessDateTime(TraceEventType.Warning, "UC_IOLink_RW_ViewModel", "RefreshHex_OUT", "", Ex.Message);
            }

        }

        private void byteProvider_LengthChanged_OUT(object sender, EventArgs e)
        {
            Be.Windows.Forms.DynamicByteProvider tmp_dba = sender as Be.Windows.Forms.DynamicByteProvider;
            // Only a length that differs from the configured size triggers the rewrite, which
            // prevents recursion.
            if (tmp_dba != null && tmp_dba.Length > 0 && (int)(tmp_dba.Length) != IOL_OUT_Size_i)
            {
                RefreshHex_OUT(tmp_dba);
            }
        }

        #endregion // OUT

        #endregion // RAW Data Read & Write

        #endregion // Properties

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public UC02_IOL_RW_ViewModel()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC_IOLink_RW_ViewModel", "UC_IOLink_RW_ViewModel", "");

            // The constructor does not assign the providers, so the HexBox events, which are still
            // unsubscribed, are not raised here.
            OnLanguageChanged(null, null);

            //Subscribe to the change
            IOL_IN_dba.LengthChanged += byteProvider_LengthChanged_IN;
            IOL_OUT_dba.LengthChanged += byteProvider_LengthChanged_OUT;

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC_IOLink_RW_ViewModel", "UC_IOLink_RW_ViewModel", "");
        }

        #endregion // Constructors

        #region Base Class Overrides

        protected override void OnDispose()
        {
        }

        #endregion // Base Class Overrides

        #region OnLanguageChanged

        /// <summary>
        /// reload the actual user strings
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
        }

        #endregion  // OnLanguageChanged

        #region Helper

        /// <summary>
        /// Read SIO IN data object
        /// </summary>
        public void ReadIoLink()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC_IOLink_RW_ViewModel", "ReadIoLink", "");

            if (App.CommunicatorObj == null)
            {
                return;
            }

            // Checks that every object used below exists before any reconnect or read is started.
            if (App.CommunicatorObj == null ||
                App.ViewModel_MainWindow == null ||
                App.UCViewModel_ParamIoLink == null)
            {
                return;
            }

            // Triggers a reconnect on the communication module (e.g. switch ports)
            if (App.Interface_ViewModel.Current_IsTcpMultiPort)
            {
                // Check if connection open, close it if yes
                if (App.CommunicatorObj.IsConnected)
                {
                    // Disconnect CIU
                    App.Interface_ViewModel.Connect_Disconnect();
                    // Change port to new one
                    App.TCP_ViewModel.Current_Port = 10005;
                    // Sometimes device needs a little bit break time
                    Thread.Sleep(200);
                    // Connect CIU
                    App.Interface_ViewModel.Connect_Disconnect();
                }
            }

            // IOL
            int iol_in_add = 0;
            // The read length comes from the parameter view model, not IOL_IN_Size_i, and the new
            // provider is not subscribed to LengthChanged.
            int iol_in_ile = App.UCViewModel_ParamIoLink.InputLength_I;

            // Raises HexBox_IN_Refreshed, so the view shows a zeroed buffer until
            // Set_IOL_IN_Buffer delivers the data.
            IOL_IN_dba = new DynamicByteProvider(new byte[iol_in_ile]);

            // start reading the IO-Link IN buffer
            App.SchedulerObj.Start_Read_IOLink_IN_Buffer(iol_in_add, iol_in_ile);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC_IOLink_RW_ViewModel", "ReadIoLink", "");
        }

        /// <summary>
        /// Write SIO OUT data object
        /// </summary>
        public void WriteIoLink()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC_IOLink_RW_ViewModel", "WriteIoLink", "");

            // Check if all needed objects are available
            if (App.CommunicatorObj == null ||
                App.ViewModel_MainWindow == null ||
                App.UCViewModel_ParamIoLink == null)
            {
                return;
            }

            // Triggers a reconnect on the communication module (e.g. switch ports)
            if (App.Interface_ViewModel.Current_IsTcpMultiPort)
            {
                // Check if connection open, close it if yes
                if (App.CommunicatorObj.IsConnected)
                {
                    // Disconnect CIU
                    App.Interface_ViewModel.Connect_Disconnect();
                    // Change port to new one
                    App.TCP_ViewModel.Current_Port = 10005;
                    // Sometimes device needs a little bit break time
                    Thread.Sleep(200);
                    // Connect CIU
                    App.Interface_ViewModel.Connect_Disconnect();
                }
            }

            // IOL
            int iol_out_add = 0;
            // The length sent is IOL_OUT_Size_i, while the data is whatever the provider currently
            // holds; the two match only after the hex box has been normalized.
            int iol_out_ile = IOL_OUT_Size_i;

            byte[] output_buffer = IOL_OUT_dba.Bytes.ToArray();

            // start writing the IO-Link OUT buffer
            App.SchedulerObj.Start_Write_IOLink_OUT_Buffer(iol_out_add, iol_out_ile, output_buffer);

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC_IOLink_RW_ViewModel", "WriteIoLink", "");
        }

        /// <summary>
        /// Save IOL data from Custom Scheduler into the local IOL IN object
        /// </summary>
        /// <param name="tmp_ba"></param>
        public void Set_IOL_IN_Buffer(byte[] tmp_ba)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, "UC_IOLink_RW_ViewModel", "Set_IOL_IN_Buffer", "");

            // Recast Raw-Data to DynamicBytes used in HexBox
            Be.Windows.Forms.DynamicByteProvider tmp_dba = new Be.Windows.Forms.DynamicByteProvider(tmp_ba);
            // Copies the loaded data to IOL Buffer models
            IOL_IN_dba = tmp_dba;

            //Subscribe to the change
            IOL_IN_dba.LengthChanged += byteProvider_LengthChanged_IN;

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, "UC_IOLink_RW_ViewModel", "Set_IOL_IN_Buffer", "");
        }

        #endregion // Helper
    }
}
