/*
 * Holds the bindable state of one head parameter box: mode check boxes, tag-type flags, three
 * numeric header parameters each kept as a number and as text, enable flags, and localized
 * captions. Every setter stores its value and raises OnPropertyChanged with the property's name.
 * The number and text of each numeric pair set each other, and equality guards end that round
 * trip. Two setters also write enable flags, so the order in which TagPresentStatus_bool and
 * HeadModeTypSrn_bool are set decides GroupAutoRead_Enabled. Captions are filled by the
 * constructor and again on each RequestLanguageChange until OnDispose removes the handler.
 */
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using System;
using System.Windows;
namespace Elnovex.BISCockpit.ViewModel
{
    using MainWindow = Elnovex.BISCockpit.View.MainWindow;

	// Eventklasse zur Behandlung von Version binding und change setzen.
	public class EArgVersionChanged : RoutedEventArgs
    {
        /// <summary>
        /// The three arrays are kept as the references passed to the constructor. The private
        /// setters mean only the constructor fills them.
        /// </summary>
        public BIS.Enumerations.BISSystem[] BIS_V_HeadTypesArray { get; private set; }
        public BIS.Enumerations.BlockSize[] BIS_V_HeadBlockSizeArray { get; private set; }
        public string[] BIS_V_HeadStringArray { get; private set; }

        public EArgVersionChanged(BIS.Enumerations.BISSystem[] _headtypesarray, BIS.Enumerations.BlockSize[] _headblocksizearray, string[] _headstringarray)
        {
            BIS_V_HeadTypesArray = _headtypesarray;
            BIS_V_HeadBlockSizeArray = _headblocksizearray;
            BIS_V_HeadStringArray = _headstringarray;
        }
    }

    // Eventklasse zur Behandlung von Head und HeadSys change.
    public class EArgHeadChanged : RoutedEventArgs
    {
        /// <summary>
        /// Head and HeadSys are set once by the constructor and are read-only for handlers that
        /// receive the event.
        /// </summary>
        public BIS.Enumerations.Heads Head { get; private set; }
        public BIS.Enumerations.BISSystem HeadSys { get; private set; }

        public EArgHeadChanged(BIS.Enumerations.Heads _head, BIS.Enumerations.BISSystem _headsys)
        {
            Head = _head;
            HeadSys = _headsys;
        }
    }

	/// <summary>
	/// View model for one head box. Several instances can exist, and OnLanguageChanged numbers each
	/// one by its place in App.UCViewModel_ParamHeadBox.
	/// </summary>
	public class UCParamHeadBoxModel : WorkspaceViewModel
    {
        #region //-----Member-------------------------------------------------------------        

        #region //-----Settings-------------------------------------------------------------

		/// <summary>
		/// This flag, the other HeadMode flags except HeadModeTypSrn_bool, and CustomCmd_bool have
		/// no equality guard. Each assignment raises a change notification even when the value is
		/// unchanged.
		/// </summary>
		public bool HeadModeCrc16_bool
        {
            get
            {
                return _headModeCrc16_bool;
            }

            set
            {
                _headModeCrc16_bool = value;
                OnPropertyChanged("HeadModeCrc16_bool");
            }
        }
		private bool _headModeCrc16_bool = false;

		public bool HeadModeDynamic_bool
        {
            get
            {
                return _headModeDynamic_bool;
            }

            set
            {
                _headModeDynamic_bool = value;
                OnPropertyChanged("HeadModeDynamic_bool");
            }
        }
		private bool _headModeDynamic_bool = false;

		public bool HeadModeTypSrn_bool
        {
            get
            {
                return _headModeTypSrn_bool;
            }

            set
            {
                // The guard stops the enable flag from being recomputed and notified when the
                // value has not changed.
                if (_headModeTypSrn_bool == value) return;

                _headModeTypSrn_bool = value;
                // Checking TypSrn disables the auto-read group, and unchecking it enables the
                // group again; for example, true gives GroupAutoRead_Enabled false.
                // TagPresentStatus_bool writes the same flag, and whichever setter runs last
                // decides it.
                GroupAutoRead_Enabled = HeadModeTypSrn_bool == false ? true : false;
                OnPropertyChanged("HeadModeTypSrn_bool");
            }
        }
		private bool _headModeTypSrn_bool = false;

