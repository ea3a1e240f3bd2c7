/*
 * Holds the selection state of one head (name, description, system type and block size) and
 * publishes every change through property notifications for a view to bind. A version-changed
 * notification first resets the selection through Init. It then takes this head's system type,
 * block size and description from the event's arrays at the index that matches HeadID. Setting the
 * system type checks one of four mutually exclusive system flags. Each flag's setter enables a
 * fixed pattern of the three Block_Size_List entries and moves the selected index onto an allowed
 * entry. Checking the head raises RequestHeadChanged with its ID and system type.
 */
using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Windows;
using Elnovex.BIS;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;

namespace Elnovex.BISCockpit.ViewModel
{
    /// <summary>
    /// Notifications go through the base class's OnPropertyChanged. The name, description, ID,
    /// checked and visibility setters skip equal values. HeadSys, HeadBlockSize,
    /// Selected_BlockSize_Index and the four system flags notify on every assignment, even when the
    /// value is unchanged.
    /// </summary>
    public class UCHeadViewModel : ViewModelBase
    {

        // declare the event handler which propagates head changed events
        public event EventHandler<EArgHeadChanged> RequestHeadChanged;


        #region PublicMembers

        /// <summary>
        /// The constructor fills this with exactly three entries: 0 is a disabled 16 byte _small, 1
        /// is an enabled 16 byte _small, and 2 is an enabled 32 byte _big. The flag setters rely on
        /// this order. Init and HeadBlockSize iterate whatever list is set, so a null list makes
        /// their foreach throw.
        /// </summary>
        public ObservableCollection<BlockSizeElementViewModel> Block_Size_List { get; set; }
        /// <summary>
        /// The VM, VL, C and U flag setters set this to 0, 1, 2 and 3 when their flag turns true.
        /// It raises no change notification and keeps its last value when all flags are cleared.
        /// </summary>
        public int HeadV_SysIndex { get; set; }
        #endregion

        #region PrivateMembers

        private string _headName;
        private string _headDescription;
        private BISSystem _headSys;
        private Heads _headID;
        private bool _isHeadCheked;
        private Visibility _isHeadCheked_Visible;
        /// <summary>
        /// Two setters write this field: HeadBlockSize stores the requested size, and
        /// Selected_BlockSize_Index overwrites it with the size of the entry it selects.
        /// </summary>
        private BlockSize _headBlockSize;
        private int _selected_BlockSize_Index;
        private Visibility _v_Controls;
        private Visibility _v_Controls_Blocksize_Vis;
        /// <summary>
        /// After any flag setter runs, at most one of these four is true, because turning one on
        /// clears the other three.
        /// </summary>
        private bool _is_Sys_VM_Cheked;
        private bool _is_Sys_VL_Cheked;
        private bool _is_Sys_C_Cheked;
        private bool _is_Sys_U_Cheked;
        #endregion

        #region PublicPropertys

