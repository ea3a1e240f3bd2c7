/*
 * Holds an IO-Link parameter set as bindable properties, most of which raise OnPropertyChanged so
 * a bound view stays in step. Most numeric settings exist twice: an integer index used when a
 * parameter set is loaded or read back, and either one boolean flag per choice or a text string
 * that the view edits. The setters on each side write the other side's backing field. Cycle-time
 * base and multiplier both feed Change_CycleTime_Calced_TXT, which renders the resulting cycle
 * time as text. SetCurrentIoLinkParameters pushes a SharedParamIoLinkParams into the properties
 * and GetCurrentIoLinkParameters builds one from them, while SetIoLinkParameter and
 * GetIoLinkParameter hand the work to App.SchedulerObj. Caption strings are loaded from resource
 * classes at construction and reloaded on each RequestLanguageChange until OnDispose unsubscribes.
 */
using System;

namespace Elnovex.BISCockpit.ViewModel
{
    using Resources = Elnovex.BISCockpit.View.MainWindow.Resources;

    /// <summary>
    /// Implements a ViewModel Class with getter and setter for the IoLinkParameter User Control
    /// </summary>
    public class UCParamIoLinkViewModel : WorkspaceViewModel
    {
        #region Properties
        #region Variables
            /// <summary>
            /// Index of the chosen cycle-time base. Values 0, 1 and 2 select the base and offset
            /// pairs in Change_CycleTime_Calced_TXT. It starts at 0 to agree with _isBase0_bool
            /// starting true.
            /// </summary>
            private int _cycleTimeBase_I = 0; 
            /// <summary>
            /// The flag for base 0 starts true, so the flags and _cycleTimeBase_I agree before any
            /// parameter set is loaded.
            /// </summary>
            private bool _isBase0_bool = true;
            private bool _isBase1_bool = false;
            private bool _isBase2_bool = false;
            /// <summary>
            /// Cycle-time multiplier, which both of its setters keep at most 63. A value of 0 makes
            /// the calculated text read "Auto".
            /// </summary>
            private int _multiplicator_I = 0; 
            /// <summary>
            /// Text form of the multiplier as typed or shown. It starts as "0" to mirror
            /// _multiplicator_I.
            /// </summary>
            private string _multiplicator_TXT = "0";
            /// <summary>
            /// Rendered cycle time. It stays empty until Change_CycleTime_Calced_TXT first runs,
            /// which the constructor triggers by setting the multiplier to 1.
            /// </summary>
            private string _cycleTime_Calced_TXT = string.Empty;

            /// <summary>
            /// Offset added to multiplier times base. Because it is a field, it keeps whatever the
            /// last recognised base set, so a base index outside 0 to 2 reuses the previous offset.
            /// </summary>
            private double offset = 0;

            /// <summary>
            /// Index for the port 2 function; the code maps 0, 1 and 3 to the three flags below.
            /// The flags all start false even though the index starts at 0, and stay so until
            /// Port2_I is assigned.
            /// </summary>
            private int _port2_I = 0; 
            private bool _ioPort2_SIO_NO = false;
            private bool _ioPort2_SIO_NC = false;
            private bool _ioPort2_SIO_OUT = false;

            /// <summary>
            /// Index for the port 4 function. Values 1, 3, 4, 5 and 6 each have their own flag, and
            /// every other value selects IOPort4_IOL_NO. As with port 2, all flags start false.
            /// </summary>
            private int _port4_I = 0; 
            private bool _ioPort4_IOL_NO = false;
            private bool _ioPort4_IOL_NC = false;
            private bool _ioPort4_IOL_OUT = false;
            private bool _ioPort4_IOL = false;
            private bool _ioPort4_IOL_SIO_NO = false;
            private bool _ioPort4_IOL_SIO_NC = false;

            /// <summary>
            /// Safe-state value, clamped to at most 2 by SafeState_I and SafeState_TXT. Its text
            /// twin starts empty rather than "0".
            /// </summary>
            private int _safeState_I = 0;
            private string _safeState_TXT = string.Empty;
            
            /// <summary>
            /// Validation mode index: 0 off, 1 compatible, 2 identical, following the flag that
            /// ValidType_I sets. It starts at 0 with the off flag true and all three ID boxes
            /// disabled, which is the same state case 0 of ValidType_I produces.
            /// </summary>
            private int _validType_I = 0;
            private bool _isValidationOff_bool = true;
            private bool _isValidationCompatibel_bool = false;
            private bool _isValidationIdentical_bool = false;
            private bool _boxVendorID_Enabled = false;
            private bool _boxDeviceID_Enabled = false;
            private bool _boxSerialnumber_Enabled = false;
            /// <summary>
            /// Vendor ID, device ID and serial number are held as raw strings; none of their
            /// setters parses or checks them.
            /// </summary>
            private string _vendorID_TXT = string.Empty;
            private string _deviceID_TXT = string.Empty;
            private string _serNum_TXT = string.Empty;

            /// <summary>
            /// Parameter-server mode index, with one flag for each of the values 0, 1 and 2. The
            /// flags start false until ParamServer_I is assigned.
            /// </summary>
            private int _paramServer_I = 0;
            private bool _parameterServerDisabled_bool = false;
            private bool _parameterServerClear_bool = false;
            private bool _parameterServerEnabled_bool = false;

            /// <summary>
            /// Upload and download indexes are two-state: only 1 maps to a true flag, and a flag
            /// change writes back 1 or 0.
            /// </summary>
            private int _paramUpload_I = 0; 
            private bool _parameterServerUpload_bool = false;

            private int _paramDownload_I = 0; 
            private bool _parameterServerDownload_bool = false;

            /// <summary>
            /// Process-data lengths, clamped to at most 32 by their setters; their text twins start
            /// empty.
            /// </summary>
            private int _outputLength_I = 0;
            private string _outputLength_TXT = string.Empty;

            private int _inputLength_I = 0;
            private string _inputLength_TXT = string.Empty;

            /// <summary>
            /// Caption and label strings for the view. All of them are null until OnLanguageChanged
            /// fills them.
            /// </summary>
            private string _buttonGetParam_Content;
            private string _buttonSetParam_Content;

            private string _groupBoxCycleTime_Header;
            private string _isBase0_Content;
            private string _isBase1_Content;
            private string _isBase2_Content;
            private string _labelBase_Content;
            private string _labelMulitplier_Content;
            private string _labelCycleTimeCalced_Content;

            private string _groupBoxProcessData_Header;
            private string _labelProcessDataInputLength_Content;
            private string _labelProcessDataOutputLength_Content;

            private string _groupBoxIOPort2Func_Header;
            private string _labelIOPort2Func_Content;
            private string ioPort2Func_NoInput_Content;
            private string _ioPort2Func_NcInput_Content;
            private string _ioPort2Func_Output_Content;

            private string _groupBoxIOPort4Func_Header;
            private string _labelIOPort4Func_Content;
            private string _ioPort4Func_IOL_NC_Content;
            private string _ioPort4Func_IOL_NO_Content;
            private string _ioPort4Func_IOL_OUT_Content;
            private string _ioPort4Func_IOL_Content;
            private string _ioPort4Func_IOL_SIO_NO_Content;
            private string _ioPort4Func_IOL_SIO_NC_Content;
            
