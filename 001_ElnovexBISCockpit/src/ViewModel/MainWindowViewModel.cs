using System;
using System.IO;
using System.Windows;
using System.Windows.Input;
using System.Xml.Serialization;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.DataAccess;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.View.CommonResources;
using Elnovex.BISCockpit.ViewModel.Interface;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// View model of the main window: status line and connection state, the tag shown for the
    /// selected head, the selected head and block size, the tag ID poll switch and the tag map
    /// repository of the App tab, loaded from and saved to the user's data file.
    /// </summary>
    public class MainWindowViewModel : WorkspaceViewModel
    {
        public readonly BisTagElementRepository BisTagRepository = new BisTagElementRepository();

        public MainWindowViewModel(Window _viewObj)
        {
            ViewObj = _viewObj;
            DeSerializeBistagElementRepository(App.BISCockpit_AppDataPath + "\\" + App.CurrentDataFile, App.DefaultDataFile);
        }

        string _statusMessage = "", _connectState = "", _connectInfo = "";
        public string StatusMessage { get { return _statusMessage; } set { _statusMessage = value; OnPropertyChanged("StatusMessage"); } }
        public string ConnectState { get { return _connectState; } set { _connectState = value; OnPropertyChanged("ConnectState"); } }
        public string ConnectInfo { get { return _connectInfo; } set { _connectInfo = value; OnPropertyChanged("ConnectInfo"); } }
        public bool IsProcErr { get; set; }
        public bool IsBatchProcErr { get; set; }

        Visibility _doPollTagID_Visibility, _block_Size_List_AllHead_Visibility;
        public Visibility DoPollTagID_Visibility { get { return _doPollTagID_Visibility; } set { _doPollTagID_Visibility = value; OnPropertyChanged("DoPollTagID_Visibility"); } }
        public Visibility Block_Size_List_AllHead_Visibility { get { return _block_Size_List_AllHead_Visibility; } set { _block_Size_List_AllHead_Visibility = value; OnPropertyChanged("Block_Size_List_AllHead_Visibility"); } }

        bool _doPollTagID;
        /// <summary>
        /// Switches the scheduler's tag ID poll on and off.
        /// </summary>
        public bool DoPollTagID
        {
            get { return _doPollTagID; }
            set
            {
                _doPollTagID = value;
                App.SchedulerObj.Shared_ReadTagID_Vars.DoWatch = value;
                if (value) App.SchedulerObj.ReadTagIDStart();
                OnPropertyChanged("DoPollTagID");
            }
        }

        /// <summary>The system chosen in the System menu.</summary>
        public BISSystem SystemType { get { return App.Interface_ViewModel.Current_BISSystem; } }
        public BlockSize CurrentBlockSize { get; set; }

        Heads _currentHead = Heads.Head1;
        /// <summary>The head the commands go to; setting it checks that head.</summary>
        public Heads CurrentHead
        {
            get { return _currentHead; }
            set { _currentHead = value; App.UCViewModel_Head_List[CurrentHeadIndex].IsHeadCheked = true; OnPropertyChanged("CurrentHead"); }
        }
        public int CurrentHeadIndex { get { return (int)CurrentHead - (int)Heads.Head1; } }

        public void OnHeadChanged(object sender, EArgHeadChanged e)
        {
            CurrentHead = e.Head;
            foreach (UCHeadViewModel head in App.UCViewModel_Head_List)
                if (head.HeadID != e.Head) head.IsHeadCheked = false;
        }

        /// <summary>System of a BIS V head as index 0..3 (VM, VL, C, U), as the head view models keep it.</summary>
        public int CurrentSysV0_Index { get { return App.UCViewModel_Head_List[0].HeadV_SysIndex; } set { SetHeadSys(0, value); } }
        public int CurrentSysV1_Index { get { return App.UCViewModel_Head_List[1].HeadV_SysIndex; } set { SetHeadSys(1, value); } }
        public int CurrentSysV2_Index { get { return App.UCViewModel_Head_List[2].HeadV_SysIndex; } set { SetHeadSys(2, value); } }
        public int CurrentSysV3_Index { get { return App.UCViewModel_Head_List[3].HeadV_SysIndex; } set { SetHeadSys(3, value); } }

        void SetHeadSys(int head, int index)
        {
            UCHeadViewModel h = App.UCViewModel_Head_List[head];
            if (index == 0) h.Is_Sys_VM_Cheked = true;
            else if (index == 1) h.Is_Sys_VL_Cheked = true;
            else if (index == 2) h.Is_Sys_C_Cheked = true;
            else if (index == 3) h.Is_Sys_U_Cheked = true;
        }

        string _tagType = "", _tagID = "", _tagSubVersion = "", _tagCapacity = "";
        Visibility _tagInfo_Visibility = Visibility.Hidden;
        public string TagType { get { return _tagType; } set { _tagType = value; OnPropertyChanged("TagType"); } }
        public string TagID { get { return _tagID; } set { _tagID = value; OnPropertyChanged("TagID"); } }
        public string TagSubVersion { get { return _tagSubVersion; } set { _tagSubVersion = value; OnPropertyChanged("TagSubVersion"); } }
        public string TagCapacity { get { return _tagCapacity; } set { _tagCapacity = value; OnPropertyChanged("TagCapacity"); } }
        public Visibility TagInfo_Visibility { get { return _tagInfo_Visibility; } set { _tagInfo_Visibility = value; OnPropertyChanged("TagInfo_Visibility"); } }

        /// <summary>
        /// The tag a head reported; shown when it is the selected head.
        /// </summary>
        public void SetTagDisplay(uint headNo, string typecode, string tagID, string subversion, string capacity, Visibility visibility)
        {
            if (headNo != CurrentHeadIndex) return;
            TagType = typecode;
            TagID = tagID;
            TagSubVersion = subversion;
            TagCapacity = capacity;
            TagInfo_Visibility = visibility;
        }

        public void Clear_Tags()
        {
            for (uint i = 0; i < 4; i++) SetTagDisplay(i, "", "", "", "", Visibility.Hidden);
        }

        public event EventHandler<ReadModeChangedEventArgs> RequestReadModeChanged;

        /// <summary>
        /// Shows a new connection state, hands the BIS V head data read with the version to the heads
        /// and switches the tag ID poll with the connection.
        /// </summary>
        public void OnStatusChanged(object sender, EArgStatusChanged e)
        {
            StructConnect state = e.ConnectStates;
            StatusMessage = state.Statusmessage;
            IsProcErr = state.IsErrorMess;
            ConnectState = state.ConnectMessage;
            ConnectInfo = state.ConnectParams + " " + state.SocketMode_str;
            if (state.IsConnected && SystemType == BISSystem.BIS_V)
                foreach (UCHeadViewModel head in App.UCViewModel_Head_List)
                    head.OnVersionChanged(this, new EArgVersionChanged(App.CommunicatorObj.BISV_Headtypes, App.CommunicatorObj.BISV_Blocksizes, App.CommunicatorObj.BISV_HeadStrings));
            DoPollTagID = state.IsConnected;
            if (RequestReadModeChanged != null)
                RequestReadModeChanged(this, new ReadModeChangedEventArgs(App.IsReadMode, App.CommunicatorObj.IsSystem_BIS_L_400_035));
        }

        /// <summary>
        /// Loads the tag map from the user's file, or from the default data file when that cannot
        /// be read, into the repository the App tab shows.
        /// </summary>
        public void DeSerializeBistagElementRepository(string fileName, string defaultFile)
        {
            BisTagElementRepository loaded;
            try
            {
                using (FileStream stream = File.OpenRead(fileName))
                    loaded = (BisTagElementRepository)new XmlSerializer(typeof(BisTagElementRepository)).Deserialize(stream);
            }
            catch (Exception ex)
            {
                TraceMaster.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "MainWindowViewModel", "DeSerializeBistagElementRepository", "", ex.Message);
                loaded = new BisTagElementRepository(defaultFile);
                StatusMessage = MessageStrings.MESS__Main_LoadedDefault + " " + defaultFile;
            }
            BisTagRepository.BISTagElementList.Clear();
            BisTagRepository.BISTagElementList.AddRange(loaded.BISTagElementList);
            BisTagRepository.RefreshBisTagList();
        }

        public void SerializeBistagElementRepository(string fileName)
        {
            using (FileStream stream = new FileStream(fileName, FileMode.Create))
                new XmlSerializer(typeof(BisTagElementRepository)).Serialize(stream, BisTagRepository);
            StatusMessage = MessageStrings.MESS__Main_SavedSettings + " " + fileName;
        }

        RelayCommand _helpCommand;
        public ICommand HelpCommand
        {
            get
            {
                if (_helpCommand == null)
                    _helpCommand = new RelayCommand(param => HelpCommandExecuted(param), param => true);
                return _helpCommand;
            }
        }

        /// <summary>Suppresses the next help request (the tab's F1 already showed its page).</summary>
        public bool DoSkipHelpEvent { get; set; }

        void HelpCommandExecuted(object parameter)
        {
            string topic = parameter as string;
            if (!string.IsNullOrWhiteSpace(topic) && !DoSkipHelpEvent)
                HelpProvider.ShowHelpTopic(topic);
            DoSkipHelpEvent = false;
        }
    }
}