		public bool HeadModeSlowDetection_bool
        {
            get
            {
                return _headModeSlowDetection_bool;
            }

            set
            {
                _headModeSlowDetection_bool = value;
                OnPropertyChanged("HeadModeSlowDetection_bool");
            }
        }
		private bool _headModeSlowDetection_bool = false;

		public bool HeadModeReduceTxPower_bool
        {
            get
            {
                return _headModeReduceTxPower_bool;
            }

            set
            {
                _headModeReduceTxPower_bool = value;
                OnPropertyChanged("HeadModeReduceTxPower_bool");
            }
        }
		private bool _headModeReduceTxPower_bool = false;

		public bool HeadModeLedOnOff_bool
        {
            get
            {
                return _headModeLedOnOff_bool;
            }

            set
            {
                _headModeLedOnOff_bool = value;
                OnPropertyChanged("HeadModeLedOnOff_bool");
            }
        }
		private bool _headModeLedOnOff_bool = false;

		public bool CustomCmd_bool
        {
            get
            {
                return _customCmd_bool;
            }

            set
            {
                _customCmd_bool = value;
                OnPropertyChanged("CustomCmd_bool");
            }
        }
		private bool _customCmd_bool = false;

		public bool TagPresentStatus_bool
        {
            get
            {
                return _tagPresentStatus_bool;
            }

            set
            {
                // Only a real change updates the dependent enable flags.
                if (_tagPresentStatus_bool == value) return;

                _tagPresentStatus_bool = value;
                // A tag-present value of true enables both the TypSrn check box and the auto-read
                // group, and false disables both. Example: setting TagPresentStatus_bool to true
                // and then HeadModeTypSrn_bool to true leaves the group disabled. In the reverse
                // order the group ends enabled even though TypSrn is checked.
                ChkBoxTypSrn_Enabled = GroupAutoRead_Enabled = (_tagPresentStatus_bool == true ? true : false);
                OnPropertyChanged("TagPresentStatus_bool");
            }
        }
		private bool _tagPresentStatus_bool = false;

		public bool ChkBoxTypSrn_Enabled
		{
			get
			{
				return _chkBoxTypSrn_Enabled;
			}

			set
			{
				_chkBoxTypSrn_Enabled = value;
				OnPropertyChanged("ChkBoxTypSrn_Enabled");
			}
		}
		/// <summary>
		/// Both enable flags start false. The TypSrn box and the auto-read group stay disabled
		/// until one of the two setters above changes them.
		/// </summary>
		private bool _chkBoxTypSrn_Enabled = false;

        public bool GroupAutoRead_Enabled
        {
            get
            {
                return _groupAutoRead_Enabled;
            }

            set
            {
                _groupAutoRead_Enabled = value;
                OnPropertyChanged("GroupAutoRead_Enabled");
            }
        }
        private bool _groupAutoRead_Enabled = false;

        #endregion //<-----Settings-------------------------------------------------------------

        #region //-----TagType Settings-------------------------------------------------------------
		
		/// <summary>
		/// All tag types start selected. The setters do not clear the other flags, so this class
		/// keeps no one-of-many rule among them.
		/// </summary>
		public bool IsSelectedTagType_AllTTypes_bool
        {
            get
            {
                return _isSelectedTagType_AllTTypes_bool;
            }

            set
            {
                _isSelectedTagType_AllTTypes_bool = value;
                OnPropertyChanged("IsSelectedTagType_AllTTypes_bool");
            }
        }
		private bool _isSelectedTagType_AllTTypes_bool = true;