        public string HeadName
        {
            get { return _headName; }
            set
            {
                if (value == _headName) return;
                _headName = value;
                OnPropertyChanged("HeadName");
            }
        }
        public string HeadDescription
        {
            get { return _headDescription; }
            set
            {
                if (value == _headDescription) return;
                _headDescription = value;
                OnPropertyChanged("HeadDescription");
            }
        }
        public BISSystem HeadSys
        {
            get { return _headSys; }
            private set
            {
                // Only BIS_M, BIS_L, BIS_C and BIS_U select a flag, and any other value leaves the
                // flags as they were (all cleared after Init). Checking a flag also changes which
                // block sizes are enabled. HeadSys must therefore be assigned before
                // HeadBlockSize, which only matches enabled entries.
                _headSys = value;
                if (_headSys == BISSystem.BIS_M) Is_Sys_VM_Cheked = true;
                else if (_headSys == BISSystem.BIS_L) Is_Sys_VL_Cheked = true;
                else if (_headSys == BISSystem.BIS_C) Is_Sys_C_Cheked = true;
                else if (_headSys == BISSystem.BIS_U) Is_Sys_U_Cheked = true;
                OnPropertyChanged("HeadSys");
            }
        }
        public Heads HeadID
        {
            get { return _headID; }
            private set
            {
                if (value == _headID) return;
                _headID = value;
                OnPropertyChanged("HeadID");
            }
        }
        public bool IsHeadCheked
        {
            get
            {
                return _isHeadCheked;
            }
            set
            {
                // The early return means the event fires only on a false-to-true change;
                // unchecking raises only PropertyChanged. Event subscribers run before the
                // IsHeadCheked notification is sent.
                if (value == _isHeadCheked) return;
                _isHeadCheked = value;
                // if true then the head changed event is fired
                if (value && (RequestHeadChanged != null))
                {
                    RequestHeadChanged(this, new EArgHeadChanged(HeadID, HeadSys));
                }
                // default event
                OnPropertyChanged("IsHeadCheked");
            }
        }
        public Visibility IsHeadCheked_Visible
        {
            get { return _isHeadCheked_Visible; }
            set
            {
                if (value == _isHeadCheked_Visible) return;
                _isHeadCheked_Visible = value;
                OnPropertyChanged("IsHeadCheked_Visible");
            }
        }
        public BlockSize HeadBlockSize
        {
            get { return _headBlockSize; }
            private set
            {
                // The loop picks the first enabled entry whose size equals the value.
                // Selected_BlockSize_Index then rewrites the field with that same size. If no
                // enabled entry matches, the selection stays where it was while HeadBlockSize
                // holds the new value. Example: after VL, only entry 1 (_small) is enabled, so
                // assigning _big finds nothing and the index stays 1.
                _headBlockSize = value;
                int iCnt = 0;
                foreach (BlockSizeElementViewModel BS in Block_Size_List)
                {
                    if (BS.IsEnabled && BS.Current_BlockSize == value)
                    {
                        Selected_BlockSize_Index = iCnt;
                        break;
                    }
                    iCnt++;
                }
                OnPropertyChanged("HeadBlockSize");
            }
        }
        public int Selected_BlockSize_Index
        {
            get { return _selected_BlockSize_Index; }
            set
            {
                // There is no range or equality check. An index outside 0 to Count-1 makes the
                // list indexer throw after this field is already stored. The size is copied
                // straight into the backing field, so no HeadBlockSize notification is raised from
                // here.
                _selected_BlockSize_Index = value;
                _headBlockSize = Block_Size_List[value].Current_BlockSize;
                OnPropertyChanged("Selected_BlockSize_Index");
            }
        }
        public Visibility V_Controls
        {
            get { return _v_Controls; }
            set
            {
                if (value == _v_Controls) return;
                _v_Controls = value;
                OnPropertyChanged("V_Controls");
            }
        }
        public Visibility V_Controls_Blocksize_Vis
        {
            get { return _v_Controls_Blocksize_Vis; }
            set
            {
                if (value == _v_Controls_Blocksize_Vis) return;
                _v_Controls_Blocksize_Vis = value;
                OnPropertyChanged("V_Controls_Blocksize_Vis");
            }
        }
        public bool Is_Sys_VM_Cheked
        {
            get
            {
                return _is_Sys_VM_Cheked;
            }
            set
            {
                _is_Sys_VM_Cheked = value;
                if (value)
                {
                    HeadV_SysIndex = 0;
                    // Clearing the other flags with false only stores and notifies, so the setters
                    // never recurse into one another.
                    Is_Sys_VL_Cheked = false;
                    Is_Sys_C_Cheked = false;
                    Is_Sys_U_Cheked = false;
                    // The Count check guards the fixed indexes 0 to 2 used below.
                    if (Block_Size_List != null && Block_Size_List.Count > 2)
                    {
                        // VM allows entries 0 and 2 and disables entry 1. A selection on entry 1
                        // moves to entry 0, which holds the same _small size, and a selection on
                        // entry 2 is kept.
                        Block_Size_List[0].IsEnabled = true;
                        Block_Size_List[1].IsEnabled = false;
                        Block_Size_List[2].IsEnabled = true;
                        if (Selected_BlockSize_Index == 1)
                          Selected_BlockSize_Index = 0;
                    }
                }

                OnPropertyChanged("Is_Sys_VM_Cheked");
            }
        }
        public bool Is_Sys_VL_Cheked
        {
            get
            {
                return _is_Sys_VL_Cheked;
            }
            set
            {
                _is_Sys_VL_Cheked = value;
                if (value)
                {
                    HeadV_SysIndex = 1;
                    Is_Sys_VM_Cheked = false;
                    Is_Sys_C_Cheked = false;
                    Is_Sys_U_Cheked = false;
                    if (Block_Size_List != null && Block_Size_List.Count > 2)
                    {
                        // VL allows only entry 1, so the selection is forced onto the 16 byte
                        // _small entry whatever it was before.
                        Block_Size_List[0].IsEnabled = false;
                        Block_Size_List[1].IsEnabled = true;
                        Block_Size_List[2].IsEnabled = false;
                        Selected_BlockSize_Index = 1;
                    }
                }
                OnPropertyChanged("Is_Sys_VL_Cheked");
            }
        }
        public bool Is_Sys_C_Cheked
        {
            get
            {
                return _is_Sys_C_Cheked;
            }
            set
            {
                _is_Sys_C_Cheked = value;
                if (value)
                {
                    HeadV_SysIndex = 2;
                    Is_Sys_VL_Cheked = false;
                    Is_Sys_VM_Cheked = false;
                    Is_Sys_U_Cheked = false;
                    if (Block_Size_List != null && Block_Size_List.Count > 2)
                    {
                        // C allows entries 1 and 2. A selection on entry 0 moves to entry 1 with
                        // the same _small size, and 32 byte stays selected.
                        Block_Size_List[0].IsEnabled = false;
                        Block_Size_List[1].IsEnabled = true;
                        Block_Size_List[2].IsEnabled = true;
                        if (Selected_BlockSize_Index == 0)
                            Selected_BlockSize_Index = 1;
                    }
                }
                OnPropertyChanged("Is_Sys_C_Cheked");
            }
        }
        public bool Is_Sys_U_Cheked
        {
            get
            {
                return _is_Sys_U_Cheked;
            }
            set
            {
                _is_Sys_U_Cheked = value;
                if (value)
                {
                    HeadV_SysIndex = 3;
                    Is_Sys_VL_Cheked = false;
                    Is_Sys_C_Cheked = false;
                    Is_Sys_VM_Cheked = false;
                    if (Block_Size_List != null && Block_Size_List.Count > 2)
                    {
                        // U uses the same enablement as VL: only entry 1 is allowed and the
                        // selection is forced onto it.
                        Block_Size_List[0].IsEnabled = false;
                        Block_Size_List[1].IsEnabled = true;
                        Block_Size_List[2].IsEnabled = false;
                        Selected_BlockSize_Index = 1;
                    }
                }
                OnPropertyChanged("Is_Sys_U_Cheked");
            }
        }
        #endregion


