/*
 * Builds the four-byte payload for a lock command from a mask choice and sends it for the main
 * window's current head. Bytes 0 and 1 come from the selected mask index, and bytes 2 and 3 come
 * from the lock flag. The mask index setter also sets the lock flag, so one selection rewrites the
 * whole buffer. SetLock passes that buffer to the scheduler, or does nothing while no communicator
 * exists.
 */
using System;
using System.Windows;

using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.ViewModel.DataManipulation;

namespace Elnovex.BISCockpit.ViewModel
{
    public class UC02_LockC_ViewModel : ViewModelBase
    {
        #region OperationMgr_VM Private Property
        /// <summary>
        /// Command payload shared by both setters and SetLock, laid out as mask code, 0x00, lock
        /// flag, 0x00. The constructor replaces this array with a fresh all-zero one.
        /// </summary>
        byte[] Data_ba = new byte[4];
        #endregion // OperationMgr_VM Private Property

        #region ucspecialcommand_vm Public Property
        private System.ComponentModel.BindingList<String> _available_Masks;
        /// <summary>
        /// Texts for the mask choices. Their order has to match the index cases in
        /// Current_MaskIndex, since the view binds by position.
        /// </summary>
        public System.ComponentModel.BindingList<String> Available_Masks
        {
            get
            {
                return this._available_Masks;
            }
            set
            {
                if (value != _available_Masks)
                {
                    _available_Masks = value;
                    // Log
                    Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "UCSpecialCommandViewModel", "Available_Masks", "");
                    this.OnPropertyChanged("Available_Masks");
                }
            }
        }

        int _current_MaskIndex = 0;
        public int Current_MaskIndex
        {
            get
            {
                return this._current_MaskIndex;
            }
            set
            {
                // Only a real change rewrites the buffer. Selecting the index already held, which
                // is 0 at start, leaves Data_ba as it is.
                if (value != _current_MaskIndex)
                {
                    _current_MaskIndex = value;

                    // Maps the index to a mask code and a lock state. For example, index 2 sets
                    // IsLock_bln true, so Data_ba becomes 02 00 01 00. Index 0, or any index
                    // outside 0..3, gives 00 00 00 00.
                    switch (_current_MaskIndex)
                    {
                        case 0: // unlock
                            IsLock_bln = false;
                            Data_ba[0] = 0x00;
                            Data_ba[1] = 0x00; 
                            break;
                        case 1: // 0 - 3
                            IsLock_bln = true;
                            Data_ba[0] = 0x01;
                            Data_ba[1] = 0x00; 
                            break;
                        case 2: // 0 - 7
                            IsLock_bln = true;
                            Data_ba[0] = 0x02;
                            Data_ba[1] = 0x00; 
                            break;
                        case 3: // 0 - 15
                            IsLock_bln = true;
                            Data_ba[0] = 0x03;
                            Data_ba[1] = 0x00; 
                            break;
                        default:
                            IsLock_bln = false;
                            Data_ba[0] = 0x00;
                            Data_ba[1] = 0x00; 
                            break;
                    }

                    // Log
                    Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "UCSpecialCommandViewModel", "Current_MaskIndex", "", _current_MaskIndex.ToString());
                    this.OnPropertyChanged("Current_MaskIndex");
                }
            }
        }

        bool _isLock_bln = false;
        public bool IsLock_bln
        {
            get
            {
                return this._isLock_bln;
            }
            set
            {

                // There is no equality check, so every assignment rewrites bytes 2 and 3 and
                // raises PropertyChanged, even when the value is unchanged.
                _isLock_bln = value;
                if (_isLock_bln)
                {
                    Data_ba[2] = 0x01; // ON
                    Data_ba[3] = 0x00;
                }
                else
                {
                    Data_ba[2] = 0x00; // OFF
                    Data_ba[3] = 0x00;
                }
                // Log
                Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, "UCSpecialCommandViewModel", "IsLock_bln", "", _isLock_bln.ToString());

                this.OnPropertyChanged("IsLock_bln");
            }
        }
        #endregion // ucspecialcommand_vm Public Property

        /// <summary>
        /// Initializes a new instance of the UC02_LockC_ViewModel class.
        /// </summary>
        public UC02_LockC_ViewModel()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCSpecialCommandViewModel", "UCSpecialCommandViewModel");

            // The four entries match indexes 0 to 3 as handled in Current_MaskIndex.
            Available_Masks = new System.ComponentModel.BindingList<String>()
            {
                "unlock",
                "Byte 0 - 3",
                "Byte 0 - 7",
                "Byte 0 - 15"
            };

            OnLanguageChanged(null, null);

            // The buffer starts as all zeros, which is the unlock payload. This matches the
            // initial index 0 and the lock flag false.
            Data_ba = new byte[4];

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCSpecialCommandViewModel", "UCSpecialCommandViewModel");
        }

        #region Order Higher ViewModels (UI level)
        #endregion

        #region Order Lower ViewModels
        #endregion

        #region ucspecialcommand_vm Private Helpers
        public void SetLock()
        {
            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCSpecialCommandViewModel", "SetLock");

            // Without a communicator, nothing is sent and no error is reported.
            if (App.CommunicatorObj == null)
                return;

            Heads head = App.ViewModel_MainWindow.CurrentHead;
            // Sends the buffer as it stands at the time of the call, so the mask has to be
            // selected before SetLock runs.
            App.SchedulerObj.SetLockStart(head, Data_ba);

            // Log
            Elnovex.BISCockpit.Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCSpecialCommandViewModel", "SetLock");
        }
        #endregion // ucspecialcommand_vm Private Helpers

        #region ucspecialcommand_vm Base Methods
        #endregion // ucspecialcommand_vm Base Methods

        #region IDispose Members
        /// <summary>
        /// Invoked when this object is being removed from the application
        /// and will be subject to garbage collection.
        /// </summary>
        protected override void OnDispose()
        {
            // Cleanup to do before removed from application
        }
        #endregion // IDispose Members

        #region Language Changed

        /// <summary>
        /// Empty. The mask texts are fixed and are not reloaded when the language changes.
        /// </summary>
        public void OnLanguageChanged(Object sender, EventArgs e)
        {
        }
        #endregion

    }
}