		public bool IsSelectedTagType_Mifare_bool
        {
            get
            {
                return _isSelectedTagType_Mifare_bool;
            }

            set
            {
                _isSelectedTagType_Mifare_bool = value;
                OnPropertyChanged("IsSelectedTagType_Mifare_bool");
            }
        }
		private bool _isSelectedTagType_Mifare_bool = false;

		public bool IsSelectedTagType_ISO15653_bool
        {
            get
            {
                return _isSelectedTagType_ISO15653_bool;
            }

            set
            {
                _isSelectedTagType_ISO15653_bool = value;
                OnPropertyChanged("IsSelectedTagType_ISO15653_bool");
            }
        }
		private bool _isSelectedTagType_ISO15653_bool = false;

		public bool IsSelectedTagType_EM4x02_bool
        {
            get
            {
                return _isSelectedTagType_EM4x02_bool;
            }

            set
            {
                _isSelectedTagType_EM4x02_bool = value;
                OnPropertyChanged("IsSelectedTagType_EM4x02_bool");
            }
        }
		private bool _isSelectedTagType_EM4x02_bool = false;

		public bool IsSelectedTagType_HITAG1_bool
        {
            get
            {
                return _isSelectedTagType_HITAG1_bool;
            }

            set
            {
                _isSelectedTagType_HITAG1_bool = value;
                OnPropertyChanged("IsSelectedTagType_HITAG1_bool");
            }
        }
		private bool _isSelectedTagType_HITAG1_bool = false;

		public bool IsSelectedTagType_HITAGS_bool
        {
            get
            {
                return _isSelectedTagType_HITAGS_bool;
            }

            set
            {
                _isSelectedTagType_HITAGS_bool = value;
                OnPropertyChanged("IsSelectedTagType_HITAGS_bool");
            }
        }
		private bool _isSelectedTagType_HITAGS_bool = false;

		public bool IsSelectedTagType_BISC32_bool
        {
            get
            {
                return _isSelectedTagType_BISC32_bool;
            }

            set
            {
                _isSelectedTagType_BISC32_bool = value;
                OnPropertyChanged("IsSelectedTagType_BISC32_bool");
            }
        }
		private bool _isSelectedTagType_BISC32_bool = false;

		public bool IsSelectedTagType_BISC64_bool
        {
            get
            {
                return _isSelectedTagType_BISC64_bool;
            }

            set
            {
                _isSelectedTagType_BISC64_bool = value;
                OnPropertyChanged("IsSelectedTagType_BISC64_bool");
            }
        }
		private bool _isSelectedTagType_BISC64_bool = false;

        #endregion //<-----TagType Settings-------------------------------------------------------------

        #region //-----Header Parameter-------------------------------------------------------------

        /// <summary>
        /// Setting the number writes its decimal text through CompCount_Txt, which parses it and
        /// sets this property again; the equality guard ends the loop. The number is not clamped
        /// here, but the round trip clamps it. Example: setting 300 stores 300 and passes "300" to
        /// the text setter, which clamps to "255" and sets this property back to 255. Both values
        /// end at 255, and CompCount_I is notified twice.
        /// </summary>
        public uint CompCount_I
        {
            get
            {
                return _compCount_I;
            }

            set
            {
                // Without this guard the text setter's call back into this property would never
                // stop.
                if (value == _compCount_I) return;

                _compCount_I = value;
                CompCount_Txt = _compCount_I.ToString("D");
                OnPropertyChanged("CompCount_I");
            }
        }
        private uint _compCount_I = 2;
                