            private string _groupBoxParameterServer_Header;
            private string _parameterServerDisabled_Content;
            private string _parameterServerClear_Content;
            private string _parameterServerEnabled_Content;
            private string _parameterServerParameterUpload_Content;
            private string _parameterServerParameterDownload_Content;

            private string _groupBoxValidation_Header;
            private string _validationOff_Content;
            private string _validationCompatible_Content;
            private string _validationIdentical_Content;
            private string _labelVendorID_Content;
            private string _labelDeviceID_Content;
            private string _labelSerialNumber_Content;

            private string _groupBoxSafeState_Header;
        #endregion

        #region Setter/Getter
        /// <summary>
        /// Integer side of the cycle-time base: the value is stored first, then the matching flag
        /// is set, then the text is recomputed. The recompute runs even when the flag was already
        /// true and its setter returned early. No notification is raised for this property itself;
        /// the view learns of the change through the flag and the calculated text. Values outside 0
        /// to 2 set no flag but are still stored and used by the calculation.
        /// </summary>
        public int CycleTimeBase_I
        {
            get { return _cycleTimeBase_I; }
            set
            {
                _cycleTimeBase_I = value;
                switch (_cycleTimeBase_I)
                {
                    case 0:
                        IsBase0_bool = true;
                        break;
                    case 1:
                        IsBase1_bool = true;
                        break;
                    case 2:
                        IsBase2_bool = true;
                        break;
                }
                Change_CycleTime_Calced_TXT();
            }
        }
        /// <summary>
        /// Flag for base 0. Only a change to true rewrites the base index and recomputes; a change
        /// to false just notifies, so the index keeps whatever another flag or CycleTimeBase_I set.
        /// The early return on an unchanged value means no second notification is raised when
        /// CycleTimeBase_I selects an already set flag.
        /// </summary>
        public bool IsBase0_bool
        {
            get { return _isBase0_bool; }
            set
            {
                if (_isBase0_bool == value)
                    return;
                _isBase0_bool = value;
                if (_isBase0_bool)
                {
                    _cycleTimeBase_I = 0;
                    Change_CycleTime_Calced_TXT();
                }
                OnPropertyChanged("IsBase0_bool");
            }

        }
        /// <summary>
        /// Same pattern as IsBase0_bool for base 1. Turning it on writes index 1 and recomputes:
        /// with multiplier 10 the text becomes 10 × 0.4 + 6.4 = 10.4 ms.
        /// </summary>
        public bool IsBase1_bool
        {
            get { return _isBase1_bool; }
            set
            {
                if (_isBase1_bool == value)
                    return;
                _isBase1_bool = value;
                if (_isBase1_bool)
                {
                    _cycleTimeBase_I = 1;
                    Change_CycleTime_Calced_TXT();
                }
                OnPropertyChanged("IsBase1_bool");
            }
        }
        /// <summary>
        /// Same pattern for base 2. Turning it on writes index 2, so multiplier 10 gives 10 × 1.6 +
        /// 32.0 = 48.0 ms.
        /// </summary>
        public bool IsBase2_bool
        {
            get { return _isBase2_bool; }
            set
            {
                if (_isBase2_bool == value)
                    return;
                _isBase2_bool = value;
                if (_isBase2_bool)
                {
                    _cycleTimeBase_I = 2;
                    Change_CycleTime_Calced_TXT();
                }
                OnPropertyChanged("IsBase2_bool");
            }
        }

