/*
 * Holds the read/write options of the UHF reader for an options view and moves them between the
 * view properties, the stored settings and the connected device, choosing the fields from
 * Program.Curr_ProtocolType. The constructor subscribes three handlers to the settings events. The
 * load handler copies a Parameters object into the properties, the save handler copies the
 * properties back, and the load-default handler fills them from Properties.Settings.Default. Send
 * and Receive override the ParameterSet steps; each wraps one controller call per field in
 * SendParameter or ReceiveParameter with a rising progress percentage, updates UhfManagerSettings
 * in the same delegate, and ends with the matching completed event. The TID length is kept both in
 * bytes and in 16-bit words, and each setter updates the other. Dispose removes the three
 * subscriptions; until then the handlers stay registered.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using SyriLin;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;


namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    /// <summary>
    /// SendParameter, ReceiveParameter, UI_Context and the completed events used below come from
    /// ParameterSet, which also receives the event aggregator.
    /// </summary>
    public class ReadWritePresentationModel : ParameterSet, INotifyPropertyChanged, IDisposable
    {
        #region Construction

        /// <summary>
        /// The order of steps matters. The services must be stored before SetFiltering, which reads
        /// ConfigurationService_obj.UhfVersionInfo. The two Populate calls must build the lists
        /// before the selected values are set. Setting SelectedTidLength to 12 also sets
        /// SelectedTidLength_words to 6 and hides the EPC warning, because the backing field starts
        /// at 0 and the setter therefore does not return early.
        /// </summary>
        public ReadWritePresentationModel(IEventAggregator eventAggregator, IConfigurationService configurationService)
            : base (eventAggregator)
        {
            // Each handler and step in this class is bracketed by Start and Stop trace entries
            // naming the class and the method.
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "ReadWritePresentationModel", "" });

            EventAggregator_obj = eventAggregator;
            ConfigurationService_obj = configurationService;

            // The tokens are kept so that Dispose(true) can unsubscribe exactly these three
            // handlers.
            EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(OnLoadSettings);
            EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(OnSaveSettings);
            EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(OnLoadDefaultSettings);

            PopulateTidLengths();
            PopulateEpcTypes();

            // StartAddress 0 and UserDataLength 1 are the values shown until a load event or
            // Receive replaces them.
            this.StartAddress = 0;
            this.UserDataLength = 1;
            this.SelectedTidLength = 12;
            this.SelectedEpcType = EpcTypeEnum.Epc96;
            // Starts with filtering off; for PROFINET_6028 and EIP_6026 the argument is not
            // applied, as SetFiltering shows.
            this.SetFiltering(false);

            // Only BIS_U_61xx_007 grades fields by login level. Admin gets both groups, expert
            // gets only the expert group, and any other level gets neither, which leaves Send for
            // that protocol writing no field. Every other protocol leaves both flags true.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                if (Program.CurrentLoginLevel == LoginLevelEnum.admin)
                {
                    this.IsEnabled_Admin = true;
                    this.IsEnabled_Expert = true;
                }
                else if (Program.CurrentLoginLevel == LoginLevelEnum.expert)
                {
                    this.IsEnabled_Admin = false;
                    this.IsEnabled_Expert = true;
                }
                else 
                {
                    this.IsEnabled_Admin = false;
                    this.IsEnabled_Expert = false;
                }

            }
            else
            {
                this.IsEnabled_Admin = true;
                this.IsEnabled_Expert = true;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "ReadWritePresentationModel", "" });
        }


        /// <summary>
        /// Runs only if Dispose() was not called, since Dispose suppresses finalization. It passes
        /// false, so the subscriptions are not touched from the finalizer and only the disposed
        /// flag is set.
        /// </summary>
        ~ReadWritePresentationModel()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "~ReadWritePresentationModel", "" });

            Dispose(false);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "~ReadWritePresentationModel", "" });
        }

        #endregion 

        #region Public Properties

        /// <summary>
        /// Gates the expert and admin parameter groups of BIS_U_61xx_007 in Send; both flags are
        /// set in the constructor.
        /// </summary>
        public virtual bool IsEnabled_Expert
        {
            get
            {
                return _isEnabled_Expert;
            }
            set
            {
                _isEnabled_Expert = value;
            }
        }

        public virtual bool IsEnabled_Admin
        {
            get
            {
                return _isEnabled_Admin;
            }
            set
            {
                _isEnabled_Admin = value;
            }
        }

        bool _isEnabled_Expert = true;
        bool _isEnabled_Admin = true;

        /// <summary>
        /// StartAddress and UserDataLength are decimal for the view but pass through
        /// Convert.ToInt32 before reaching the device or the settings, which rounds halves to the
        /// even integer, so 2.5 becomes 2.
        /// </summary>
        public virtual decimal StartAddress { get; set; }
        public virtual decimal UserDataLength { get; set; }
        /// <summary>
        /// TidLengths lists the selectable lengths in bytes and TidLengths_words the same lengths
        /// in words, index for index; PopulateTidLengths builds both.
        /// </summary>
        public virtual List<int> TidLengths { get; set; }
        /// <summary>
        /// Setting this mirrors the value into SelectedTidLength_words, whose setter sets this
        /// property back; the early return on an equal value ends that round trip.
        /// </summary>
        public virtual int SelectedTidLength
        {
            get
            {
                return _selectedTidLength;
            }
            set
            {
                if (_selectedTidLength == value)
                    return;

                _selectedTidLength = value;

                // Integer division drops an odd byte. Setting 7 gives 3 words, the words setter
                // then sets this property to 6, and the second pass stops because 6 / 2 equals the
                // stored 3. Odd byte counts therefore end up rounded down to even.
                SelectedTidLength_words = _selectedTidLength / 2; // 1 Word = 2 Byte!

                // A length of 0 shows the EPC warning and any other length hides it; the field is
                // read after the round trip, so the check sees the rounded value.
                if (_selectedTidLength == 0)
                {
                    IsEpcWarn_Visible = true;
                }
                else
                {
                    IsEpcWarn_Visible = false;
                }
                  
            }
        }

        public virtual List<int> TidLengths_words { get; set; }
        /// <summary>
        /// Word view of the TID length: setting 5 words sets SelectedTidLength to 10 bytes, which
        /// computes 5 words again and stops there.
        /// </summary>
        public virtual int SelectedTidLength_words
        {
            get
            {
                return _selectedTidLength_words;
            }
            set
            {
                if (_selectedTidLength_words == value)
                    return;

                _selectedTidLength_words = value;

                SelectedTidLength = _selectedTidLength_words * 2; // 1 Word = 2 Byte!
            }
        }

        int _selectedTidLength;
        int _selectedTidLength_words;
        public virtual List<EpcTypeEnum> EpcTypes { get; set; }
        /// <summary>
        /// Set only by the SelectedTidLength setter, true while the length is 0.
        /// </summary>
        public virtual bool IsEpcWarn_Visible { get; set; }
        public virtual EpcTypeEnum SelectedEpcType { get; set; }

        /// <summary>
        /// IsFilteringOn and IsFilteringOff form a pair over one field, like two radio buttons.
        /// Each setter acts only on true, so assigning false to either does nothing, and the state
        /// changes only when the other option is set to true.
        /// </summary>
        public virtual bool IsFilteringOn
        {
            get
            {
                return _isFilteringOn;
            }
            set
            {
                if (value == true)
                {
                    _isFilteringOn = true;
                }
            }
        }

        public virtual bool IsFilteringOff
        {
            get
            {
                return !_isFilteringOn;
            }
            set
            {
                if (value == true)
                {
                    _isFilteringOn = false;
                }
            }
        }

        /// <summary>
        /// This single flag is what Send, OnSaveSettings and the device see; the two properties
        /// above only read or set it.
        /// </summary>
        bool _isFilteringOn;

        /// <summary>
        /// The BIS_U_61xx values are plain stores. Send converts them to the integer types the
        /// controller takes, and Receive and the load handlers fill them back.
        /// </summary>
        public virtual decimal DefNumOfReads_BIS_U61xx
        {
            get 
            {
                return _defNumOfReads_BIS_U61xx;
            }
            set
            {
                _defNumOfReads_BIS_U61xx = value;
            }
        }

        public virtual decimal DefNumOfNoReads_BIS_U61xx
        {
            get
            {
                return _defNumOfnoReads_BIS_U61xx;
            }
            set
            {
                _defNumOfnoReads_BIS_U61xx = value;
            }
        }

        public virtual decimal DefWaitTime_BIS_U61xx
        {
            get
            {
                return _defWaitTime_BIS_U61xx;
            }
            set
            {
                _defWaitTime_BIS_U61xx = value;
            }
        }

        public virtual decimal AsyncScanTime_BIS_U61xx
        {
            get
            {
                return _asyncScanTime_BIS_U61xx;
            }
            set
            {
                _asyncScanTime_BIS_U61xx = value;
            }
        }

        public virtual string DefTagDataFormat_BIS_U61xx
        {
            get
            {
                return _defTagDataFormat_BIS_U61xx;
            }
            set
            {
                _defTagDataFormat_BIS_U61xx = value;
            }
        }

        public virtual string DefPrefix_BIS_U61xx
        {
            get
            {
                return _defPrefix_BIS_U61xx;
            }
            set
            {
                _defPrefix_BIS_U61xx = value;
            }
        }

        public virtual string DefSuffix_BIS_U61xx
        {
            get
            {
                return _defSuffix_BIS_U61x;
            }
            set
            {
                _defSuffix_BIS_U61x = value;
            }
        }

        /// <summary>
        /// Values before any settings load: one read, one no-read, zero wait time and a scan time
        /// of 10, which Send divides by 10 before writing.
        /// </summary>
        decimal _defNumOfReads_BIS_U61xx = 1;
        decimal _defNumOfnoReads_BIS_U61xx = 1;
        decimal _defWaitTime_BIS_U61xx;
        decimal _asyncScanTime_BIS_U61xx = 10;
        /// <summary>
        /// The backslashes are doubled, so these strings hold a backslash followed by r or n as
        /// text, not carriage return and line feed characters.
        /// </summary>
        String _defTagDataFormat_BIS_U61xx = "%Ex[0, 12]\\r\\n";
        String _defPrefix_BIS_U61xx = "Begin\\r\\n";
        String _defSuffix_BIS_U61x = "End\\r\\n";
        #endregion

        #region Public Functions

        /// <summary>
        /// Builds both lists from one maximum. UHF_Legacy gives 6, so the bytes are 0, 2, ..., 12
        /// and the words 0 to 6. The other three listed protocols give 31, so the bytes are 0 to 62
        /// and the words 0 to 31. Any other protocol keeps the maximum at 0, and each list holds
        /// the single entry 0.
        /// </summary>
        void PopulateTidLengths()
        {
            Int32 tidLen_MaxBytes = 0;

            TidLengths = new List<int>();
            TidLengths_words = new List<int>();

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                tidLen_MaxBytes = 6;//USBOEM
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                tidLen_MaxBytes = 31;//BIS U6-xxx
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                tidLen_MaxBytes = 31;//BIS U6-xxx
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                tidLen_MaxBytes = 31;//BIS U6-xxx
            }
            
            // The loops include the maximum, so each list has maximum plus one entries, and entry
            // n in one list matches entry n in the other.
            for (int i = 0; i <= tidLen_MaxBytes; i++)
            {
                TidLengths.Add(i*2);
            }

            for (int i = 0; i <= tidLen_MaxBytes; i++)
            {
                TidLengths_words.Add(i);
            }
        }

        /// <summary>
        /// The two EPC formats offered in the view; SelectedEpcType is not checked against this
        /// list.
        /// </summary>
        void PopulateEpcTypes()
        {
            EpcTypes = new List<EpcTypeEnum>
            {
                EpcTypeEnum.Epc96,
                EpcTypeEnum.Epc496
            };
        }

        /// <summary>
        /// Reads the communication interface from the configuration service on every call and keeps
        /// it in CommInterface_IF. For PROFINET_6028 and EIP_6026 the argument is not applied.
        /// Otherwise both halves of the pair are assigned, and since only the one given true acts,
        /// _isFilteringOn ends up equal to the argument.
        /// </summary>
        public void SetFiltering(bool isFilteringOn)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "SetFiltering", "" });

            // This dereferences UhfVersionInfo, so the configuration service must already hold
            // version info whenever the constructor or a load handler calls this.
            CommInterface_IF = ConfigurationService_obj.UhfVersionInfo.CommInterface_IF;

            if (CommInterface_IF == InterfaceEnum.PROFINET_6028)
            {
                IsFilteringOn = false;
            }
            else if (CommInterface_IF == InterfaceEnum.EIP_6026)
            {
                IsFilteringOn = false;
            }
            else
            {
                IsFilteringOn = isFilteringOn;
                IsFilteringOff = !isFilteringOn;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "SetFiltering", "" });
        }

        #endregion

        #region Protected Functions

        /// <summary>
        /// Writes the current view values to the device for the active protocol, one SendParameter
        /// call per field. Each delegate calls the controller first and then stores the same value
        /// in UhfManagerSettings, so a controller call that throws leaves that setting unchanged.
        /// progress grows by stepSize before each call, so the last step reports 100: 5 × 20 for
        /// UHF_Legacy and 2 × 50 for BIS_V_007 and UHF_IOL.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "Send", "" });

            double progress = 0;
            double stepSize = 20;

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                stepSize = 20;

                progress += stepSize;
                // Converted once outside the delegate, so the device and the settings get the same
                // integer; the other legacy steps convert inside their delegates.
                int startAddress = Convert.ToInt32(StartAddress);
                SendParameter(() =>
                {
                    Program.Controller.WriteUserDataStartAddress(startAddress);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataStartAddress = startAddress;
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteUserDataLength(Convert.ToInt32(UserDataLength));
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength = Convert.ToInt32(UserDataLength);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblDataLengthTxt);

                progress += stepSize;
                SendParameter(() =>
                {
                    // The byte count, not SelectedTidLength_words, is passed to WriteTidLength and
                    // stored.
                    Program.Controller.WriteTidLength(SelectedTidLength);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = SelectedTidLength;
                }, Convert.ToInt32(progress), "TID length");

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteEpcFormat(SelectedEpcType);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = SelectedEpcType;
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);

                progress += stepSize;
                SendParameter(() =>
                {
                    // Writes the backing field, which SetFiltering and the radio pair keep
                    // current.
                    Program.Controller.WriteFiltering(_isFilteringOn);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn = _isFilteringOn;
                }, Convert.ToInt32(progress), "Filtering");

            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                stepSize = 50; 

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteTidLength(SelectedTidLength);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = SelectedTidLength;
                }, Convert.ToInt32(progress), "TID length");

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteEpcFormat(SelectedEpcType);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = SelectedEpcType;
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // The step size depends on which groups are written. Expert alone sends four
                // fields, 4 × 25 = 100. With both flags, as the constructor sets for admin, all
                // eight fields are sent, 8 × 12.5 = 100. Convert.ToInt32 rounds halves to even, so
                // that progress reads 12, 25, 38, 50, 62, 75, 88, 100. With neither flag no field
                // is sent and only the completed event follows.
                stepSize = 100;
                // i, s and st are reused across steps and captured by the lambdas as variables,
                // not as values, so each delegate reads whatever the variable holds when it runs;
                // each is assigned just before its SendParameter call.
                int i = 0;
                short s = 0;
                String st = "'";

                if (this.IsEnabled_Expert && !this.IsEnabled_Admin)
                {
                    stepSize = 25;
                }
                else if (this.IsEnabled_Admin)
                {
                    stepSize = 12.5;
                }

                // Expert group, in this order: TID length, number of reads, number of no-reads and
                // wait time.
                if (this.IsEnabled_Expert)
                {
                    progress += stepSize;
                    SendParameter(() =>
                    {
                        Program.Controller.WriteTidLength(SelectedTidLength);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = SelectedTidLength;
                    }, Convert.ToInt32(progress), "TID length");

                    progress += stepSize;
                    i = Convert.ToInt32(DefNumOfReads_BIS_U61xx);
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefNumOfReads(i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefNumOfReads_BIS_U61xx = i;
                    }, Convert.ToInt32(progress), "Default Number of Reads (Loop Cycle In)");

                    progress += stepSize;
                    i = Convert.ToInt32(DefNumOfNoReads_BIS_U61xx);
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefNumOfNoReads(i);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefNumOfNoReads_BIS_U61xx = i;
                    }, Convert.ToInt32(progress), "Default Number of NoReads (Loop Cycle out)");

                    progress += stepSize;
                    // This conversion runs outside the delegate, so a value outside the short
                    // range throws from Send itself, and the remaining steps and the completed
                    // event do not run.
                    s = Convert.ToInt16(DefWaitTime_BIS_U61xx);
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefWaitTime(s);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefWaitTime_BIS_U61xx = s;
                    }, Convert.ToInt32(progress), "Default Wait Time");
                }

                // Admin group, in this order: asynchronous scan time, tag data format, prefix and
                // suffix.
                if (this.IsEnabled_Admin)
                {
                    progress += stepSize;
                    // The device takes the scan time in units of ten, so 10 in the view is written
                    // as 1. Convert.ToInt16 rounds halves to even, so 25 becomes 2. The settings
                    // keep the undivided value, and Receive multiplies by 10 on the way back.
                    s = Convert.ToInt16(AsyncScanTime_BIS_U61xx / 10);
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_AsyncScanLoopTime(s);
                        // The settings get the view value converted again, not s.
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.AsyncScanTime_BIS_U61xx = Convert.ToInt32(AsyncScanTime_BIS_U61xx);
                    }, Convert.ToInt32(progress), "Asynchronous Scan Loop Time");

                    progress += stepSize;
                    st = DefTagDataFormat_BIS_U61xx;
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefaultTagDataFormat(st);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefTagDataFormat_BIS_U61xx = st;
                    }, Convert.ToInt32(progress), "Default Tag data format");

                    progress += stepSize;
                    st = DefPrefix_BIS_U61xx;
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefaultPrefix(st);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefPrefix_BIS_U61xx = st;
                    }, Convert.ToInt32(progress), "Default-Prefix");
                    
                    progress += stepSize;
                    st = DefSuffix_BIS_U61xx;
                    SendParameter(() =>
                    {
                        Program.Controller.SetParam_DefaultSuffix(st);
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefSuffix_BIS_U61xx = st;
                    }, Convert.ToInt32(progress), "Default-Suffix");
                }

            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                stepSize = 50; 

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteTidLength(SelectedTidLength);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = SelectedTidLength;
                }, Convert.ToInt32(progress), "TID length");

                progress += stepSize;
                SendParameter(() =>
                {
                    Program.Controller.WriteEpcFormat(SelectedEpcType);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = SelectedEpcType;
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);
            }
           
            // Raised after whichever branch ran, including when the protocol matches none and
            // nothing was sent; both arguments are null.
            RaiseSendCompleted(null, null);
  

           
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "Send", "" });
        }

        /// <summary>
        /// Reads each field of the active protocol from the device inside ReceiveParameter. The
        /// value goes first into UhfManagerSettings, and only the assignment to the view property
        /// is passed to UI_Context.Send. Unlike Send, the BIS_U_61xx_007 branch reads all nine
        /// fields without looking at the login-level flags.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "Receive", "" });

            double progress = 0;
            double stepSize = 20;

            // Carries the TID length from the controller call into the nested UI delegate; it is
            // declared once and reused by whichever branch runs.
            int v = 0;

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                stepSize = 20;

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        // The read value is stored in the settings, and the view property is then
                        // taken from the settings, so both hold the same number; the int is
                        // widened to decimal for the view.
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataStartAddress = Program.Controller.ReadUserDataStartAddress();
                        UI_Context.Send(state =>
                            {
                                StartAddress = Convert.ToDecimal(ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataStartAddress);
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength = Program.Controller.ReadUserDataLength();
                        UI_Context.Send(state =>
                            {
                                UserDataLength = Convert.ToDecimal(ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.UserDataLength);
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblDataLengthTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        v = Program.Controller.ReadTidLength();
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = v;
                        UI_Context.Send(state =>
                            {
                                // Goes through the byte setter, so an odd value from the device is
                                // rounded down to even and the word selection follows.
                                SelectedTidLength = v;
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.ReadEpcFormat();
                        UI_Context.Send(state =>
                            {
                                SelectedEpcType = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType;
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn = Program.Controller.ReadFiltering();
                        UI_Context.Send(state =>
                            {
                                // SetFiltering is used instead of a plain assignment so that the
                                // radio pair and the interface rule apply to the value read.
                                SetFiltering(ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.IsFilteringOn);
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);
                
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                stepSize = 50;

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    v = Program.Controller.ReadTidLength();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = v;
                    UI_Context.Send(state =>
                    {
                        SelectedTidLength = v;
                    }
                , null);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.ReadEpcFormat();
                    UI_Context.Send(state =>
                    {
                        SelectedEpcType = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType;
                    }
                    , null);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Nine reads share the range, each adding about 11.11, so the rounded progress
                // goes 11, 22, 33, 44, 56, 67, 78, 89, 100.
                stepSize = (100.0 / 9);
                // i, j and st are reused across steps and captured by the lambdas; each is set and
                // read inside the same delegate, so one step's value is not used by the next.
                Int32 i = 0;
                Int16 j = 0;
                String st = "";

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    v = Program.Controller.ReadTidLength();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = v;
                    UI_Context.Send(state =>
                    {
                        SelectedTidLength = v;
                    }
                    , null);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.ReadEpcFormat();
                    UI_Context.Send(state =>
                    {
                        SelectedEpcType = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType;
                    }
                    , null);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    i = Program.Controller.GetParam_DefNumOfReads();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefNumOfReads_BIS_U61xx = i;
                    UI_Context.Send(state =>
                    {
                        DefNumOfReads_BIS_U61xx = i;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default Number of Reads (Loop Cycle In)");

                
                progress += stepSize;
                ReceiveParameter(() =>
                {
                    i = Program.Controller.GetParam_DefNumOfNoReads();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefNumOfNoReads_BIS_U61xx = i;
                    UI_Context.Send(state =>
                    {
                        DefNumOfNoReads_BIS_U61xx = i;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default Number of NoReads (Loop Cycle Out)");

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    j = Program.Controller.GetParam_DefWaitTime();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefWaitTime_BIS_U61xx = j;
                    UI_Context.Send(state =>
                    {
                        DefWaitTime_BIS_U61xx = j;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default Wait Time");

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    // Reverses the division in Send: a device value of 3 becomes 30 in both the
                    // settings and the view.
                    i = (Program.Controller.GetParam_AsyncScanLoopTime() * 10);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.AsyncScanTime_BIS_U61xx = i;
                    UI_Context.Send(state =>
                    {
                        AsyncScanTime_BIS_U61xx = i;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Asynchronous Scan Loop Time");

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    st = Program.Controller.GetParam_DefaultTagDataFormat();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefTagDataFormat_BIS_U61xx = st;
                    UI_Context.Send(state =>
                    {
                        DefTagDataFormat_BIS_U61xx = st;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default Tag data format");

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    st = Program.Controller.GetParam_DefaultPrefix();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefPrefix_BIS_U61xx = st;
                    UI_Context.Send(state =>
                    {
                        DefPrefix_BIS_U61xx = st;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default - Prefix");

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    st = Program.Controller.GetParam_DefaultSuffix();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefSuffix_BIS_U61xx = st;
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.DefSuffix_BIS_U61xx = st;
                    UI_Context.Send(state =>
                    {
                        DefSuffix_BIS_U61xx = st;
                    }
                    , null);
                }, Convert.ToInt32(progress), "Default - Suffix");

            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Integer division, 100 / 2 = 50, so two reads reach 100.
                stepSize = (100 / 2);

                progress += stepSize;
                ReceiveParameter(() =>
                {
                    v = Program.Controller.ReadTidLength();
                    ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength = v;
                    UI_Context.Send(state =>
                    {
                        // Here the view reads back the settings value rather than v; both hold the
                        // same number at this point.
                        SelectedTidLength = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.TidLength;
                    }
                    , null);
                }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblStartAddrTxt);

                progress += stepSize;
                ReceiveParameter(() =>
                    {
                        ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType = Program.Controller.ReadEpcFormat();
                        UI_Context.Send(state =>
                            {
                                SelectedEpcType = ConfigurationService_obj.UhfManagerSettings.Parameters.ReadWriteSettings.EpcType;
                            }
                            , null);
                    }, Convert.ToInt32(progress), Properties.Resources.optTabReadWriteLblEPCFormatTxt);
            }

            // Like Send, this is raised after any branch, including none, with null arguments.
            RaiseReceiveCompleted(null, null);

            

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "Receive", "" });
        }

        #endregion

        #region Private Functions

        /// <summary>
        /// Handler for LoadSettingsEvent that copies every read/write setting from the given
        /// Parameters into the view properties, whatever the protocol. An exception is logged as a
        /// warning, and the assignments after the failing line are skipped, so the properties can
        /// end up partly loaded.
        /// </summary>
        void OnLoadSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "OnLoadSettings", "" });

            try
            {
                UserDataLength = parameters.ReadWriteSettings.UserDataLength;
                StartAddress = parameters.ReadWriteSettings.UserDataStartAddress;
                // Goes through the byte setter, which also fills the word selection and the EPC
                // warning flag.
                SelectedTidLength = parameters.ReadWriteSettings.TidLength;
                SelectedEpcType = parameters.ReadWriteSettings.EpcType;
                // Goes through SetFiltering, which also refreshes CommInterface_IF from the
                // configuration service.
                this.SetFiltering(parameters.ReadWriteSettings.IsFilteringOn);
                DefNumOfReads_BIS_U61xx = parameters.ReadWriteSettings.DefNumOfReads_BIS_U61xx;
                DefNumOfNoReads_BIS_U61xx = parameters.ReadWriteSettings.DefNumOfNoReads_BIS_U61xx;
                DefWaitTime_BIS_U61xx = parameters.ReadWriteSettings.DefWaitTime_BIS_U61xx;
                AsyncScanTime_BIS_U61xx = parameters.ReadWriteSettings.AsyncScanTime_BIS_U61xx;
                DefTagDataFormat_BIS_U61xx = parameters.ReadWriteSettings.DefTagDataFormat_BIS_U61xx;
                DefPrefix_BIS_U61xx = parameters.ReadWriteSettings.DefPrefix_BIS_U61xx;
                DefSuffix_BIS_U61xx = parameters.ReadWriteSettings.DefSuffix_BIS_U61xx;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWritePresentationModel", "OnLoadSettings", "", ex.Message });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "OnLoadSettings", "" });
        }

        /// <summary>
        /// Fills the properties from the application's default settings. For UHF_IOL only the TID
        /// length and the EPC format are reset, from their IOL-specific defaults; every other
        /// protocol resets all fields. An exception is logged as a warning and stops the remaining
        /// assignments.
        /// </summary>
        void OnLoadDefaultSettings(bool doRefresh)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "OnLoadDefaultSettings", "" });

            try
            {
                if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    SelectedTidLength = Properties.Settings.Default.DefaultTidLength_IOL;
                    SelectedEpcType = Properties.Settings.Default.DefaultEpcFormat_IOL;
                }
                else
                {
                    StartAddress = Convert.ToDecimal(Properties.Settings.Default.DefaultUserStartAddress);
                    UserDataLength = Convert.ToDecimal(Properties.Settings.Default.DefaultUserDataLength);
                    SelectedTidLength = Properties.Settings.Default.DefaultTidLength;
                    SelectedEpcType = Properties.Settings.Default.DefaultEpcFormat;
                    SetFiltering(Properties.Settings.Default.DefaultFiltering);
                    DefNumOfReads_BIS_U61xx = Convert.ToDecimal(Properties.Settings.Default.DefNumOfReads_BIS_U61xx);
                    DefNumOfNoReads_BIS_U61xx = Convert.ToDecimal(Properties.Settings.Default.DefNumOfNoReads_BIS_U61xx);
                    DefWaitTime_BIS_U61xx = Convert.ToDecimal(Properties.Settings.Default.DefWaitTime_BIS_U61xx);
                    AsyncScanTime_BIS_U61xx = Convert.ToDecimal(Properties.Settings.Default.AsyncScanTime_BIS_U61xx);
                    DefTagDataFormat_BIS_U61xx = Properties.Settings.Default.DefTagDataFormat_BIS_U61xx;
                    DefPrefix_BIS_U61xx = Properties.Settings.Default.DefPrefix_BIS_U61xx;
                    DefSuffix_BIS_U61xx = Properties.Settings.Default.DefSuffix_BIS_U61xx;
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWritePresentationModel", "OnLoadDefaultSettings", "", ex.Message });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "OnLoadDefaultSettings", "" });
        }

        /// <summary>
        /// Handler for SaveSettingsEvent that writes every view value into the given Parameters for
        /// any protocol. Decimal values go through Convert.ToInt32, so 2.5 is stored as 2. A value
        /// outside the int range throws; the exception is caught and logged, and the later fields
        /// stay unwritten.
        /// </summary>
        void OnSaveSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "OnSaveSettings", "" });

            try
            {
                parameters.ReadWriteSettings.UserDataLength = Convert.ToInt32(UserDataLength);
                parameters.ReadWriteSettings.UserDataStartAddress = Convert.ToInt32(StartAddress);
                parameters.ReadWriteSettings.TidLength = Convert.ToInt32(SelectedTidLength);
                parameters.ReadWriteSettings.EpcType = SelectedEpcType;
                // The backing field is stored directly; the two filtering properties are only
                // views of it.
                parameters.ReadWriteSettings.IsFilteringOn = _isFilteringOn;
                parameters.ReadWriteSettings.DefNumOfReads_BIS_U61xx = Convert.ToInt32(DefNumOfReads_BIS_U61xx);
                parameters.ReadWriteSettings.DefNumOfNoReads_BIS_U61xx = Convert.ToInt32(DefNumOfNoReads_BIS_U61xx);
                parameters.ReadWriteSettings.DefWaitTime_BIS_U61xx = Convert.ToInt32(DefWaitTime_BIS_U61xx);
                parameters.ReadWriteSettings.AsyncScanTime_BIS_U61xx = Convert.ToInt32(AsyncScanTime_BIS_U61xx);
                parameters.ReadWriteSettings.DefTagDataFormat_BIS_U61xx = DefTagDataFormat_BIS_U61xx;
                parameters.ReadWriteSettings.DefPrefix_BIS_U61xx = DefPrefix_BIS_U61xx;
                parameters.ReadWriteSettings.DefSuffix_BIS_U61xx = DefSuffix_BIS_U61xx;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "ReadWritePresentationModel", "OnSaveSettings", "", ex.Message });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "OnSaveSettings", "" });
        }

        #endregion 

        #region IDisposable Implementation

        /// <summary>
        /// Releases the event subscriptions and stops the finalizer from running, so the cleanup is
        /// not attempted a second time.
        /// </summary>
        public void Dispose()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "Dispose", "" });

            Dispose(true);

            //
            //  Указывает сборщику мусора, что ему не нужно вызывать финализатор для этого объекта.
            // 
            System.GC.SuppressFinalize(this);


            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "Dispose", "" });
        }

        /// <summary>
        /// The guard makes every call after the first do nothing. Only the disposing path
        /// unsubscribes, using the tokens saved in the constructor; the finalizer path only sets
        /// the flag.
        /// </summary>
        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "ReadWritePresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });

            if (!IsDisposed_bln)
            {
                if (disposing)
                {
                    EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
                    EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
                    EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
                }

                // Indicate that the instance has been disposed.
                IsDisposed_bln = true;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "ReadWritePresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });
        }

        #endregion

        #region IDisposable Members Fields

        /// <summary>
        /// Kept so that Dispose unsubscribes from the same aggregator the constructor subscribed
        /// to, and so the steps can reach the settings.
        /// </summary>
        readonly IEventAggregator EventAggregator_obj;
        readonly IConfigurationService ConfigurationService_obj;

        /// <summary>
        /// One token per subscription, in the order LoadSettings, SaveSettings,
        /// LoadDefaultSettings.
        /// </summary>
        SubscriptionToken EventToken1_obj;
        SubscriptionToken EventToken2_obj;
        SubscriptionToken EventToken3_obj;

        bool IsDisposed_bln = false;

        #endregion

        #region INotifyPropertyChange Members
        
        public virtual event PropertyChangedEventHandler PropertyChanged;
        
        #endregion

        #region Private members

        /// <summary>
        /// Written by SetFiltering on every call from ConfigurationService_obj.UhfVersionInfo and
        /// read by its interface checks.
        /// </summary>
        public InterfaceEnum CommInterface_IF;

        #endregion
    }
}