        public string CompCount_Txt
        {
            get
            {
                return _compCount_Txt;
            }

            set
            {
                // Equal text returns at once, which ends the round trip started by CompCount_I.
                if (value == _compCount_Txt) return;

                string compCount_Txt_temp = value;
                uint compCount_Txt_toUint = 0;
                // UInt32.TryParse rejects empty, negative, non-numeric and out-of-range text. In
                // that case neither field changes, but the notification below is still raised with
                // the stored text unchanged.
                if (UInt32.TryParse(compCount_Txt_temp, out compCount_Txt_toUint) == true)
                {
                    // Values above 255 are clamped and the text is replaced; for example, "300"
                    // becomes "255" and the number 255.
                    if (compCount_Txt_toUint > 255)
                    {
                        compCount_Txt_toUint = 255;
                        compCount_Txt_temp = "255";
                    }
                    // The text is stored before the number is set, so the call back from
                    // CompCount_I finds equal text and returns. Example: typing "007" while the
                    // count is 2 stores "007", then CompCount_I = 7 writes "7" back, so the text
                    // ends as "7". If the count was already 7, CompCount_I returns early and "007"
                    // stays.
                    _compCount_Txt = compCount_Txt_temp;
                    CompCount_I = compCount_Txt_toUint;
                }

                OnPropertyChanged("CompCount_Txt");
            }
        }
        /// <summary>
        /// The text starts as "2" and the number starts at 2, so the two agree from the start.
        /// </summary>
        private string _compCount_Txt = "2";

        /// <summary>
        /// This pair works like the component count, with a ceiling of 999999 and a start of 0; a
        /// start address of 0 is accepted.
        /// </summary>
        public uint ParamStartAddress_I
        {
            get
            {
                return _paramStartAddress_I;
            }

            set
            {
                // This guard ends the number-to-text-to-number round trip, as for CompCount_I.
                if (value == _paramStartAddress_I) return;

                _paramStartAddress_I = value;
                ParamStartAddress_Text = _paramStartAddress_I.ToString("D");
                OnPropertyChanged("ParamStartAddress_I");
            }
        }
        private uint _paramStartAddress_I = 0;

        public string ParamStartAddress_Text
        {
            get
            {
                return _paramStartAddress_Text;
            }

            set
            {
                if (value == _paramStartAddress_Text) return;

                string paramStartAddress_temp = value;
                uint paramStartAddress_toUint = 0;
                // Text such as "5000000000" overflows uint, fails TryParse and is ignored. Only
                // the notification is raised in that case.
                if (UInt32.TryParse(paramStartAddress_temp, out paramStartAddress_toUint) == true)
                {
                    // The clamp turns "1000000" into "999999", and both the text and the number
                    // take that value.
                    if (paramStartAddress_toUint > 999999)
                    {
                        paramStartAddress_toUint = 999999;
                        paramStartAddress_temp = "999999";
                    }
                    // Stores the text before the number, for the same reason as in CompCount_Txt,
                    // so the call back from ParamStartAddress_I meets equal text.
                    _paramStartAddress_Text = paramStartAddress_temp;
                    ParamStartAddress_I = paramStartAddress_toUint;
                }

                OnPropertyChanged("ParamStartAddress_Text");
            }
        }
        private string _paramStartAddress_Text = "0";

        /// <summary>
        /// This pair works like the component count, with a ceiling of 1024 and a start of 8. A
        /// length of 0 passes both setters.
        /// </summary>
        public uint ParamBytelength_I
        {
            get
            {
                return _paramBytelength_I;
            }

            set
            {
                if (value == _paramBytelength_I) return;

                _paramBytelength_I = value;
                ParamBytelength_Text = _paramBytelength_I.ToString("D");
                OnPropertyChanged("ParamBytelength_I");
            }
        }
        private uint _paramBytelength_I = 8;

        public string ParamBytelength_Text
        {
            get
            {
                return _paramBytelength_Text;
            }

            set
            {
                // Equal text returns at once, which ends the round trip from ParamBytelength_I.
                if (value == _paramBytelength_Text) return;

                string paramBytelength_temp = value;
                uint paramBytelength_toUint = 0;
                if (UInt32.TryParse(paramBytelength_temp, out paramBytelength_toUint) == true)
                {
                    // The clamp turns "2048" into "1024", and the number becomes 1024 as well.
                    if (paramBytelength_toUint > 1024)
                    {
                        paramBytelength_toUint = 1024;
                        paramBytelength_temp = "1024";
                    }
                    // Stores the text first so the call back from ParamBytelength_I finds equal
                    // text and returns.
                    _paramBytelength_Text = paramBytelength_temp;
                    ParamBytelength_I = paramBytelength_toUint;
                }

                OnPropertyChanged("ParamBytelength_Text");
            }
        }
        private string _paramBytelength_Text = "8";