        /// <summary>
        /// Integer side of the multiplier. The equality test runs before clamping, so passing 70
        /// while the field is 63 stores 70 and clamps it back to 63; Multiplicator_TXT then sees an
        /// unchanged "63" and returns without notifying. Values below 0 are not clamped.
        /// Notification reaches the view only through Multiplicator_TXT, and the recompute
        /// afterwards keeps the text current even when that setter returned early.
        /// </summary>
        public int Multiplicator_I
        {
            get { return _multiplicator_I; }
            set
            {
                if (_multiplicator_I == value)
                    return;
                _multiplicator_I = value;
                if (_multiplicator_I > 63) _multiplicator_I = 63;
                Multiplicator_TXT = _multiplicator_I.ToString();
                Change_CycleTime_Calced_TXT();
            }
        }
        /// <summary>
        /// Text side of the multiplier, taking what the user types, with int.TryParse deciding.
        /// Parsable input, including negative numbers, is clamped to 63 ("100" becomes "63") and
        /// written to both fields before recomputing. Unparsable input such as "abc" leaves both
        /// fields as they were, and the notification is raised in either case. Parsable text is
        /// kept as typed, so "007" stays "007" while the integer is 7.
        /// </summary>
        public string Multiplicator_TXT
        {
            get { return _multiplicator_TXT; }
            set
            {
                if (value == _multiplicator_TXT)
                    return;
                int uint_value = 0;
                string tmp_str = value;
                bool worked = int.TryParse(tmp_str, out uint_value);
                if (worked)
                {
                    if (uint_value > 63)
                    {
                        uint_value = 63;
                        tmp_str = "63";
                    }
                    _multiplicator_TXT = tmp_str;
                    _multiplicator_I = uint_value;
                    Change_CycleTime_Calced_TXT();
                }
                OnPropertyChanged("Multiplicator_TXT");
            }
        }
        /// <summary>
        /// The setter notifies without an equality check, so every recompute raises a change even
        /// when the text is identical.
        /// </summary>
        public string CycleTime_Calced_TXT
        {
            get { return _cycleTime_Calced_TXT; }
            set
            {
                _cycleTime_Calced_TXT = value;
                OnPropertyChanged("CycleTime_Calced_TXT");
            }
        }
        /// <summary>
        /// Derives the cycle-time text from the multiplier and base index. A multiplier of 0 gives
        /// "Auto" whatever the base. Otherwise the result is multiplier × base + offset, formatted
        /// to one decimal in the current culture with " ms" appended. With multiplier 63, base 0
        /// gives 6.3 ms, base 1 gives 63 × 0.4 + 6.4 = 31.6 ms, and base 2 gives 63 × 1.6 + 32.0 =
        /// 132.8 ms.
        /// </summary>
        private void Change_CycleTime_Calced_TXT()
        {
            double baseValue = 0;
            if (_multiplicator_I == 0)
            {
                CycleTime_Calced_TXT = "Auto";
            }
            else
            {
                // A base index outside 0 to 2 matches no case, leaving baseValue at 0 and offset
                // at its previous value. The text then shows that old offset alone, for example
                // 6.4 ms after base 1, whatever the multiplier.
                switch (_cycleTimeBase_I)
                {
                    case 0:
                        baseValue = 0.1;
                        offset = 0.0;
                        break;
                    case 1:
                        baseValue = 0.4;
                        offset = 6.4;
                        break;
                    case 2:
                        baseValue = 1.6;
                        offset = 32.0;
                        break;
                }
                // The product is computed in double, so 3 × 0.1 lands just above 0.3; the F1
                // format rounds that to "0.3".
                double tmpCycle = _multiplicator_I * baseValue + offset;
                CycleTime_Calced_TXT = tmpCycle.ToString("F1") + " ms";
            }
        }
        /// <summary>
        /// Integer side of the port 2 function. Values 0, 1 and 3 each turn one flag on. Any other
        /// value, including 2, turns all three off while _port2_I keeps the raw value, so
        /// GetCurrentIoLinkParameters returns it unchanged. This setter raises no notification of
        /// its own.
        /// </summary>
        public int Port2_I
        {
            get { return _port2_I; }
            set
            {
                _port2_I = value;
                switch (_port2_I)
                {
                    case 0: IOPort2_SIO_NO = true;
                        break;
                    case 1: IOPort2_SIO_NC = true;
                        break;
                    case 3: IOPort2_SIO_OUT = true;
                        break;
                    default: IOPort2_SIO_NO = false;
                        IOPort2_SIO_NC = false;
                        IOPort2_SIO_OUT = false;
                        break;
                }
            }
        }
        /// <summary>
        /// Turning this flag on writes index 0; turning it off leaves the index alone. Because of
        /// the equality return, re-selecting the current choice raises nothing.
        /// </summary>
        public bool IOPort2_SIO_NO
        {
            get { return _ioPort2_SIO_NO; }
            set
            {
                if (_ioPort2_SIO_NO == value)
                    return;
                _ioPort2_SIO_NO = value;
                if (_ioPort2_SIO_NO)
                {
                    _port2_I = 0;
                }
                OnPropertyChanged("IOPort2_SIO_NO");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 1 for port 2; turning it off leaves the index
        /// unchanged.
        /// </summary>
        public bool IOPort2_SIO_NC
        {
            get { return _ioPort2_SIO_NC; }
            set
            {
                if (_ioPort2_SIO_NC == value)
                    return;
                _ioPort2_SIO_NC = value;
                if (_ioPort2_SIO_NC)
                {
                    _port2_I = 1;
                }
                OnPropertyChanged("IOPort2_SIO_NC");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 3 for port 2; index 2 has no flag of its own.
        /// </summary>
        public bool IOPort2_SIO_OUT
        {
            get { return _ioPort2_SIO_OUT; }
            set
            {
                if (_ioPort2_SIO_OUT == value)
                    return;
                _ioPort2_SIO_OUT = value;
                if (_ioPort2_SIO_OUT)
                {
                    _port2_I = 3;
                }
                OnPropertyChanged("IOPort2_SIO_OUT");
            }

        }

        /// <summary>
        /// Integer side of the port 4 function. Unlike Port2_I there is no all-off branch: 0, 2 and
        /// any unlisted value go to IOPort4_IOL_NO. The stored index then depends on that flag's
        /// prior state. Setting Port4_I = 2 while IOL_NO is off turns the flag on and rewrites the
        /// index to 0; if IOL_NO is already on, the flag setter returns early and the index stays
        /// 2.
        /// </summary>
        public int Port4_I
        {
            get { return _port4_I; }
            set
            {
                _port4_I = value;
                switch (_port4_I)
                {
                    case 1:
                        IOPort4_IOL_NC = true;
                        break;
                    case 3:
                        IOPort4_IOL_OUT = true;
                        break;
                    case 4:
                        IOPort4_IOL = true;
                        break;
                    case 5:
                        IOPort4_IOL_SIO_NO = true;
                        break;
                    case 6:
                        IOPort4_IOL_SIO_NC = true;
                        break;
                    default:
                        IOPort4_IOL_NO = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Turning this flag on writes index 0 for port 4, the index that also serves as fallback
        /// for unrecognised values.
        /// </summary>
        public bool IOPort4_IOL_NO
        {
            get { return _ioPort4_IOL_NO; }
            set
            {
                if (_ioPort4_IOL_NO == value)
                    return;
                _ioPort4_IOL_NO = value;
                if (_ioPort4_IOL_NO)
                {
                    _port4_I = 0;
                }
                OnPropertyChanged("IOPort4_IOL_NO");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 1 for port 4.
        /// </summary>
        public bool IOPort4_IOL_NC
        {
            get { return _ioPort4_IOL_NC; }
            set
            {
                if (_ioPort4_IOL_NC == value)
                    return;
                _ioPort4_IOL_NC = value;
                if (_ioPort4_IOL_NC)
                {
                    _port4_I = 1;
                }
                OnPropertyChanged("IOPort4_IOL_NC");
            }

        }

        /// <summary>
        /// Turning this flag on writes index 3 for port 4; index 2 has no flag of its own.
        /// </summary>
        public bool IOPort4_IOL_OUT
        {
            get { return _ioPort4_IOL_OUT; }
            set
            {
                if (_ioPort4_IOL_OUT == value)
                    return;
                _ioPort4_IOL_OUT = value;
                if (_ioPort4_IOL_OUT)
                {
                    _port4_I = 3;
                }
                OnPropertyChanged("IOPort4_IOL_OUT");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 4 for port 4.
        /// </summary>
        public bool IOPort4_IOL
        {
            get { return _ioPort4_IOL; }
            set
            {
                if (_ioPort4_IOL == value)
                    return;
                _ioPort4_IOL = value;
                if (_ioPort4_IOL)
                {
                    _port4_I = 4;
                }
                OnPropertyChanged("IOPort4_IOL");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 5 for port 4.
        /// </summary>
        public bool IOPort4_IOL_SIO_NO
        {
            get { return _ioPort4_IOL_SIO_NO; }
            set
            {
                if (_ioPort4_IOL_SIO_NO == value)
                    return;
                _ioPort4_IOL_SIO_NO = value;
                if (_ioPort4_IOL_SIO_NO)
                {
                    _port4_I = 5;
                }
                OnPropertyChanged("IOPort4_IOL_SIO_NO");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 6 for port 4.
        /// </summary>
        public bool IOPort4_IOL_SIO_NC
        {
            get { return _ioPort4_IOL_SIO_NC; }
            set
            {
                if (_ioPort4_IOL_SIO_NC == value)
                    return;
                _ioPort4_IOL_SIO_NC = value;
                if (_ioPort4_IOL_SIO_NC)
                {
                    _port4_I = 6;
                }
                OnPropertyChanged("IOPort4_IOL_SIO_NC");
            }

        }

        /// <summary>
        /// Integer side of the safe state. It is clamped to at most 2 after the equality test and
        /// pushed into SafeState_TXT, which raises the notification; negative values pass through
        /// unchanged.
        /// </summary>
        public int SafeState_I
        {
            get { return _safeState_I; }
            set
            {
                if (_safeState_I == value)
                    return;
                _safeState_I = value;
                if (_safeState_I > 2) _safeState_I = 2;
                SafeState_TXT = _safeState_I.ToString();
            }
        }
        /// <summary>
        /// Text side of the safe state, using the same parse-and-clamp rule as Multiplicator_TXT
        /// but with a limit of 2: "5" becomes "2". Unparsable text leaves both fields unchanged
        /// while still notifying. No other property depends on this value.
        /// </summary>
        public string SafeState_TXT
        {
            get { return _safeState_TXT; }
            set
            {
                if (value == _safeState_TXT)
                    return;
                int uint_value = 0;
                string tmp_str = value;
                bool worked = int.TryParse(tmp_str, out uint_value);
                if (worked)
                {
                    if (uint_value > 2)
                    {
                        uint_value = 2;
                        tmp_str = "2";
                    }
                    _safeState_TXT = tmp_str;
                    _safeState_I = uint_value;
                }
                OnPropertyChanged("SafeState_TXT");
            }
        }
        

        /// <summary>
        /// Integer side of the validation mode, which also decides which ID boxes are editable. Off
        /// disables all three boxes, compatible enables vendor and device IDs, and identical
        /// enables all three. Any other value clears every flag and disables every box while
        /// keeping the raw index. The flag setters call back into this property; the nested call
        /// sets the same flag true again, hits that flag's equality check and returns, which ends
        /// the loop.
        /// </summary>
        public int ValidType_I
        {
            get { return _validType_I; }
            set
            {
                _validType_I = value;
                switch (_validType_I)
                {
                    case 0 :
                        {
                            IsValidationOff_bool = true;
                            BoxVendorID_Enabled = false;
                            BoxDeviceID_Enabled = false;
                            BoxSerialnumber_Enabled = false;
                            break;
                        }
                    case 1:
                        {
                            IsValidationCompatibel_bool = true;
                            BoxVendorID_Enabled = true;
                            BoxDeviceID_Enabled = true;
                            BoxSerialnumber_Enabled = false;
                            break;
                        }
                    case 2:
                        {
                            IsValidationIdentical_bool = true;
                            BoxVendorID_Enabled = true;
                            BoxDeviceID_Enabled = true;
                            BoxSerialnumber_Enabled = true;
                            break;
                        }
                    default:
                        {
                            IsValidationOff_bool = false;
                            IsValidationCompatibel_bool = false;
                            IsValidationIdentical_bool = false;
                            BoxVendorID_Enabled = false;
                            BoxDeviceID_Enabled = false;
                            BoxSerialnumber_Enabled = false;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Turning this flag on goes through ValidType_I rather than the field, so the box states
        /// follow. The flag goes true, ValidType_I = 0 re-enters this setter with true and returns
        /// at the equality test, the three boxes are disabled, and only then is this flag's change
        /// raised.
        /// </summary>
        public bool IsValidationOff_bool
        {
            get { return _isValidationOff_bool; }
            set
            {
                if (_isValidationOff_bool == value)
                    return;
                _isValidationOff_bool = value;
                if (_isValidationOff_bool)
                {
                    ValidType_I = 0; 
                }
                OnPropertyChanged("IsValidationOff_bool");
            }

        }
        /// <summary>
        /// Same round trip for compatible: ValidType_I = 1 enables the vendor and device boxes and
        /// disables the serial-number box.
        /// </summary>
        public bool IsValidationCompatibel_bool
        {
            get { return _isValidationCompatibel_bool; }
            set
            {
                if (_isValidationCompatibel_bool == value)
                    return;
                _isValidationCompatibel_bool = value;
                if (_isValidationCompatibel_bool)
                {
                    ValidType_I = 1; 
                }
                OnPropertyChanged("IsValidationCompatibel_bool");
            }
        }
        /// <summary>
        /// Same round trip for identical: ValidType_I = 2 enables all three boxes.
        /// </summary>
        public bool IsValidationIdentical_bool
        {
            get { return _isValidationIdentical_bool; }
            set
            {
                if (_isValidationIdentical_bool == value)
                    return;
                _isValidationIdentical_bool = value;
                if (_isValidationIdentical_bool)
                {
                    ValidType_I = 2; 
                }
                OnPropertyChanged("IsValidationIdentical_bool");
            }
        }
        /// <summary>
        /// Enable state of the vendor ID box. Like the other two box flags it notifies on every
        /// assignment, with no equality check, and ValidType_I writes all three on each call.
        /// </summary>
        public bool BoxVendorID_Enabled
        {
            get { return _boxVendorID_Enabled; }
            set
            {
                _boxVendorID_Enabled = value;
                OnPropertyChanged("BoxVendorID_Enabled");
            }
        }
        public bool BoxDeviceID_Enabled
        {
            get { return _boxDeviceID_Enabled; }
            set
            {
                _boxDeviceID_Enabled = value;
                OnPropertyChanged("BoxDeviceID_Enabled");
            }
        }
        public bool BoxSerialnumber_Enabled
        {
            get { return _boxSerialnumber_Enabled; }
            set
            {
                _boxSerialnumber_Enabled = value;
                OnPropertyChanged("BoxSerialnumber_Enabled");
            }
        }
        /// <summary>
        /// Vendor ID text, stored and copied into parameter sets as is.
        /// </summary>
        public string VendorID_TXT
        {
            get { return _vendorID_TXT; }
            set
            {
                if (value == _vendorID_TXT)
                    return;
                _vendorID_TXT = value;
                OnPropertyChanged("VendorID_TXT");
            }
        }
        public string DeviceID_TXT
        {
            get { return _deviceID_TXT; }
            set
            {
                if (value == _deviceID_TXT)
                    return;
                _deviceID_TXT = value;
                OnPropertyChanged("DeviceID_TXT");
            }
        }
        /// <summary>
        /// Serial-number text. Only the identical mode enables its box, but the value is stored and
        /// copied into parameter sets in every mode.
        /// </summary>
        public string SerNum_TXT
        {
            get { return _serNum_TXT; }
            set
            {
                if (value == _serNum_TXT)
                    return;
                _serNum_TXT = value;
                OnPropertyChanged("SerNum_TXT");
            }
        }

        /// <summary>
        /// Integer side of the parameter-server mode, mirroring Port2_I. Values 0, 1 and 2 each
        /// turn one flag on, and any other value turns all three off while the raw index is kept.
        /// No notification is raised for the index itself.
        /// </summary>
        public int ParamServer_I
        {
            get { return _paramServer_I; }
            set
            {
                _paramServer_I = value;
                switch (_paramServer_I)
                {
                    case 0:
                        {
                            ParameterServerDisabled_bool = true;
                            break;
                        }
                    case 1:
                        {
                            ParameterServerClear_bool = true;
                            break;
                        }
                    case 2:
                        {
                            ParameterServerEnabled_bool = true;
                            break;
                        }
                    default:
                        {
                            ParameterServerDisabled_bool = false;
                            ParameterServerClear_bool = false;
                            ParameterServerEnabled_bool = false;
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// Turning this flag on writes index 0; turning it off leaves the index as it was.
        /// </summary>
        public bool ParameterServerDisabled_bool
        {
            get { return _parameterServerDisabled_bool; }
            set
            {
                if (_parameterServerDisabled_bool == value)
                    return;
                _parameterServerDisabled_bool = value;
                if (_parameterServerDisabled_bool)
                {
                    _paramServer_I = 0;
                }
                OnPropertyChanged("ParameterServerDisabled_bool");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 1 for the parameter server.
        /// </summary>
        public bool ParameterServerClear_bool
        {
            get { return _parameterServerClear_bool; }
            set
            {
                if (_parameterServerClear_bool == value)
                    return;
                _parameterServerClear_bool = value;
                if (_parameterServerClear_bool)
                {
                    _paramServer_I = 1;
                }
                OnPropertyChanged("ParameterServerClear_bool");
            }

        }
        /// <summary>
        /// Turning this flag on writes index 2 for the parameter server.
        /// </summary>
        public bool ParameterServerEnabled_bool
        {
            get { return _parameterServerEnabled_bool; }
            set
            {
                if (_parameterServerEnabled_bool == value)
                    return;
                _parameterServerEnabled_bool = value;
                if (_parameterServerEnabled_bool)
                {
                    _paramServer_I = 2;
                }
                OnPropertyChanged("ParameterServerEnabled_bool");
            }

        }

        /// <summary>
        /// Integer side of the upload switch, where only 1 counts as on. Any other value sets the
        /// flag false, and the flag setter rewrites the index to 0 only if the flag actually
        /// changed. So ParamUpload_I = 5 while the flag is on leaves 0, but with the flag already
        /// off it keeps 5.
        /// </summary>
        public int ParamUpload_I
        {
            get { return _paramUpload_I; }
            set
            {
                _paramUpload_I = value;
                ParameterServerUpload_bool = _paramUpload_I == 1 ? true : false;
            }
        }
        /// <summary>
        /// Flag side of the upload switch. A change writes 1 or 0 back into the index, so after any
        /// flag change the index is 0 or 1.
        /// </summary>
        public bool ParameterServerUpload_bool
        {
            get { return _parameterServerUpload_bool; }
            set
            {
                if (_parameterServerUpload_bool == value)
                    return;
                _parameterServerUpload_bool = value;
                _paramUpload_I = _parameterServerUpload_bool ? 1 : 0;
                OnPropertyChanged("ParameterServerUpload_bool");
            }
        }



        /// <summary>
        /// Same two-state mapping as ParamUpload_I, for download. 1 turns the flag on; other values
        /// turn it off and are kept only if the flag was already off.
        /// </summary>
        public int ParamDownload_I
        {
            get { return _paramDownload_I; }
            set
            {
                _paramDownload_I = value;
                ParameterServerDownload_bool = _paramDownload_I == 1 ? true : false;
            }
        }
        /// <summary>
        /// Flag side of the download switch; a change writes 1 or 0 back into the index.
        /// </summary>
        public bool ParameterServerDownload_bool
        {
            get { return _parameterServerDownload_bool; }
            set
            {
                if (_parameterServerDownload_bool == value)
                    return;
                _parameterServerDownload_bool = value;
                _paramDownload_I = _parameterServerDownload_bool ? 1 : 0;
                OnPropertyChanged("ParameterServerDownload_bool");
            }
        }


        /// <summary>
        /// Integer side of the output length, clamped to at most 32 after the equality test and
        /// copied into OutputLength_TXT, which notifies. Passing 40 while the field is 32 and the
        /// text already reads "32" ends at 32 with no notification.
        /// </summary>
        public int OutputLength_I
        {
            get { return _outputLength_I; }
            set
            {
                if (_outputLength_I == value)
                    return;
                _outputLength_I = value;
                if (_outputLength_I > 32) _outputLength_I = 32;
                OutputLength_TXT = _outputLength_I.ToString();
            }
        }
        /// <summary>
        /// Text side of the output length, parsed and clamped to 32 in the same way as
        /// Multiplicator_TXT. Unparsable text leaves both fields unchanged but still notifies.
        /// </summary>
        public string OutputLength_TXT
        {
            get { return _outputLength_TXT; }
            set
            {
                if (value == _outputLength_TXT)
                    return;
                int uint_value = 0;
                string tmp_str = value;
                bool worked = int.TryParse(tmp_str, out uint_value);
                if (worked)
                {
                    if (uint_value > 32)
                    {
                        uint_value = 32;
                        tmp_str = "32";
                    }
                    _outputLength_TXT = tmp_str;
                    _outputLength_I = uint_value;
                }
                OnPropertyChanged("OutputLength_TXT");
            }
        }

        /// <summary>
        /// Integer side of the input length, following OutputLength_I with the same limit of 32 and
        /// the same equality test before clamping.
        /// </summary>
        public int InputLength_I
        {
            get { return _inputLength_I; }
            set
            {
                if (_inputLength_I == value)
                    return;
                _inputLength_I = value;
                if (_inputLength_I > 32) _inputLength_I = 32;
                InputLength_TXT = _inputLength_I.ToString();
            }
        }
        /// <summary>
        /// Text side of the input length, with the same parse rule and limit of 32 as
        /// OutputLength_TXT.
        /// </summary>
        public string InputLength_TXT
        {
            get { return _inputLength_TXT; }
            set
            {
                if (value == _inputLength_TXT)
                    return;
                int uint_value = 0;
                string tmp_str = value;
                bool worked = int.TryParse(tmp_str, out uint_value);
                if (worked)
                {
                    if (uint_value > 32)
                    {
                        uint_value = 32;
                        tmp_str = "32";
                    }
                    _inputLength_TXT = tmp_str;
                    _inputLength_I = uint_value;
                }
                OnPropertyChanged("InputLength_TXT");
            }
        }

        /// <summary>
        /// Every caption property from here on follows one pattern. The equality check skips
        /// redundant notifications, and OnLanguageChanged supplies the value, so a language switch
        /// raises one notification per string that actually changed.
        /// </summary>
        public string ButtonGetParam_Content
        {
            get { return _buttonGetParam_Content; }
            set
            {
                if (value == _buttonGetParam_Content)
                    return;
                _buttonGetParam_Content = value;
                OnPropertyChanged("ButtonGetParam_Content");
            }
        }
        public string ButtonSetParam_Content
        {
            get { return _buttonSetParam_Content; }
            set
            {
                if (value == _buttonSetParam_Content)
                    return;
                _buttonSetParam_Content = value;
                OnPropertyChanged("ButtonSetParam_Content");
            }
        }
        public string GroupBoxCycleTime_Header
        {
            get { return _groupBoxCycleTime_Header; }
            set
            {
                if (value == _groupBoxCycleTime_Header)
                    return;
                _groupBoxCycleTime_Header = value;
                OnPropertyChanged("GroupBoxCycleTime_Header");
            }
        }
        public string IsBase0_Content
        {
            get { return _isBase0_Content; }
            set
            {
                if (value == _isBase0_Content)
                    return;
                _isBase0_Content = value;
                OnPropertyChanged("IsBase0_Content");
            }
        }
        public string IsBase1_Content
        {
            get { return _isBase1_Content; }
            set
            {
                if (value == _isBase1_Content)
                    return;
                _isBase1_Content = value;
                OnPropertyChanged("IsBase1_Content");
            }
        }
        public string IsBase2_Content
        {
            get { return _isBase2_Content; }
            set
            {
                if (value == _isBase2_Content)
                    return;
                _isBase2_Content = value;
                OnPropertyChanged("IsBase2_Content");
            }
        }
        public string LabelBase_Content
        {
            get { return _labelBase_Content; }
            set
            {
                if (value == _labelBase_Content)
                    return;
                _labelBase_Content = value;
                OnPropertyChanged("LabelBase_Content");
            }
        }
        public string LabelMulitplier_Content
        {
            get { return _labelMulitplier_Content; }
            set
            {
                if (value == _labelMulitplier_Content)
                    return;
                _labelMulitplier_Content = value;
                OnPropertyChanged("LabelMulitplier_Content");
            }
        }
        public string LabelCycleTimeCalced_Content
        {
            get { return _labelCycleTimeCalced_Content; }
            set
            {
                if (value == _labelCycleTimeCalced_Content)
                    return;
                _labelCycleTimeCalced_Content = value;
                OnPropertyChanged("LabelCycleTimeCalced_Content");
            }
        }
        public string GroupBoxProcessData_Header
        {
            get { return _groupBoxProcessData_Header; }
            set
            {
                if (value == _groupBoxProcessData_Header)
                    return;
                _groupBoxProcessData_Header = value;
                OnPropertyChanged("GroupBoxProcessData_Header");
            }
        }
        public string LabelProcessDataInputLength_Content
        {
            get { return _labelProcessDataInputLength_Content; }
            set
            {
                if (value == _labelProcessDataInputLength_Content)
                    return;
                _labelProcessDataInputLength_Content = value;
                OnPropertyChanged("LabelProcessDataInputLength_Content");
            }
        }
        public string LabelProcessDataOutputLength_Content
        {
            get { return _labelProcessDataOutputLength_Content; }
            set
            {
                if (value == _labelProcessDataOutputLength_Content)
                    return;
                _labelProcessDataOutputLength_Content = value;
                OnPropertyChanged("LabelProcessDataOutputLength_Content");
            }
        }
        public string GroupBoxIOPort2Func_Header
        {
            get { return _groupBoxIOPort2Func_Header; }
            set
            {
                if (value == _groupBoxIOPort2Func_Header)
                    return;
                _groupBoxIOPort2Func_Header = value;
                OnPropertyChanged("GroupBoxIOPort2Func_Header");
            }
        }
        public string LabelIOPort2Func_Content
        {
            get { return _labelIOPort2Func_Content; }
            set
            {
                if (value == _labelIOPort2Func_Content)
                    return;
                _labelIOPort2Func_Content = value;
                OnPropertyChanged("LabelIOPort2Func_Content");
            }
        }
        public string IOPort2Func_NoInput_Content
        {
            get { return ioPort2Func_NoInput_Content; }
            set
            {
                if (value == ioPort2Func_NoInput_Content)
                    return;
                ioPort2Func_NoInput_Content = value;
                OnPropertyChanged("IOPort2Func_NoInput_Content");
            }
        }
        public string IOPort2Func_NcInput_Content
        {
            get { return _ioPort2Func_NcInput_Content; }
            set
            {
                if (value == _ioPort2Func_NcInput_Content)
                    return;
                _ioPort2Func_NcInput_Content = value;
                OnPropertyChanged("IOPort2Func_NcInput_Content");
            }
        }
        public string IOPort2Func_Output_Content
        {
            get { return _ioPort2Func_Output_Content; }
            set
            {
                if (value == _ioPort2Func_Output_Content)
                    return;
                _ioPort2Func_Output_Content = value;
                OnPropertyChanged("IOPort2Func_Output_Content");
            }
        }
        public string GroupBoxIOPort4Func_Header
        {
            get { return _groupBoxIOPort4Func_Header; }
            set
            {
                if (value == _groupBoxIOPort4Func_Header)
                    return;
                _groupBoxIOPort4Func_Header = value;
                OnPropertyChanged("GroupBoxIOPort4Func_Header");
            }
        }
        public string LabelIOPort4Func_Content
        {
            get { return _labelIOPort4Func_Content; }
            set
            {
                if (value == _labelIOPort4Func_Content)
                    return;
                _labelIOPort4Func_Content = value;
                OnPropertyChanged("LabelIOPort4Func_Content");
            }
        }
        public string IOPort4Func_IOL_NC_Content
        {
            get { return _ioPort4Func_IOL_NC_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_NC_Content)
                    return;
                _ioPort4Func_IOL_NC_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_NC_Content");
            }
        }
        public string IOPort4Func_IOL_NO_Content
        {
            get { return _ioPort4Func_IOL_NO_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_NO_Content)
                    return;
                _ioPort4Func_IOL_NO_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_NO_Content");
            }
        }
        public string IOPort4Func_IOL_OUT_Content
        {
            get { return _ioPort4Func_IOL_OUT_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_OUT_Content)
                    return;
                _ioPort4Func_IOL_OUT_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_OUT_Content");
            }
        }
        public string IOPort4Func_IOL_Content
        {
            get { return _ioPort4Func_IOL_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_Content)
                    return;
                _ioPort4Func_IOL_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_Content");
            }
        }
        public string IOPort4Func_IOL_SIO_NO_Content
        {
            get { return _ioPort4Func_IOL_SIO_NO_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_SIO_NO_Content)
                    return;
                _ioPort4Func_IOL_SIO_NO_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_SIO_NO_Content");
            }
        }
        public string IOPort4Func_IOL_SIO_NC_Content
        {
            get { return _ioPort4Func_IOL_SIO_NC_Content; }
            set
            {
                if (value == _ioPort4Func_IOL_SIO_NC_Content)
                    return;
                _ioPort4Func_IOL_SIO_NC_Content = value;
                OnPropertyChanged("IOPort4Func_IOL_SIO_NC_Content");
            }
        }
        public string GroupBoxParameterServer_Header
        {
            get { return _groupBoxParameterServer_Header; }
            set
            {
                if (value == _groupBoxParameterServer_Header)
                    return;
                _groupBoxParameterServer_Header = value;
                OnPropertyChanged("GroupBoxParameterServer_Header");
            }
        }
        public string ParameterServerDisabled_Content
        {
            get { return _parameterServerDisabled_Content; }
            set
            {
                if (value == _parameterServerDisabled_Content)
                    return;
                _parameterServerDisabled_Content = value;
                OnPropertyChanged("ParameterServerDisabled_Content");
            }
        }
        public string ParameterServerClear_Content
        {
            get { return _parameterServerClear_Content; }
            set
            {
                if (value == _parameterServerClear_Content)
                    return;
                _parameterServerClear_Content = value;
                OnPropertyChanged("ParameterServerClear_Content");
            }
        }
        public string ParameterServerEnabled_Content
        {
            get { return _parameterServerEnabled_Content; }
            set
            {
                if (value == _parameterServerEnabled_Content)
                    return;
                _parameterServerEnabled_Content = value;
                OnPropertyChanged("ParameterServerEnabled_Content");
            }
        }
        /// <summary>
        /// This property is backed by _parameterServerParameterUpload_Content, and the download
        /// caption below likewise by the ...ParameterDownload... field; the property and field
        /// names differ.
        /// </summary>
        public string ParameterServerUpload_Content
        {
            get { return _parameterServerParameterUpload_Content; }
            set
            {
                if (value == _parameterServerParameterUpload_Content)
                    return;
                _parameterServerParameterUpload_Content = value;
                OnPropertyChanged("ParameterServerUpload_Content");
            }
        }

        public string ParameterServerDownload_Content
        {
            get { return _parameterServerParameterDownload_Content; }
            set
            {
                if (value == _parameterServerParameterDownload_Content)
                    return;
                _parameterServerParameterDownload_Content = value;
                OnPropertyChanged("ParameterServerDownload_Content");
            }
        }
        public string GroupBoxValidation_Header
        {
            get { return _groupBoxValidation_Header; }
            set
            {
                if (value == _groupBoxValidation_Header)
                    return;
                _groupBoxValidation_Header = value;
                OnPropertyChanged("GroupBoxValidation_Header");
            }
        }
        public string ValidationOff_Content
        {
            get { return _validationOff_Content; }
            set
            {
                if (value == _validationOff_Content)
                    return;
                _validationOff_Content = value;
                OnPropertyChanged("ValidationOff_Content");
            }
        }
        public string ValidationCompatible_Content
        {
            get { return _validationCompatible_Content; }
            set
            {
                if (value == _validationCompatible_Content)
                    return;
                _validationCompatible_Content = value;
                OnPropertyChanged("ValidationCompatible_Content");
            }
        }
        public string ValidationIdentical_Content
        {
            get { return _validationIdentical_Content; }
            set
            {
                if (value == _validationIdentical_Content)
                    return;
                _validationIdentical_Content = value;
                OnPropertyChanged("ValidationIdentical_Content");
            }
        }
        public string LabelVendorID_Content
        {
            get { return _labelVendorID_Content; }
            set
            {
                if (value == _labelVendorID_Content)
                    return;
                _labelVendorID_Content = value;
                OnPropertyChanged("LabelVendorID_Content");
            }
        }
        public string LabelDeviceID_Content
        {
            get { return _labelDeviceID_Content; }
            set
            {
                if (value == _labelDeviceID_Content)
                    return;
                _labelDeviceID_Content = value;
                OnPropertyChanged("LabelDeviceID_Content");
            }
        }
        public string LabelSerialNumber_Content
        {
            get { return _labelSerialNumber_Content; }
            set
            {
                if (value == _labelSerialNumber_Content)
                    return;
                _labelSerialNumber_Content = value;
                OnPropertyChanged("LabelSerialNumber_Content");
            }
        }
        public string GroupBoxSafeState_Header
        {
            get { return _groupBoxSafeState_Header; }
            set
            {
                if (value == _groupBoxSafeState_Header)
                    return;
                _groupBoxSafeState_Header = value;
                OnPropertyChanged("GroupBoxSafeState_Header");
            }
        }



        #endregion
        #endregion

        #region Constructor

        /// <summary>
        /// Builds the view model for the given window, and the order matters. Captions are loaded
        /// first by calling OnLanguageChanged directly with null arguments, which it does not use,
        /// and only then is the handler subscribed for later switches. Setting the multiplier to 1
        /// moves it off its initial 0, which fills the multiplier text and computes the first
        /// cycle-time text: with base 0 that is 1 × 0.1 = 0.1 ms rather than "Auto".
        /// </summary>
        public UCParamIoLinkViewModel(System.Windows.Window _viewObj)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkViewModel", "UCParamIoLinkViewModel", "");
            ViewObj = _viewObj;
            OnLanguageChanged(null, null);
            // The subscription keeps this object reachable from the main window until OnDispose
            // removes it.
            App.View_MainWindow.RequestLanguageChange += new EventHandler(OnLanguageChanged);
            Multiplicator_I = 1;
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkViewModel", "UCParamIoLinkViewModel", "");
        }
        #endregion // Constructor

        #region OnDispose

        /// <summary>
        /// Removes the language handler. A new EventHandler wrapping the same instance method
        /// compares equal to the one added in the constructor, so this removal matches it.
        /// </summary>
        protected override void OnDispose()
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkViewModel", "OnDispose", "");
            App.View_MainWindow.RequestLanguageChange -= new EventHandler(OnLanguageChanged);
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkViewModel", "OnDispose", "");
        }
        #endregion // OnDispose

        #region Command Methodes

        /// <summary>
        /// Reloads every caption from the resource classes for the current language. Labels get a
        /// trailing colon appended here, while headers and option captions are taken as they are.
        /// If a lookup throws, only the message is logged as a warning and nothing propagates,
        /// including during construction. Strings assigned before the failure keep their new values
        /// and the rest keep their old ones.
        /// </summary>
        public void OnLanguageChanged(object sender, EventArgs e)
        {
            try
            {
                // Button captions come from UCParamStrings; all other captions come from
                // UCParamIoLinkStrings.
                ButtonGetParam_Content = Resources.UCParamStrings.ButtonGetParam_Content;
                ButtonSetParam_Content = Resources.UCParamStrings.ButtonSetParam_Content;

                GroupBoxCycleTime_Header = Resources.UCParamIoLinkStrings.GroupBoxCycleTime_Header;
                IsBase0_Content = Resources.UCParamIoLinkStrings.IsBase0_Content;
                IsBase1_Content = Resources.UCParamIoLinkStrings.IsBase1_Content;
                IsBase2_Content = Resources.UCParamIoLinkStrings.IsBase2_Content;
                LabelBase_Content = Resources.UCParamIoLinkStrings.LabelBase_Content + ":";
                LabelMulitplier_Content = Resources.UCParamIoLinkStrings.LabelMulitplier_Content + ":";
                LabelCycleTimeCalced_Content = Resources.UCParamIoLinkStrings.LabelCycleTimeCalced_Content + ":";

                GroupBoxProcessData_Header = Resources.UCParamIoLinkStrings.GroupBoxProcessData_Header;
                LabelProcessDataInputLength_Content = Resources.UCParamIoLinkStrings.LabelProcessDataInputLength_Content + ":";
                LabelProcessDataOutputLength_Content = Resources.UCParamIoLinkStrings.LabelProcessDataOutputLength_Content + ":";

                GroupBoxIOPort2Func_Header = Resources.UCParamIoLinkStrings.GroupBoxIOPort2Func_Header;
                LabelIOPort2Func_Content = Resources.UCParamIoLinkStrings.LabelIOPort2Func_Content + ":";
                IOPort2Func_NoInput_Content = Resources.UCParamIoLinkStrings.IOPort2Func_NoInput_Content;
                IOPort2Func_NcInput_Content = Resources.UCParamIoLinkStrings.IOPort2Func_NcInput_Content;
                IOPort2Func_Output_Content = Resources.UCParamIoLinkStrings.IOPort2Func_Output_Content;

                GroupBoxIOPort4Func_Header = Resources.UCParamIoLinkStrings.GroupBoxIOPort4Func_Header;
                LabelIOPort4Func_Content = Resources.UCParamIoLinkStrings.LabelIOPort4Func_Content + ":";
                IOPort4Func_IOL_NO_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_NO_Content;
                IOPort4Func_IOL_NC_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_NC_Content;
                IOPort4Func_IOL_OUT_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_OUT_Content;
                IOPort4Func_IOL_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_Content;
                IOPort4Func_IOL_SIO_NO_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_SIO_NO_Content;
                IOPort4Func_IOL_SIO_NC_Content = Resources.UCParamIoLinkStrings.IOPort4Func_IOL_SIO_NC_Content;

                GroupBoxParameterServer_Header = Resources.UCParamIoLinkStrings.GroupBoxParameterServer_Header;
                ParameterServerDisabled_Content = Resources.UCParamIoLinkStrings.ParameterServerDisabled_Content;
                ParameterServerClear_Content = Resources.UCParamIoLinkStrings.ParameterServerClear_Content;
                ParameterServerEnabled_Content = Resources.UCParamIoLinkStrings.ParameterServerEnabled_Content;
                ParameterServerUpload_Content = Resources.UCParamIoLinkStrings.ParameterServerUpload_Content;
                ParameterServerDownload_Content = Resources.UCParamIoLinkStrings.ParameterServerDownload_Content;

                GroupBoxValidation_Header = Resources.UCParamIoLinkStrings.GroupBoxValidation_Header;
                ValidationOff_Content = Resources.UCParamIoLinkStrings.ValidationOff_Content;
                ValidationCompatible_Content = Resources.UCParamIoLinkStrings.ValidationCompatible_Content;
                ValidationIdentical_Content = Resources.UCParamIoLinkStrings.ValidationIdentical_Content;
                LabelVendorID_Content = Resources.UCParamIoLinkStrings.LabelVendorID_Content + ":";
                LabelDeviceID_Content = Resources.UCParamIoLinkStrings.LabelDeviceID_Content + ":";
                LabelSerialNumber_Content = Resources.UCParamIoLinkStrings.LabelSerialNumber_Content + ":";

                GroupBoxSafeState_Header = Resources.UCParamIoLinkStrings.GroupBoxSafeState_Header;

            }
            catch (System.Exception exp)
            {
                Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UCParamIoLinkViewModel", "OnLanguageChanged", "", exp.Message);
            }
        }

        /// <summary>
        /// Sends the parameters currently held here. Without a communicator it returns at once,
        /// before the stop trace is written. Otherwise a fresh snapshot from
        /// GetCurrentIoLinkParameters is passed to App.SchedulerObj.SetParamIolinkStart.
        /// </summary>
        public void SetIoLinkParameter()
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkViewModel", "SetIoLinkParameter", "");
            if (App.CommunicatorObj == null) return;
            DataManipulation.SharedParamIoLinkParams params_ = GetCurrentIoLinkParameters();
            App.SchedulerObj.SetParamIolinkStart(params_);
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkViewModel", "SetIoLinkParameter", "");
        }

        /// <summary>
        /// Starts a read of the parameters through App.SchedulerObj, with the same communicator
        /// check and early return as SetIoLinkParameter. Nothing is returned here;
        /// SetCurrentIoLinkParameters is the method that loads a parameter set into these
        /// properties.
        /// </summary>
        public void GetIoLinkParameter()
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkViewModel", "GetIoLinkParameter", "");
            if (App.CommunicatorObj == null) return;
            App.SchedulerObj.GetParamIoLinkStart();
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkViewModel", "GetIoLinkParameter", "");
        }

        /// <summary>
        /// Loads a parameter set through the public setters, so each flag, enabled box and text
        /// twin follows the incoming index and the cycle-time text is recomputed. Values are
        /// clamped on the way in (multiplier 63, safe state 2, lengths 32), so reading the set back
        /// can differ: an input length of 40 comes back as 32. A null newParam throws at its first
        /// member access.
        /// </summary>
        public void SetCurrentIoLinkParameters(DataManipulation.SharedParamIoLinkParams newParam)
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkView", "SetCurrentIoLinkParameters", "");
            // Base is set before multiplier, but each setter recomputes from both fields, so the
            // final cycle-time text is the same in either order.
            CycleTimeBase_I = newParam.CycleTimeBase_I;
            Multiplicator_I = newParam.CycleTime_I;
            Port4_I = newParam.Port4Func_I;
            Port2_I = newParam.Port2Func_I;
            SafeState_I = newParam.SafeState_I;
            ValidType_I = newParam.ValidationType_I;
            ParamServer_I = newParam.ParameterServer_I;
            ParamUpload_I = newParam.ParameterUpload_I;
            ParamDownload_I = newParam.ParameterDownload_I;
            VendorID_TXT = newParam.VendorID_TXT;
            DeviceID_TXT = newParam.DeviceID_TXT;
            InputLength_I = newParam.InputLength_I;
            OutputLength_I = newParam.OutputLength_I;
            // The read/write view model gets the lengths directly from newParam, before
            // InputLength_I and OutputLength_I clamp them. An incoming 40 reaches IOL_IN_Size_i as
            // 40 while InputLength_I holds 32.
            App.IOL_RW_vm_obj.IOL_IN_Size_i  = newParam.InputLength_I;
            App.IOL_RW_vm_obj.IOL_OUT_Size_i = newParam.OutputLength_I;
            SerNum_TXT = newParam.SerialNumber_TXT;
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkView", "SetCurrentIoLinkParameters", "");
            return;

        }
        /// <summary>
        /// Builds a new SharedParamIoLinkParams from the current property values on each call, so
        /// the caller gets its own object. Values are copied as stored, including indexes that no
        /// flag represents, such as Port2_I = 2 or ParamUpload_I = 5.
        /// </summary>
        public DataManipulation.SharedParamIoLinkParams GetCurrentIoLinkParameters()
        {
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamIoLinkView", "GetCurrentIoLinkParameters", "");
            DataManipulation.SharedParamIoLinkParams params_ = new DataManipulation.SharedParamIoLinkParams();
            params_.CycleTimeBase_I = CycleTimeBase_I;
            params_.CycleTime_I = Multiplicator_I;
            params_.Port4Func_I = Port4_I;
            params_.Port2Func_I = Port2_I;
            params_.SafeState_I = SafeState_I;
            params_.ValidationType_I = ValidType_I;
            params_.ParameterServer_I = ParamServer_I;
            params_.ParameterUpload_I = ParamUpload_I;
            params_.ParameterDownload_I = ParamDownload_I;
            params_.VendorID_TXT = VendorID_TXT;
            params_.DeviceID_TXT = DeviceID_TXT;
            params_.OutputLength_I = OutputLength_I;
            params_.InputLength_I = InputLength_I;
            // The serial number is copied whatever the validation mode, even while its box is
            // disabled.
            params_.SerialNumber_TXT = SerNum_TXT;
            Helpers.TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamIoLinkView", "GetCurrentIoLinkParameters", "");
            return params_;
        }
        #endregion
    }
}