        #region PrivateMethod

        /// <summary>
        /// Clears all four flags but leaves each entry's IsEnabled as the last flag setter left it.
        /// The first enabled _small entry therefore depends on the previous system: index 1 in the
        /// constructor and after VL, C or U, and index 0 after VM. If no enabled entry is _small,
        /// the selection is unchanged.
        /// </summary>
        private void Init()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCHeadViewModel", "Init", "" });
            Is_Sys_VM_Cheked = false;
            Is_Sys_VL_Cheked = false;
            Is_Sys_C_Cheked = false;
            Is_Sys_U_Cheked = false;
            int iCnt = 0;
            foreach (BlockSizeElementViewModel BS in Block_Size_List)
            {
                if (BS.IsEnabled && BS.Current_BlockSize == BlockSize._small)
                {
                    Selected_BlockSize_Index = iCnt;
                    break;
                }
                iCnt++;
            }
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCHeadViewModel", "Init", "" });
        }
        #endregion


        #region Constructors

        public UCHeadViewModel(int headcounter_in, Window _viewObj)
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCHeadViewModel", "UCHeadViewModel", "" });
            ViewObj = _viewObj;
            // The list must exist before Init runs, because Init's loop and the flag setters read
            // it.
            Block_Size_List = new ObservableCollection<BlockSizeElementViewModel>()
            {
                new BlockSizeElementViewModel()
                {
                    BlockName = "16 byte",
                    IsEnabled = false,
                Current_BlockSize = BlockSize._small,
                },
                new BlockSizeElementViewModel()
                {
                    BlockName = "16 byte",
                    IsEnabled = true,
                Current_BlockSize = BlockSize._small,
                },
                new BlockSizeElementViewModel(){BlockName = "32 byte",
                    IsEnabled = true,
                Current_BlockSize = BlockSize._big,
                }
            };
            Init();
            // Example: a counter of 3 gives the name "H3" and the ID Head3. Counters outside 1 to
            // 4 leave HeadID at its default value.
            HeadName = "H" + headcounter_in.ToString();
            switch (headcounter_in)
            {
                case 1:
                    HeadID = Heads.Head1;
                    break;
                case 2:
                    HeadID = Heads.Head2;
                    break;
                case 3:
                    HeadID = Heads.Head3;
                    break;
                case 4:
                    HeadID = Heads.Head4;
                    break;
            }
            // The field is already false, so this returns early and raises no RequestHeadChanged.
            IsHeadCheked = false;
            V_Controls = Visibility.Visible;
            // Sets the starting selection to entry 1 (16 byte) whatever Init found.
            Selected_BlockSize_Index = 1;
            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCHeadViewModel", "UCHeadViewModel", "" });
        }
        #endregion


        #region Events

        /// <summary>
        /// Only writes trace start and stop entries; nothing else is released here.
        /// </summary>
        public void Dispose()
        {
            TraceMaster.TraceMessDateTime(TraceEventType.Start, new string[] { "UCHeadViewModel", "Dispose", "" });

            TraceMaster.TraceMessDateTime(TraceEventType.Stop, new string[] { "UCHeadViewModel", "Dispose", "" });
        }
        /// <summary>
        /// Init runs first, so the HeadSys assignment below starts from all flags cleared. HeadSys
        /// then enables that system's entries before HeadBlockSize searches them. Head1 to Head4
        /// map to indexes 0 to 3 of the event's arrays; for example, Head3 reads element 2 of each.
        /// Any other ID skips the update, and each array needs at least index+1 elements.
        /// </summary>
        public void OnVersionChanged(object sender, EArgVersionChanged e)
        {
            Init();

            int iIdx = -1;
            switch(HeadID)
            {
                case Heads.Head1:
                    iIdx = 0 ;
                    break;
                case Heads.Head2:
                    iIdx = 1;
                    break;
                case Heads.Head3:
                    iIdx = 2;
                    break;
                case Heads.Head4:
                    iIdx = 3;
                    break;
                default:
                    break;
            }
            if (iIdx > -1)
            {
                HeadSys = e.BIS_V_HeadTypesArray[iIdx];
                HeadBlockSize = e.BIS_V_HeadBlockSizeArray[iIdx];
                HeadDescription= e.BIS_V_HeadStringArray[iIdx];
            }
        }
        #endregion
    }
}