        #endregion //<-----Header Parameter-------------------------------------------------------------

        #region //-----Control Visible-------------------------------------------------------------

        /// <summary>
        /// Starts false. The guard raises a notification only on a real change.
        /// </summary>
        private bool _isEnabled_bool = false;
        public bool IsEnabled_bool
        {
            get
            {
                return _isEnabled_bool;
            }

            set
            {
                if (value == _isEnabled_bool)
                    return;

                _isEnabled_bool = value;

                OnPropertyChanged("IsEnabled_bool");
            }
        }

        #region //-----Control Captions-------------------------------------------------------------

        // Variables
        private string _groupHeadX_Header;
        /// <summary>
        /// These caption fields, like _groupHeadX_Header, start null until OnLanguageChanged fills
        /// them.
        /// </summary>
        private string _chkBoxCrc16_Content;
        private string _chkBoxDynamic_Content;
        private string _chkBoxTypSrn_Content;
        private string _chkBoxCustomCmd_Content;
        private string _labelCompCounter_Content;
        private string _groupEngergySaving_Header;
        private string _chkBoxSlowDetection_Content;
        private string _chkBoxReduceTxPower_Content;
        private string _chkBoxLedOnOff_Content;
        private string _groupTag_Header;
        private string _tagType_AllTTypes_Content_Content;
        private string _tagType_Mifare_Content;
        private string _tagType_ISO15653_Content;
        private string _tagType_EM4x02_Content;
        private string _tagType_HITAG1_Content;
        private string _tagType_HITAGS_Content;
        private string _tagType_BISC32_Content;
        private string _tagType_BISC64_Content;
        private string _labelTagtype_Content;
        private string _chkBoxTagPresent_Content;
        private string _groupAutoRead_Header;
        private string _labelStartAddress_Content;
        private string _labelByteLength_Content;
        // Properties
        public string GroupHeadX_Header
        {
            get
            {
                return _groupHeadX_Header;
            }

            set
            {
                // Each caption setter skips an equal string. A language change that keeps a text
                // raises no notification for it.
                if (value == _groupHeadX_Header)
                    return;

                _groupHeadX_Header = value;

                OnPropertyChanged("GroupHeadX_Header");
            }
        }
        public string ChkBoxCrc16_Content
        {
            get
            {
                return _chkBoxCrc16_Content;
            }

            set
            {
                if (value == _chkBoxCrc16_Content)
                    return;

                _chkBoxCrc16_Content = value;

                OnPropertyChanged("ChkBoxCrc16_Content");
            }
        }
        public string ChkBoxDynamic_Content
        {
            get
            {
                return _chkBoxDynamic_Content;
            }

            set
            {
                if (value == _chkBoxDynamic_Content)
                    return;

                _chkBoxDynamic_Content = value;

                OnPropertyChanged("ChkBoxDynamic_Content");
            }
        }
        public string ChkBoxTypSrn_Content
        {
            get
            {
                return _chkBoxTypSrn_Content;
            }

            set
            {
                if (value == _chkBoxTypSrn_Content)
                    return;

                _chkBoxTypSrn_Content = value;

                OnPropertyChanged("ChkBoxTypSrn_Content");
            }
        }
        public string ChkBoxCustomCmd_Content
        {
            get
            {
                return _chkBoxCustomCmd_Content;
            }

            set
            {
                if (value == _chkBoxCustomCmd_Content)
                    return;

                _chkBoxCustomCmd_Content = value;

                OnPropertyChanged("ChkBoxCustomCmd_Content");
            }
        }
        public string LabelCompCounter_Content
        {
            get
            {
                return _labelCompCounter_Content;
            }

            set
            {
                if (value == _labelCompCounter_Content)
                    return;

                _labelCompCounter_Content = value;

                OnPropertyChanged("LabelCompCounter_Content");
            }
        }
        public string GroupEngergySaving_Header
        {
            get
            {
                return _groupEngergySaving_Header;
            }

            set
            {
                if (value == _groupEngergySaving_Header)
                    return;

                _groupEngergySaving_Header = value;

                OnPropertyChanged("GroupEngergySaving_Header");
            }
        }
        public string ChkBoxSlowDetection_Content
        {
            get
            {
                return _chkBoxSlowDetection_Content;
            }

            set
            {
                if (value == _chkBoxSlowDetection_Content)
                    return;

                _chkBoxSlowDetection_Content = value;

                OnPropertyChanged("ChkBoxSlowDetection_Content");
            }
        }
        public string ChkBoxReduceTxPower_Content
        {
            get
            {
                return _chkBoxReduceTxPower_Content;
            }

            set
            {
                if (value == _chkBoxReduceTxPower_Content)
                    return;

                _chkBoxReduceTxPower_Content = value;

                OnPropertyChanged("ChkBoxReduceTxPower_Content");
            }
        }
        public string ChkBoxLedOnOff_Content
        {
            get
            {
                return _chkBoxLedOnOff_Content;
            }

            set
            {
                if (value == _chkBoxLedOnOff_Content)
                    return;

                _chkBoxLedOnOff_Content = value;

                OnPropertyChanged("ChkBoxLedOnOff_Content");
            }
        }
        public string GroupTag_Header
        {
            get
            {
                return _groupTag_Header;
            }

            set
            {
                if (value == _groupTag_Header)
                    return;

                _groupTag_Header = value;

                OnPropertyChanged("GroupTag_Header");
            }
        }
        /// <summary>
        /// Backed by _tagType_AllTTypes_Content_Content. The notification uses the property name,
        /// which bindings rely on, not the field name.
        /// </summary>
        public string TagType_AllTTypes_Content
        {
            get
            {
                return _tagType_AllTTypes_Content_Content;
            }

            set
            {
                if (value == _tagType_AllTTypes_Content_Content)
                    return;

                _tagType_AllTTypes_Content_Content = value;

                OnPropertyChanged("TagType_AllTTypes_Content");
            }
        }
        public string TagType_Mifare_Content
        {
            get
            {
                return _tagType_Mifare_Content;
            }

            set
            {
                if (value == _tagType_Mifare_Content)
                    return;

                _tagType_Mifare_Content = value;

                OnPropertyChanged("TagType_Mifare_Content");
            }
        }
        public string TagType_ISO15653_Content
        {
            get
            {
                return _tagType_ISO15653_Content;
            }

            set
            {
                if (value == _tagType_ISO15653_Content)
                    return;

                _tagType_ISO15653_Content = value;

                OnPropertyChanged("TagType_ISO15653_Content");
            }
        }
        public string TagType_EM4x02_Content
        {
            get
            {
                return _tagType_EM4x02_Content;
            }

            set
            {
                if (value == _tagType_EM4x02_Content)
                    return;

                _tagType_EM4x02_Content = value;

                OnPropertyChanged("TagType_EM4x02_Content");
            }
        }
        public string TagType_HITAG1_Content
        {
            get
            {
                return _tagType_HITAG1_Content;
            }

            set
            {
                if (value == _tagType_HITAG1_Content)
                    return;

                _tagType_HITAG1_Content = value;

                OnPropertyChanged("TagType_HITAG1_Content");
            }
        }
        public string TagType_HITAGS_Content
        {
            get
            {
                return _tagType_HITAGS_Content;
            }

            set
            {
                if (value == _tagType_HITAGS_Content)
                    return;

                _tagType_HITAGS_Content = value;

                OnPropertyChanged("TagType_HITAGS_Content");
            }
        }
        public string TagType_BISC32_Content
        {
            get
            {
                return _tagType_BISC32_Content;
            }

            set
            {
                if (value == _tagType_BISC32_Content)
                    return;

                _tagType_BISC32_Content = value;

                OnPropertyChanged("TagType_BISC32_Content");
            }
        }
        public string TagType_BISC64_Content
        {
            get
            {
                return _tagType_BISC64_Content;
            }

            set
            {
                if (value == _tagType_BISC64_Content)
                    return;

                _tagType_BISC64_Content = value;

                OnPropertyChanged("TagType_BISC64_Content");
            }
        }
        public string LabelTagtype_Content
        {
            get
            {
                return _labelTagtype_Content;
            }

            set
            {
                if (value == _labelTagtype_Content)
                    return;

                _labelTagtype_Content = value;

                OnPropertyChanged("LabelTagtype_Content");
            }
        }
        public string ChkBoxTagPresent_Content
        {
            get
            {
                return _chkBoxTagPresent_Content;
            }

            set
            {
                if (value == _chkBoxTagPresent_Content)
                    return;

                _chkBoxTagPresent_Content = value;

                OnPropertyChanged("ChkBoxTagPresent_Content");
            }
        }
        public string GroupAutoRead_Header
        {
            get
            {
                return _groupAutoRead_Header;
            }

            set
            {
                if (value == _groupAutoRead_Header)
                    return;

                _groupAutoRead_Header = value;

                OnPropertyChanged("GroupAutoRead_Header");
            }
        }
        public string LabelStartAddress_Content
        {
            get
            {
                return _labelStartAddress_Content;
            }

            set
            {
                if (value == _labelStartAddress_Content)
                    return;

                _labelStartAddress_Content = value;

                OnPropertyChanged("LabelStartAddress_Content");
            }
        }
        public string LabelByteLength_Content
        {
            get
            {
                return _labelByteLength_Content;
            }

            set
            {
                if (value == _labelByteLength_Content)
                    return;

                _labelByteLength_Content = value;

                OnPropertyChanged("LabelByteLength_Content");
            }
        }

        #endregion //<-----Control Captions-------------------------------------------------------------

        #endregion //<-----Control Visible-------------------------------------------------------------

        #endregion //<-----Member-------------------------------------------------------------

        #region //-----Constructor/Destructor-------------------------------------------------------------

        /// <summary>
        /// The passed window is stored in ViewObj, a member of WorkspaceViewModel.
        /// </summary>
        public UCParamHeadBoxModel(Window _viewObj)
        {
			ViewObj = _viewObj;

            // Captions are filled at once, before the handler is attached, so the view has texts
            // before any language change is requested. After that, each RequestLanguageChange
            // refills them. App.View_MainWindow must already exist here, since its event is read.
            OnLanguageChanged(null, null);

            // EventHandler
            App.View_MainWindow.RequestLanguageChange += new EventHandler(OnLanguageChanged);
        }

        /// <summary>
        /// Removes the language handler added in the constructor. A new EventHandler for the same
        /// instance and method compares equal, so it removes the earlier one. Without this, the
        /// main window's event would keep calling this instance and holding a reference to it.
        /// </summary>
        protected override void OnDispose()
        {
            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "UCParamHeadBoxModel", "OnDispose", "");

            // Event-Handler
            App.View_MainWindow.RequestLanguageChange -= new EventHandler(OnLanguageChanged);

            TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "UCParamHeadBoxModel", "OnDispose", "");
        }

        #endregion //<-----Constructor/Destructor-------------------------------------------------------------

        #region //-----Methods-------------------------------------------------------------

        /// <summary>
        /// Neither sender nor e is read, which is why the constructor can pass null for both.
        /// </summary>
        public void OnLanguageChanged(Object sender, EventArgs e)
        {
            try
            {
                #region --- Items --------------------------------------------------------------------
                
                // The counter gives this instance's 1-based position in
                // App.UCViewModel_ParamHeadBox; for example, the third entry gets the header text
                // plus " 3". If no entry Equals this instance, the loop ends without setting
                // GroupHeadX_Header, and it keeps its old value.
                int uCParamHeadObj = 1;
                foreach (UCParamHeadBoxModel uCParamHeadObj_ViewModel in App.UCViewModel_ParamHeadBox)
                {
                    if (uCParamHeadObj_ViewModel.Equals(this) == true)
                    {
                        this.GroupHeadX_Header = MainWindow.Resources.UCParamHeadStrings.GroupHeadX_Header + " " + uCParamHeadObj.ToString();
                        break;
                    }
                    else
                    {
                        uCParamHeadObj++;
                    }
                }

                this.ChkBoxCrc16_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxCrc16_Content;
                this.ChkBoxDynamic_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxDynamic_Content;
                this.ChkBoxTypSrn_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxTypSrn_Content;
                this.ChkBoxCustomCmd_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxCustomCmd_Content;
                // Label captions get a colon appended here rather than in the resource string.
                // Check box and group texts are used as they are.
                this.LabelCompCounter_Content = MainWindow.Resources.UCParamHeadStrings.LabelCompCounter_Content+":";
                this.GroupEngergySaving_Header = MainWindow.Resources.UCParamHeadStrings.GroupEngergySaving_Header;
                this.ChkBoxSlowDetection_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxSlowDetection_Content;
                this.ChkBoxReduceTxPower_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxReduceTxPower_Content;
                this.ChkBoxLedOnOff_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxLedOnOff_Content;
                this.GroupTag_Header = MainWindow.Resources.UCParamHeadStrings.GroupTag_Header;
                this.TagType_AllTTypes_Content = MainWindow.Resources.UCParamHeadStrings.TagType_AllTTypes_Content;
                this.TagType_Mifare_Content = MainWindow.Resources.UCParamHeadStrings.TagType_Mifare_Content;
                this.TagType_ISO15653_Content = MainWindow.Resources.UCParamHeadStrings.TagType_ISO15653_Content;
                this.TagType_EM4x02_Content = MainWindow.Resources.UCParamHeadStrings.TagType_EM4x02_Content;
                this.TagType_HITAG1_Content = MainWindow.Resources.UCParamHeadStrings.TagType_HITAG1_Content;
                this.TagType_HITAGS_Content = MainWindow.Resources.UCParamHeadStrings.TagType_HITAGS_Content;
                this.TagType_BISC32_Content = MainWindow.Resources.UCParamHeadStrings.TagType_BISC32_Content;
                this.TagType_BISC64_Content = MainWindow.Resources.UCParamHeadStrings.TagType_BISC64_Content;
                this.ChkBoxTagPresent_Content = MainWindow.Resources.UCParamHeadStrings.ChkBoxTagPresent_Content;
                this.LabelTagtype_Content = MainWindow.Resources.UCParamHeadStrings.LabelTagtype_Content + ":";
                this.GroupAutoRead_Header = MainWindow.Resources.UCParamHeadStrings.GroupAutoRead_Header;
                this.LabelStartAddress_Content = MainWindow.Resources.UCParamHeadStrings.LabelStartAddress_Content + ":";
                this.LabelByteLength_Content = MainWindow.Resources.UCParamHeadStrings.LabelByteLength_Content + ":";

                #endregion <--- Items --------------------------------------------------------------------
            }
            catch (Exception ex)
            {
                // Any exception is traced as a warning and swallowed. Captions assigned before the
                // failure keep their new text, and the rest keep the old one.
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "UCParamHeadBoxModel", "OnLanguageChanged", "", ex.Message);
            }
        }

        #endregion //<-----Methods-------------------------------------------------------------
    }
}
