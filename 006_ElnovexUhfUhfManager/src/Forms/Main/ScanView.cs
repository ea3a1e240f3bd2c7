/*
 * Presents a WinForms panel that sets up and runs tag scans and lists the tags found. Settings
 * controls are tied to a ScanPresentationModel through bindings made in OnLoad. User choices flow
 * back through radio-button handlers that cast each button's Tag to an enum. The model's
 * PropertyChanged events and a connection-state event decide which grid columns show, mostly
 * through SetColumnVisibility. The scan button toggles the model between StartScan and StopScan,
 * then stays disabled until a one-shot timer re-enables it. A right click on a tag row stores that
 * cell, so the context-menu item can pass the tag's value to SelectTagForReading.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Linq;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Elnovex.Uhf.Driver.Parameters.Normal;
    using Elnovex.Uhf.UhfManager.Controls;
    using Elnovex.Uhf.UhfManager.Events;
    using Elnovex.Uhf.UhfManager.Forms.Status;
    using Elnovex.Uhf.UhfManager.Properties;
    using Elnovex.Uhf.UhfManager.Utility;

    /// <summary>
    /// Implements IRuntimeLocalizableControl through LocalizeDynamicStrings, which redoes the texts
    /// that the designer resources alone do not keep current.
    /// </summary>
    public class ScanView : UserControl, IRuntimeLocalizableControl
    {
        /// <summary>
        /// Used only in CheckHead, to publish StatusChangeEvent messages.
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;
        private readonly ScanPresentationModel PresentationModel_obj;

        /// <summary>
        /// Row and column of the cell last right-clicked, stored by OnCellContextMenuStripNeeded
        /// and read later by readThisTagToolStripMenuItem_Click.
        /// </summary>
        private int Column_i;
        private int Row_i;

        /// <summary>
        /// Only the timer's first interval: btnSearchTags_Click sets its own interval before every
        /// Start, so this value never governs a lockout on its own.
        /// </summary>
        private const int TIME_CLICK_TWICE_SEARCH_INTERVAL_MS = 1200;

        /// <summary>
        /// Chooses the short 500 ms button lockout in btnSearchTags_Click when true; when false the
        /// lockout is 1000 ms after a stop and 18000 ms after a start.
        /// </summary>
        public bool isStandbyOff { get; set; }

        /// <summary>
        /// One-shot lockout timer: while it is enabled, clicks on the scan button are ignored, and
        /// its Tick stops it and re-enables the button.
        /// </summary>
        private System.Windows.Forms.Timer timerSearchClicked = new System.Windows.Forms.Timer();

        public ScanView(IEventAggregator eventAggregator, ScanPresentationModel presentationModel)
            : base()
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", "ScanView", "");

            PresentationModel_obj = presentationModel;
            EventAggregator_obj = eventAggregator;


            // OnPropertyChanged reads the grid columns, which exist only after InitializeComponent
            // below has run.
            presentationModel.PropertyChanged += OnPropertyChanged;

            timerSearchClicked.Interval = TIME_CLICK_TWICE_SEARCH_INTERVAL_MS;
            timerSearchClicked.Tick += OnTimerSearchClicked;

            // The handler enables the scan button and re-runs SetColumnVisibility whenever the
            // connection goes up or down.
            eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe
            (
                OnConnectionStateChanged,
                ThreadOption.SubscriberAffinityThread,
                false
            );

            InitializeComponent();

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", "ScanView", "");
        }

        protected override void OnLoad(EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            base.OnLoad(e);

            // The grid's DataSource follows the model's Tags_List, replacing the designer's
            // bindingSource1, and each column's DataPropertyName picks a property of
            // TagDataPresentationModel.
            dgListOfTags.AddBinding( () => dgListOfTags.DataSource, PresentationModel_obj, () => PresentationModel_obj.Tags_List, DataSourceUpdateMode.OnPropertyChanged);
            // OnScanTargetChanged and OnScanTypeChanged cast sender.Tag to these enums, so every
            // radio button must get its Tag here before the user can check it.
            rdReadEpc.Tag = ScanTargetEnum.Epc;
            rdReadTid.Tag = ScanTargetEnum.Tid;
            rdReadEpcUser.Tag = ScanTargetEnum.EpcUser;
            rdReadEpcTid.Tag = ScanTargetEnum.EpcTid;

            rdScanOnce.Tag = ScanTypeEnum.Single;
            rdScanRepeatedly.Tag = ScanTypeEnum.Repeated;
            rdScanAsynchronously.Tag = ScanTypeEnum.Asynchronous;

            // Rows start in the first style; dgListOfTags_CellFormatting later swaps in another
            // style per row.
            dgListOfTags.RowsDefaultCellStyle = cellStyles[0];

            // Applies the column layout for the model's starting target and scan type.
            SetColumnVisibility();

            // With DataSourceUpdateMode.Never the binding only carries model values into the
            // control and never writes the control's state back. The whole view is disabled while
            // the model is not connected.
            this.AddBinding(() => this.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsConnected, DataSourceUpdateMode.Never);

            grpScanType.AddBinding(() => grpScanType.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsScanSettingEnabled, DataSourceUpdateMode.Never);
            grpWhatToRead.AddBinding(() => grpWhatToRead.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsScanSettingEnabled, DataSourceUpdateMode.Never);
            grpOtherSettings.AddBinding(() => grpOtherSettings.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsScanSettingEnabled, DataSourceUpdateMode.Never);

            btnSearchTags.AddBinding(() => btnSearchTags.ButtonText, PresentationModel_obj, () => PresentationModel_obj.ScanButtonText_str, DataSourceUpdateMode.OnPropertyChanged);

            // The scan-type radios show the model's choice only; user picks reach the model
            // through OnScanTypeChanged instead.
            rdScanOnce.AddBinding(() => rdScanOnce.Checked, PresentationModel_obj, () => PresentationModel_obj.IsSingleScanSelected, DataSourceUpdateMode.Never);
            rdScanRepeatedly.AddBinding(() => rdScanRepeatedly.Checked, PresentationModel_obj, () => PresentationModel_obj.IsRepeatedScanSelected, DataSourceUpdateMode.Never);
            rdScanAsynchronously.AddBinding(() => rdScanAsynchronously.Checked, PresentationModel_obj, () => PresentationModel_obj.IsAsynchronousScanSelected, DataSourceUpdateMode.Never);           
            rdScanAsynchronously.AddBinding(() => rdScanAsynchronously.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsAsynchronousScanEnabled, DataSourceUpdateMode.Never);

            lblInterval.AddBinding(() => lblInterval.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsRepeatedScanSelected, DataSourceUpdateMode.Never);
            numScanTime.AddBinding(() => numScanTime.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsRepeatedScanSelected, DataSourceUpdateMode.Never);

            chkbLoopFilter.AddBinding(() => chkbLoopFilter.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsLoopFilterEnabled, DataSourceUpdateMode.Never);
            // OnPropertyChanged bindings are two-way, so toggling these boxes or changing the
            // number writes straight into the model.
            chkEpcConformance.AddBinding(() => chkEpcConformance.Checked, PresentationModel_obj, () => PresentationModel_obj.IsEpcStandardConformant, DataSourceUpdateMode.OnPropertyChanged);
            
            chkLogToFile.AddBinding(() => chkLogToFile.Checked, PresentationModel_obj, () => PresentationModel_obj.IsLogToFileEnabled, DataSourceUpdateMode.OnPropertyChanged);
            chkbLoopFilter.AddBinding(() => chkbLoopFilter.Checked, PresentationModel_obj, () => PresentationModel_obj.DoUseLoopFilter, DataSourceUpdateMode.OnPropertyChanged);

            numScanTime.AddBinding(() => numScanTime.Value, PresentationModel_obj, () => PresentationModel_obj.ScanPeriodInMs, DataSourceUpdateMode.OnPropertyChanged);

            rdReadTid.AddBinding(() => rdReadTid.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsTidEnabled, DataSourceUpdateMode.Never);
            rdReadEpcUser.AddBinding(() => rdReadEpcUser.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsEpcUserEnabled, DataSourceUpdateMode.Never);
            rdReadEpcTid.AddBinding(() => rdReadEpcTid.Enabled, PresentationModel_obj, () => PresentationModel_obj.IsEpcTidEnabled, DataSourceUpdateMode.Never);

            chkEpcConformance.AddBinding(() => chkEpcConformance.Visible, PresentationModel_obj, () => PresentationModel_obj.IsEpcStandardConformantVisible, DataSourceUpdateMode.Never);

            // Mono's DataGridView never raises CellContextMenuStripNeeded, so there a right click on a cell asks for the menu itself.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // A left click still builds args, but leaves ContextMenuStrip unset, so nothing is
                // shown. A right click on the header row also shows nothing, because
                // OnCellContextMenuStripNeeded returns early for row -1.
                dgListOfTags.CellMouseClick += (sender, e) =>
                {
                    var args = new DataGridViewCellContextMenuStripNeededEventArgs(e.ColumnIndex, e.RowIndex);
                    if (e.Button == MouseButtons.Right) OnCellContextMenuStripNeeded(sender, args);
                    if (args.ContextMenuStrip != null) args.ContextMenuStrip.Show(Cursor.Position);
                };
            }
            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {

            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            // The IsScanning name is found from the property itself, while the scan-type names
            // below are compared as literal strings and must match the model's property names
            // exactly.
            if (e.PropertyName == ReflectionHelper.PropertyOf<Func<bool>>(() => PresentationModel_obj.IsScanning).Name)
            {
                // Acts only when scanning begins: an asynchronous scan hides the count, cycles and
                // last-seen columns, and a stop changes nothing here.
                if (PresentationModel_obj.IsScanning)
                {
                    CountColumn.Visible = !PresentationModel_obj.IsAsynchronousScanSelected;
                    CyclesColumn.Visible = !PresentationModel_obj.IsAsynchronousScanSelected;
                    LastSeenColumn.Visible = !PresentationModel_obj.IsAsynchronousScanSelected;
                }
            }
            else if ((e.PropertyName == ReflectionHelper.PropertyOf<Func<BindingList<TagDataPresentationModel>>>(() => PresentationModel_obj.Tags_List).Name)||(e.PropertyName == "IsSingleScanSelected")||(e.PropertyName == "IsRepeatedScanSelected")||(e.PropertyName == "IsAsynchronousScanSelected"))
            {
                // A new tag list or a change of scan type can change which columns apply, so the
                // whole layout is worked out again.
                SetColumnVisibility();
            }
            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        private void SetColumnVisibility()
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            // Each target shows its own columns: Epc shows EPC only, Tid shows TID only, EpcUser
            // shows EPC and user data, and EpcTid shows EPC and TID.
            EpcColumn.Visible = PresentationModel_obj.ScanTarget_en == ScanTargetEnum.Epc
                                || PresentationModel_obj.ScanTarget_en == ScanTargetEnum.EpcTid
                                || PresentationModel_obj.ScanTarget_en == ScanTargetEnum.EpcUser;

            TidColumn.Visible = PresentationModel_obj.ScanTarget_en == ScanTargetEnum.Tid
                                || PresentationModel_obj.ScanTarget_en == ScanTargetEnum.EpcTid;

            UserDataColumn.Visible = PresentationModel_obj.ScanTarget_en == ScanTargetEnum.EpcUser;

            // IsBisU61xxASync is true only for an asynchronous scan on the BIS_U_61xx_007 protocol.
            // It must be set before the RSSI, count, cycles and last-seen columns below read it.
            if (PresentationModel_obj.IsAsynchronousScanSelected && SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_U_61xx_007)
            {
                PresentationModel_obj.IsBisU61xxASync = true;
            }
            else
            {
                PresentationModel_obj.IsBisU61xxASync = false;
            }

            // This method only ever clears IsAntIndexVisible. It never sets it back to true, so
            // the antenna columns use whatever value the model already holds on other protocols.
            if (SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_V_007 || SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_IOL)
            {
                PresentationModel_obj.IsAntIndexVisible = false;
            }

            // An asynchronous BIS_U_61xx_007 scan hides RSSI, count, cycles and last seen; in
            // every other case these four columns are shown.
            RSSI_Column.Visible = !PresentationModel_obj.IsBisU61xxASync;

            WasDetectedByAntenna1.Visible = PresentationModel_obj.IsAntIndexVisible;
            WasDetectedByAntenna2.Visible = PresentationModel_obj.IsAntIndexVisible;
            WasDetectedByAntenna3.Visible = PresentationModel_obj.IsAntIndexVisible;
            WasDetectedByAntenna4.Visible = PresentationModel_obj.IsAntIndexVisible;
            
            CountColumn.Visible = !PresentationModel_obj.IsBisU61xxASync;
            CyclesColumn.Visible = !PresentationModel_obj.IsBisU61xxASync;
            LastSeenColumn.Visible = !PresentationModel_obj.IsBisU61xxASync;

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }


        /// <summary>
        /// Turns a bound bool into the Stop label for true and the Start label for false, matching
        /// the text that LocalizeDynamicStrings sets.
        /// </summary>
        private void OnFormatSearchButtonText(object sender, ConvertEventArgs e)
        {
            bool isScanning = (bool)e.Value;
            e.Value = isScanning ? Resources.StopScanButtonLabel : Resources.StartScanButtonLabel;
        }

        /// <summary>
        /// Each guard returns silently. The button must be enabled, a live controller connection
        /// must exist, CheckHead must pass, and no lockout may be running. CheckHead runs before
        /// the lockout check, so it still posts its status message during a lockout.
        /// </summary>
        private void btnSearchTags_Click(object sender, EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            if (!btnSearchTags.Enabled)
            {
                return;
            }

            if (SyriLin.Program.Controller == null)
            {
                return;
            }

            if (!SyriLin.Program.Controller.IsConnectionAlive)
            {
                return;
            }

            if (!CheckHead())
            {
                return;
            }

            // OnConnectionStateChanged can re-enable the button while the timer still runs, so
            // this check is what actually holds the lockout.
            if (timerSearchClicked.Enabled)
            {
                return;
            }

            try
            {
                // Toggles on the model's state: a scan in progress is stopped, otherwise one is
                // started. In both cases the matching UpdateUseFilt call comes first.
                if (PresentationModel_obj.IsScanning)
                {
                    PresentationModel_obj.UpdateUseFilt_AtStop();
                    PresentationModel_obj.StopScan();
                    // Disabling comes after StopScan, so if StopScan throws, the catch below
                    // leaves the button enabled and no lockout starts.
                    btnSearchTags.Enabled = false;

                    if (!isStandbyOff)
                    {
                        timerSearchClicked.Interval = 1000;
                    }
                    else
                    {
                        timerSearchClicked.Interval = 500;
                    }

                    timerSearchClicked.Start();
                }
                else
                {
                    PresentationModel_obj.UpdateUseFilt_AtStart();
                    PresentationModel_obj.StartScan();
                    // For example, with isStandbyOff false a start disables the button for 18000
                    // ms; with it true the wait is 500 ms.
                    btnSearchTags.Enabled = false;

                    if (!isStandbyOff)
                    {
                        timerSearchClicked.Interval = 18000;
                    }
                    else
                    {
                        timerSearchClicked.Interval = 500;
                    }
                    
                    timerSearchClicked.Start();
                }
            }
            catch (Exception ex)
            {
                // Exceptions from the model are logged as warnings only, and the user gets no
                // message.
                SyriLin.Program.TraceMessDateTime(TraceEventType.Warning, "ScanView", MethodBase.GetCurrentMethod().Name, "", ex.Message);
            }

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        /// <summary>
        /// Stopping first makes the timer fire once per Start, so each click gives exactly one
        /// lockout.
        /// </summary>
        private void OnTimerSearchClicked(object sender, EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");
            timerSearchClicked.Stop();
            btnSearchTags.Enabled = true;
            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        /// <summary>
        /// Runs only for the cycles cell, but sets the whole row's style. For example,
        /// AbsentPeriods 0 uses the first style, 3 uses the fourth, and 12 is clamped by Math.Min
        /// to index 8, the last of the nine styles.
        /// </summary>
        private void dgListOfTags_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == CyclesColumn.Index)
            {
                var row = dgListOfTags.Rows[e.RowIndex];
                var dataItem = (TagDataPresentationModel)row.DataBoundItem;
                var style = cellStyles[Math.Min(dataItem.AbsentPeriods, 8)];
                row.DefaultCellStyle = style;
            }
        }
        /// <summary>
        /// Row -1 is the column-header row, which gets no menu. For any other row the clicked cell
        /// is stored for the menu item's handler.
        /// </summary>
        private void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs e)
        {
            if (e.RowIndex == -1)
            {
                return;
            }

            Row_i = e.RowIndex;
            Column_i = e.ColumnIndex;
            e.ContextMenuStrip = contextMenuStrip1;
        }

        /// <summary>
        /// Sends the value of the clicked column to the model. A click outside the EPC, TID and
        /// user columns falls back to the first non-empty value, trying EPC, then TID, then user
        /// data.
        /// </summary>
        private void readThisTagToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            try
            {
                // Row_i comes from the last menu request. Any exception, such as a row that is
                // gone after the list was refreshed, is caught and logged below.
                var dataItem = (TagDataPresentationModel)dgListOfTags.Rows[Row_i].DataBoundItem;

                if (Column_i == EpcColumn.DisplayIndex)
                {
                    PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.ConformantEpc, dataItem.Epc);
                }
                else if (Column_i == TidColumn.DisplayIndex)
                {
                    PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.Tid, dataItem.Tid);
                }
                else if (Column_i == UserDataColumn.DisplayIndex)
                {
                    PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.User, dataItem.UserData);
                }
                else
                {
                    if (!string.IsNullOrEmpty(dataItem.Epc))
                    {
                        PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.ConformantEpc, dataItem.Epc);
                    }
                    else if (!string.IsNullOrEmpty(dataItem.Tid))
                    {
                        PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.Tid, dataItem.Tid);
                    }
                    else
                    {
                        PresentationModel_obj.SelectTagForReading(TagDataTypeEnum.User, dataItem.UserData);
                    }
                }
            }
            catch (Exception ex)
            {
                SyriLin.Program.TraceMessDateTime(TraceEventType.Warning, "ScanView", MethodBase.GetCurrentMethod().Name, "", ex.Message);
            }

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        /// <summary>
        /// Column headers are reloaded from resources keyed by each column's Name. The button text
        /// is set straight from IsScanning, because it depends on state rather than only on the
        /// language.
        /// </summary>
        public void LocalizeDynamicStrings()
        {
            var resources = new ComponentResourceManager(GetType());

            foreach (DataGridViewColumn column in dgListOfTags.Columns)
            {
                resources.ApplyResources(column, column.Name);
            }

            btnSearchTags.ButtonText = PresentationModel_obj.IsScanning ? Resources.StopScanButtonLabel : Resources.StartScanButtonLabel;
        }

        private void OnScanTypeChanged(object sender, EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            // CheckedChanged fires for the button being unchecked as well as the one being
            // checked, so only the newly checked one updates the model.
            var rdButton = sender as RadioButton;
            if (rdButton.Checked)
            {
                ScanTypeEnum scanType = (ScanTypeEnum)rdButton.Tag;

                PresentationModel_obj.SetScanType(scanType);

                // Every scan-type change resets the target to EPC. If EPC is already checked, no
                // CheckedChanged fires and SetScanTarget is not called again.
                rdReadEpc.Checked = true;
            }

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        private void OnScanTargetChanged(object sender, EventArgs e)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            var rdButton = sender as RadioButton;
            if (rdButton.Checked)
            {
                ScanTargetEnum target = (ScanTargetEnum)rdButton.Tag;

                PresentationModel_obj.SetScanTarget(target);
            }

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        /// <summary>
        /// Runs for both connect and disconnect. Selecting EPC drops a combined EpcUser or EpcTid
        /// choice through OnScanTargetChanged, and the column layout is then worked out again.
        /// </summary>
        private void OnConnectionStateChanged(bool isConnected)
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            if (isConnected)
            {
                btnSearchTags.Enabled = true;
            }
            else
            {
                btnSearchTags.Enabled = false;
            }
            
            RSSI_Column.Visible = PresentationModel_obj.IsRSSI_Available;

            if (rdReadEpcUser.Checked || rdReadEpcTid.Checked)
            {
                rdReadEpc.Checked = true;
            }

            SetColumnVisibility();
            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");
        }

        /// <summary>
        /// Returns false only when BIS_V_007 or UHF_IOL has no head selected, meaning a head index
        /// below 0. In every other case it publishes an empty Success status, which replaces any
        /// earlier failure message.
        /// </summary>
        private bool CheckHead()
        {
            SyriLin.Program.TraceMessDateTime(TraceEventType.Start, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            bool ok = true;

            // BIS_V_007 and UHF_IOL need a head index of 0 or more before scanning. On failure
            // a status message asks the user to select a head.
            if (SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.BIS_V_007 && SyriLin.Program.Current_UHF_HeadIndex < 0)
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                ok = false;
            }
            else if (SyriLin.Program.Curr_ProtocolType == Driver.ENum_ProtocolType.UHF_IOL && SyriLin.Program.Current_UHF_HeadIndex < 0)
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.MainWindow_SelectHead, StatusMessageTypeEnum.Failure));
                ok = false;
            } 
            else
            {
                EventAggregator_obj.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs("", StatusMessageTypeEnum.Success));
                ok = true;
            }

            SyriLin.Program.TraceMessDateTime(TraceEventType.Stop, "ScanView", MethodBase.GetCurrentMethod().Name, "");

            return ok;
        }

        /// <summary>
        /// Shared by all nine row styles through the copy constructor, so foreground and selection
        /// text colours match on every row.
        /// </summary>
        private static DataGridViewCellStyle baseCellStyle = new DataGridViewCellStyle
        {
            ForeColor = Color.Black,
            SelectionForeColor = Color.FromArgb(52, 48, 74)
        };

        /// <summary>
        /// Indexed by a tag's AbsentPeriods, clamped to 0..8. Index 4 is white, and each style uses
        /// the same colour for selected and unselected rows, so the colour stays visible on a
        /// selected row.
        /// </summary>
        private static DataGridViewCellStyle[] cellStyles = new DataGridViewCellStyle[]
        {
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(53, 200, 73), SelectionBackColor = Color.FromArgb(53, 200, 73) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(53, 255, 73), SelectionBackColor = Color.FromArgb(53, 255, 73) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(127, 255, 138), SelectionBackColor = Color.FromArgb(127, 255, 138) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(212, 255, 198), SelectionBackColor = Color.FromArgb(212, 255, 198) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.White, SelectionBackColor = Color.White },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(255, 147, 125), SelectionBackColor = Color.FromArgb(255, 147, 125) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(230, 104, 78), SelectionBackColor = Color.FromArgb(230, 104, 78) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(222, 87, 60), SelectionBackColor = Color.FromArgb(222, 87, 60) },
            new DataGridViewCellStyle(baseCellStyle) { BackColor = Color.FromArgb(207, 69, 41), SelectionBackColor = Color.FromArgb(207, 69, 41) }
        };

        #region Component Designer generated code

        /// <summary>
        /// Owns bindingSource1 and contextMenuStrip1, which are disposed along with it in Dispose.
        /// </summary>
        private IContainer components;
        private DataGridView dgListOfTags;
        private Panel pnlFilters;
        private GroupBox grpTags;
        private GroupBox grpWhatToRead;
        private GroupBox grpScanType;
        private RadioButton rdScanOnce;
        private RadioButton rdScanRepeatedly;
        private Label lblInterval;
        /// <summary>
        /// Designer limits: maximum 10000 and starting value 50, later bound to ScanPerMs through
        /// ScanPeriodInMs.
        /// </summary>
        private NumericUpDown numScanTime;
        private BindingSource bindingSource1;
        /// <summary>
        /// Handed to the grid by OnCellContextMenuStripNeeded. Its only item reads the tag in the
        /// clicked row.
        /// </summary>
        private ContextMenuStrip contextMenuStrip1;
        private ToolStripMenuItem readThisTagToolStripMenuItem;
        private GroupBox grpOtherSettings;
        private Panel pnlButton;
        private ElnovexButton btnSearchTags;
        private TableLayoutPanel tblMain;
        private TableLayoutPanel tblSettings;
        private RadioButton rdReadEpc;
        private RadioButton rdReadTid;
        private RadioButton rdReadEpcTid;
        private RadioButton rdReadEpcUser;
        private CheckBox chkEpcConformance;
        private RadioButton rdScanAsynchronously;
        private HelpProvider helpProvider1;
        /// <summary>
        /// Columns are added in this order: antennas 1 to 4, EPC, TID, user data, RSSI, count,
        /// cycles and last seen. Each DataPropertyName names a property of the bound tag item.
        /// </summary>
        private DataGridViewCheckBoxColumn WasDetectedByAntenna1;
        private DataGridViewCheckBoxColumn WasDetectedByAntenna2;
        private DataGridViewCheckBoxColumn WasDetectedByAntenna3;
        private DataGridViewCheckBoxColumn WasDetectedByAntenna4;
        private DataGridViewTextBoxColumn EpcColumn;
        private DataGridViewTextBoxColumn TidColumn;
        private DataGridViewTextBoxColumn UserDataColumn;
        private DataGridViewTextBoxColumn RSSI_Column;
        private DataGridViewTextBoxColumn CountColumn;
        private DataGridViewTextBoxColumn CyclesColumn;
        private DataGridViewTextBoxColumn LastSeenColumn;
        private Panel panel1;
        private CheckBox chkLogToFile;
        private CheckBox chkbLoopFilter;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Looks up resource keys built from the control name. For example, "btnSearchTags" reads
        /// "btnSearchTags.HelpKeyword", ".HelpNavigator" and ".HelpString". The navigator entry
        /// must exist, since casting a null object to the enum throws.
        /// </summary>
        private void ApplyHelp(ComponentResourceManager resources, Control control, string name)
        {
            this.helpProvider1.SetHelpKeyword(control, resources.GetString(name + ".HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(control, (HelpNavigator)resources.GetObject(name + ".HelpNavigator"));
            this.helpProvider1.SetHelpString(control, resources.GetString(name + ".HelpString"));
        }

        /// <summary>
        /// Reads "&lt;name&gt;.ShowHelp" as a bool, so that entry must be present for every control
        /// passed in.
        /// </summary>
        private void ApplyShowHelp(ComponentResourceManager resources, Control control, string name)
        {
            this.helpProvider1.SetShowHelp(control, (bool)resources.GetObject(name + ".ShowHelp"));
        }

        /// <summary>
        /// Builds the controls from resources. Initial Checked states on rdScanOnce and rdReadEpc
        /// are set before their CheckedChanged handlers are attached, so those handlers never run
        /// while the radio Tags are still null.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ScanView));
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            this.dgListOfTags = new DataGridView();
            this.WasDetectedByAntenna1 = new DataGridViewCheckBoxColumn();
            this.WasDetectedByAntenna2 = new DataGridViewCheckBoxColumn();
            this.WasDetectedByAntenna3 = new DataGridViewCheckBoxColumn();
            this.WasDetectedByAntenna4 = new DataGridViewCheckBoxColumn();
            this.EpcColumn = new DataGridViewTextBoxColumn();
            this.TidColumn = new DataGridViewTextBoxColumn();
            this.UserDataColumn = new DataGridViewTextBoxColumn();
            this.RSSI_Column = new DataGridViewTextBoxColumn();
            this.CountColumn = new DataGridViewTextBoxColumn();
            this.CyclesColumn = new DataGridViewTextBoxColumn();
            this.LastSeenColumn = new DataGridViewTextBoxColumn();
            this.bindingSource1 = new BindingSource(this.components);
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.readThisTagToolStripMenuItem = new ToolStripMenuItem();
            this.pnlFilters = new Panel();
            this.pnlButton = new Panel();
            this.btnSearchTags = new ElnovexButton();
            this.grpOtherSettings = new GroupBox();
            this.chkEpcConformance = new CheckBox();
            this.grpScanType = new GroupBox();
            this.chkbLoopFilter = new CheckBox();
            this.rdScanAsynchronously = new RadioButton();
            this.rdScanOnce = new RadioButton();
            this.rdScanRepeatedly = new RadioButton();
            this.lblInterval = new Label();
            this.numScanTime = new NumericUpDown();
            this.grpWhatToRead = new GroupBox();
            this.rdReadEpcTid = new RadioButton();
            this.rdReadEpcUser = new RadioButton();
            this.rdReadTid = new RadioButton();
            this.rdReadEpc = new RadioButton();
            this.grpTags = new GroupBox();
            this.tblMain = new TableLayoutPanel();
            this.tblSettings = new TableLayoutPanel();
            this.panel1 = new Panel();
            this.chkLogToFile = new CheckBox();
            this.helpProvider1 = new HelpProvider();
            ((ISupportInitialize)(this.dgListOfTags)).BeginInit();
            ((ISupportInitialize)(this.bindingSource1)).BeginInit();
            this.contextMenuStrip1.SuspendLayout();
            this.pnlButton.SuspendLayout();
            this.grpOtherSettings.SuspendLayout();
            this.grpScanType.SuspendLayout();
            ((ISupportInitialize)(this.numScanTime)).BeginInit();
            this.grpWhatToRead.SuspendLayout();
            this.grpTags.SuspendLayout();
            this.tblMain.SuspendLayout();
            this.tblSettings.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // dgListOfTags
            // 
            resources.ApplyResources(this.dgListOfTags, "dgListOfTags");
            this.dgListOfTags.AllowUserToAddRows = false;
            this.dgListOfTags.AllowUserToDeleteRows = false;
            this.dgListOfTags.AutoGenerateColumns = false;
            this.dgListOfTags.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgListOfTags.BackgroundColor = Color.WhiteSmoke;
            this.dgListOfTags.Columns.AddRange(new DataGridViewColumn[] {
                this.WasDetectedByAntenna1,
                this.WasDetectedByAntenna2,
                this.WasDetectedByAntenna3,
                this.WasDetectedByAntenna4,
                this.EpcColumn,
                this.TidColumn,
                this.UserDataColumn,
                this.RSSI_Column,
                this.CountColumn,
                this.CyclesColumn,
                this.LastSeenColumn});
            this.dgListOfTags.DataSource = this.bindingSource1;
            this.dgListOfTags.GridColor = Color.Silver;
            ApplyHelp(resources, this.dgListOfTags, "dgListOfTags");
            this.dgListOfTags.MultiSelect = false;
            this.dgListOfTags.Name = "dgListOfTags";
            this.dgListOfTags.ReadOnly = true;
            this.dgListOfTags.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.dgListOfTags.RowHeadersVisible = false;
            this.dgListOfTags.RowTemplate.Height = 19;
            this.dgListOfTags.RowTemplate.Resizable = DataGridViewTriState.True;
            this.dgListOfTags.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            ApplyShowHelp(resources, this.dgListOfTags, "dgListOfTags");
            this.dgListOfTags.CellContextMenuStripNeeded += new DataGridViewCellContextMenuStripNeededEventHandler(this.OnCellContextMenuStripNeeded);
            this.dgListOfTags.CellFormatting += new DataGridViewCellFormattingEventHandler(this.dgListOfTags_CellFormatting);
            // 
            // WasDetectedByAntenna1
            // 
            this.WasDetectedByAntenna1.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WasDetectedByAntenna1.DataPropertyName = "WasDetectedByAntenna1";
            this.WasDetectedByAntenna1.FillWeight = 101.332F;
            resources.ApplyResources(this.WasDetectedByAntenna1, "WasDetectedByAntenna1");
            this.WasDetectedByAntenna1.Name = "WasDetectedByAntenna1";
            this.WasDetectedByAntenna1.ReadOnly = true;
            this.WasDetectedByAntenna1.Resizable = DataGridViewTriState.False;
            // 
            // WasDetectedByAntenna2
            // 
            this.WasDetectedByAntenna2.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WasDetectedByAntenna2.DataPropertyName = "WasDetectedByAntenna2";
            this.WasDetectedByAntenna2.FillWeight = 99.64314F;
            resources.ApplyResources(this.WasDetectedByAntenna2, "WasDetectedByAntenna2");
            this.WasDetectedByAntenna2.Name = "WasDetectedByAntenna2";
            this.WasDetectedByAntenna2.ReadOnly = true;
            this.WasDetectedByAntenna2.Resizable = DataGridViewTriState.False;
            // 
            // WasDetectedByAntenna3
            // 
            this.WasDetectedByAntenna3.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WasDetectedByAntenna3.DataPropertyName = "WasDetectedByAntenna3";
            this.WasDetectedByAntenna3.FillWeight = 101.5229F;
            resources.ApplyResources(this.WasDetectedByAntenna3, "WasDetectedByAntenna3");
            this.WasDetectedByAntenna3.Name = "WasDetectedByAntenna3";
            this.WasDetectedByAntenna3.ReadOnly = true;
            this.WasDetectedByAntenna3.Resizable = DataGridViewTriState.False;
            // 
            // WasDetectedByAntenna4
            // 
            this.WasDetectedByAntenna4.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.WasDetectedByAntenna4.DataPropertyName = "WasDetectedByAntenna4";
            this.WasDetectedByAntenna4.FillWeight = 99.64314F;
            resources.ApplyResources(this.WasDetectedByAntenna4, "WasDetectedByAntenna4");
            this.WasDetectedByAntenna4.Name = "WasDetectedByAntenna4";
            this.WasDetectedByAntenna4.ReadOnly = true;
            this.WasDetectedByAntenna4.Resizable = DataGridViewTriState.False;
            // 
            // EpcColumn
            // 
            this.EpcColumn.DataPropertyName = "Epc";
            this.EpcColumn.FillWeight = 113.9798F;
            resources.ApplyResources(this.EpcColumn, "EpcColumn");
            this.EpcColumn.Name = "EpcColumn";
            this.EpcColumn.ReadOnly = true;
            // 
            // TidColumn
            // 
            this.TidColumn.DataPropertyName = "Tid";
            this.TidColumn.FillWeight = 113.9798F;
            resources.ApplyResources(this.TidColumn, "TidColumn");
            this.TidColumn.Name = "TidColumn";
            this.TidColumn.ReadOnly = true;
            // 
            // UserDataColumn
            // 
            this.UserDataColumn.DataPropertyName = "UserData";
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.UserDataColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.UserDataColumn.FillWeight = 113.9798F;
            resources.ApplyResources(this.UserDataColumn, "UserDataColumn");
            this.UserDataColumn.Name = "UserDataColumn";
            this.UserDataColumn.ReadOnly = true;
            // 
            // RSSI_Column
            // 
            this.RSSI_Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.RSSI_Column.DataPropertyName = "RSSI";
            this.RSSI_Column.FillWeight = 30F;
            resources.ApplyResources(this.RSSI_Column, "RSSI_Column");
            this.RSSI_Column.MaxInputLength = 30;
            this.RSSI_Column.Name = "RSSI_Column";
            this.RSSI_Column.ReadOnly = true;
            this.RSSI_Column.Resizable = DataGridViewTriState.False;
            // 
            // CountColumn
            // 
            this.CountColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.CountColumn.DataPropertyName = "Count";
            this.CountColumn.FillWeight = 99.64314F;
            resources.ApplyResources(this.CountColumn, "CountColumn");
            this.CountColumn.Name = "CountColumn";
            this.CountColumn.ReadOnly = true;
            this.CountColumn.Resizable = DataGridViewTriState.False;
            // 
            // CyclesColumn
            // 
            this.CyclesColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            this.CyclesColumn.DataPropertyName = "Cycles";
            this.CyclesColumn.FillWeight = 99.64314F;
            resources.ApplyResources(this.CyclesColumn, "CyclesColumn");
            this.CyclesColumn.Name = "CyclesColumn";
            this.CyclesColumn.ReadOnly = true;
            this.CyclesColumn.Resizable = DataGridViewTriState.False;
            // 
            // LastSeenColumn
            // 
            this.LastSeenColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            this.LastSeenColumn.DataPropertyName = "LastSeen";
            dataGridViewCellStyle2.Format = "T";
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            this.LastSeenColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.LastSeenColumn.FillWeight = 99.64314F;
            resources.ApplyResources(this.LastSeenColumn, "LastSeenColumn");
            this.LastSeenColumn.Name = "LastSeenColumn";
            this.LastSeenColumn.ReadOnly = true;
            this.LastSeenColumn.Resizable = DataGridViewTriState.False;
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            ApplyHelp(resources, this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] {
                this.readThisTagToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            ApplyShowHelp(resources, this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // readThisTagToolStripMenuItem
            // 
            resources.ApplyResources(this.readThisTagToolStripMenuItem, "readThisTagToolStripMenuItem");
            this.readThisTagToolStripMenuItem.Name = "readThisTagToolStripMenuItem";
            this.readThisTagToolStripMenuItem.Click += new EventHandler(this.readThisTagToolStripMenuItem_Click);
            // 
            // pnlFilters
            // 
            resources.ApplyResources(this.pnlFilters, "pnlFilters");
            ApplyHelp(resources, this.pnlFilters, "pnlFilters");
            this.pnlFilters.Name = "pnlFilters";
            ApplyShowHelp(resources, this.pnlFilters, "pnlFilters");
            // 
            // pnlButton
            // 
            resources.ApplyResources(this.pnlButton, "pnlButton");
            this.pnlButton.Controls.Add(this.btnSearchTags);
            ApplyHelp(resources, this.pnlButton, "pnlButton");
            this.pnlButton.Name = "pnlButton";
            ApplyShowHelp(resources, this.pnlButton, "pnlButton");
            // 
            // btnSearchTags
            // 
            resources.ApplyResources(this.btnSearchTags, "btnSearchTags");
            this.btnSearchTags.BackColor = Color.White;
            this.btnSearchTags.BaseColor = Color.White;
            this.btnSearchTags.ButtonColor = Color.DarkGray;
            this.btnSearchTags.CornerRadius = 4;
            this.btnSearchTags.DialogResult = DialogResult.None;
            this.btnSearchTags.ForeColor = Color.Black;
            this.btnSearchTags.GlowColor = Color.LightGreen;
            ApplyHelp(resources, this.btnSearchTags, "btnSearchTags");
            this.btnSearchTags.IsGlow = true;
            this.btnSearchTags.Name = "btnSearchTags";
            ApplyShowHelp(resources, this.btnSearchTags, "btnSearchTags");
            this.btnSearchTags.Click += new EventHandler(this.btnSearchTags_Click);
            // 
            // grpOtherSettings
            // 
            resources.ApplyResources(this.grpOtherSettings, "grpOtherSettings");
            this.grpOtherSettings.Controls.Add(this.chkEpcConformance);
            ApplyHelp(resources, this.grpOtherSettings, "grpOtherSettings");
            this.grpOtherSettings.Name = "grpOtherSettings";
            ApplyShowHelp(resources, this.grpOtherSettings, "grpOtherSettings");
            this.grpOtherSettings.TabStop = false;
            // 
            // chkEpcConformance
            // 
            resources.ApplyResources(this.chkEpcConformance, "chkEpcConformance");
            this.chkEpcConformance.Checked = true;
            this.chkEpcConformance.CheckState = CheckState.Checked;
            ApplyHelp(resources, this.chkEpcConformance, "chkEpcConformance");
            this.chkEpcConformance.Name = "chkEpcConformance";
            ApplyShowHelp(resources, this.chkEpcConformance, "chkEpcConformance");
            this.chkEpcConformance.UseVisualStyleBackColor = true;
            // 
            // grpScanType
            // 
            resources.ApplyResources(this.grpScanType, "grpScanType");
            this.grpScanType.Controls.Add(this.chkbLoopFilter);
            this.grpScanType.Controls.Add(this.rdScanAsynchronously);
            this.grpScanType.Controls.Add(this.rdScanOnce);
            this.grpScanType.Controls.Add(this.rdScanRepeatedly);
            this.grpScanType.Controls.Add(this.lblInterval);
            this.grpScanType.Controls.Add(this.numScanTime);
            ApplyHelp(resources, this.grpScanType, "grpScanType");
            this.grpScanType.Name = "grpScanType";
            ApplyShowHelp(resources, this.grpScanType, "grpScanType");
            this.grpScanType.TabStop = false;
            // 
            // chkbLoopFilter
            // 
            resources.ApplyResources(this.chkbLoopFilter, "chkbLoopFilter");
            ApplyHelp(resources, this.chkbLoopFilter, "chkbLoopFilter");
            this.chkbLoopFilter.Name = "chkbLoopFilter";
            ApplyShowHelp(resources, this.chkbLoopFilter, "chkbLoopFilter");
            this.chkbLoopFilter.UseVisualStyleBackColor = true;
            // 
            // rdScanAsynchronously
            // 
            resources.ApplyResources(this.rdScanAsynchronously, "rdScanAsynchronously");
            ApplyHelp(resources, this.rdScanAsynchronously, "rdScanAsynchronously");
            this.rdScanAsynchronously.Name = "rdScanAsynchronously";
            ApplyShowHelp(resources, this.rdScanAsynchronously, "rdScanAsynchronously");
            this.rdScanAsynchronously.UseVisualStyleBackColor = true;
            this.rdScanAsynchronously.CheckedChanged += new EventHandler(this.OnScanTypeChanged);
            // 
            // rdScanOnce
            // 
            resources.ApplyResources(this.rdScanOnce, "rdScanOnce");
            this.rdScanOnce.Checked = true;
            ApplyHelp(resources, this.rdScanOnce, "rdScanOnce");
            this.rdScanOnce.Name = "rdScanOnce";
            ApplyShowHelp(resources, this.rdScanOnce, "rdScanOnce");
            this.rdScanOnce.TabStop = true;
            this.rdScanOnce.UseVisualStyleBackColor = true;
            this.rdScanOnce.CheckedChanged += new EventHandler(this.OnScanTypeChanged);
            // 
            // rdScanRepeatedly
            // 
            resources.ApplyResources(this.rdScanRepeatedly, "rdScanRepeatedly");
            ApplyHelp(resources, this.rdScanRepeatedly, "rdScanRepeatedly");
            this.rdScanRepeatedly.Name = "rdScanRepeatedly";
            ApplyShowHelp(resources, this.rdScanRepeatedly, "rdScanRepeatedly");
            this.rdScanRepeatedly.UseVisualStyleBackColor = true;
            this.rdScanRepeatedly.CheckedChanged += new EventHandler(this.OnScanTypeChanged);
            // 
            // lblInterval
            // 
            resources.ApplyResources(this.lblInterval, "lblInterval");
            ApplyHelp(resources, this.lblInterval, "lblInterval");
            this.lblInterval.Name = "lblInterval";
            ApplyShowHelp(resources, this.lblInterval, "lblInterval");
            // 
            // numScanTime
            // 
            resources.ApplyResources(this.numScanTime, "numScanTime");
            ApplyHelp(resources, this.numScanTime, "numScanTime");
            this.numScanTime.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
            this.numScanTime.Name = "numScanTime";
            ApplyShowHelp(resources, this.numScanTime, "numScanTime");
            this.numScanTime.Value = new decimal(new int[] { 50, 0, 0, 0 });
            // 
            // grpWhatToRead
            // 
            resources.ApplyResources(this.grpWhatToRead, "grpWhatToRead");
            this.grpWhatToRead.Controls.Add(this.rdReadEpcTid);
            this.grpWhatToRead.Controls.Add(this.rdReadEpcUser);
            this.grpWhatToRead.Controls.Add(this.rdReadTid);
            this.grpWhatToRead.Controls.Add(this.rdReadEpc);
            ApplyHelp(resources, this.grpWhatToRead, "grpWhatToRead");
            this.grpWhatToRead.Name = "grpWhatToRead";
            ApplyShowHelp(resources, this.grpWhatToRead, "grpWhatToRead");
            this.grpWhatToRead.TabStop = false;
            // 
            // rdReadEpcTid
            // 
            resources.ApplyResources(this.rdReadEpcTid, "rdReadEpcTid");
            ApplyHelp(resources, this.rdReadEpcTid, "rdReadEpcTid");
            this.rdReadEpcTid.Name = "rdReadEpcTid";
            ApplyShowHelp(resources, this.rdReadEpcTid, "rdReadEpcTid");
            this.rdReadEpcTid.UseVisualStyleBackColor = true;
            this.rdReadEpcTid.CheckedChanged += new EventHandler(this.OnScanTargetChanged);
            // 
            // rdReadEpcUser
            // 
            resources.ApplyResources(this.rdReadEpcUser, "rdReadEpcUser");
            ApplyHelp(resources, this.rdReadEpcUser, "rdReadEpcUser");
            this.rdReadEpcUser.Name = "rdReadEpcUser";
            ApplyShowHelp(resources, this.rdReadEpcUser, "rdReadEpcUser");
            this.rdReadEpcUser.UseVisualStyleBackColor = true;
            this.rdReadEpcUser.CheckedChanged += new EventHandler(this.OnScanTargetChanged);
            // 
            // rdReadTid
            // 
            resources.ApplyResources(this.rdReadTid, "rdReadTid");
            ApplyHelp(resources, this.rdReadTid, "rdReadTid");
            this.rdReadTid.Name = "rdReadTid";
            ApplyShowHelp(resources, this.rdReadTid, "rdReadTid");
            this.rdReadTid.UseVisualStyleBackColor = true;
            this.rdReadTid.CheckedChanged += new EventHandler(this.OnScanTargetChanged);
            // 
            // rdReadEpc
            // 
            resources.ApplyResources(this.rdReadEpc, "rdReadEpc");
            this.rdReadEpc.Checked = true;
            ApplyHelp(resources, this.rdReadEpc, "rdReadEpc");
            this.rdReadEpc.Name = "rdReadEpc";
            ApplyShowHelp(resources, this.rdReadEpc, "rdReadEpc");
            this.rdReadEpc.TabStop = true;
            this.rdReadEpc.UseVisualStyleBackColor = true;
            this.rdReadEpc.CheckedChanged += new EventHandler(this.OnScanTargetChanged);
            // 
            // grpTags
            // 
            resources.ApplyResources(this.grpTags, "grpTags");
            this.grpTags.Controls.Add(this.dgListOfTags);
            ApplyHelp(resources, this.grpTags, "grpTags");
            this.grpTags.Name = "grpTags";
            ApplyShowHelp(resources, this.grpTags, "grpTags");
            this.grpTags.TabStop = false;
            // 
            // tblMain
            // 
            resources.ApplyResources(this.tblMain, "tblMain");
            this.tblMain.Controls.Add(this.grpTags, 0, 0);
            this.tblMain.Controls.Add(this.tblSettings, 1, 0);
            ApplyHelp(resources, this.tblMain, "tblMain");
            this.tblMain.Name = "tblMain";
            ApplyShowHelp(resources, this.tblMain, "tblMain");
            // 
            // tblSettings
            // 
            resources.ApplyResources(this.tblSettings, "tblSettings");
            this.tblSettings.Controls.Add(this.pnlButton, 0, 4);
            this.tblSettings.Controls.Add(this.grpWhatToRead, 0, 0);
            this.tblSettings.Controls.Add(this.grpOtherSettings, 0, 2);
            this.tblSettings.Controls.Add(this.grpScanType, 0, 1);
            this.tblSettings.Controls.Add(this.panel1, 0, 3);
            ApplyHelp(resources, this.tblSettings, "tblSettings");
            this.tblSettings.Name = "tblSettings";
            ApplyShowHelp(resources, this.tblSettings, "tblSettings");
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Controls.Add(this.chkLogToFile);
            ApplyHelp(resources, this.panel1, "panel1");
            this.panel1.Name = "panel1";
            ApplyShowHelp(resources, this.panel1, "panel1");
            // 
            // chkLogToFile
            // 
            resources.ApplyResources(this.chkLogToFile, "chkLogToFile");
            ApplyHelp(resources, this.chkLogToFile, "chkLogToFile");
            this.chkLogToFile.Name = "chkLogToFile";
            ApplyShowHelp(resources, this.chkLogToFile, "chkLogToFile");
            this.chkLogToFile.UseVisualStyleBackColor = true;
            // 
            // helpProvider1
            // 
            resources.ApplyResources(this.helpProvider1, "helpProvider1");
            // 
            // ScanView
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Inherit;
            this.Controls.Add(this.tblMain);
            this.Controls.Add(this.pnlFilters);
            ApplyHelp(resources, this, "$this");
            this.Name = "ScanView";
            ApplyShowHelp(resources, this, "$this");
            ((ISupportInitialize)(this.dgListOfTags)).EndInit();
            ((ISupportInitialize)(this.bindingSource1)).EndInit();
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnlButton.ResumeLayout(false);
            this.grpOtherSettings.ResumeLayout(false);
            this.grpOtherSettings.PerformLayout();
            this.grpScanType.ResumeLayout(false);
            this.grpScanType.PerformLayout();
            ((ISupportInitialize)(this.numScanTime)).EndInit();
            this.grpWhatToRead.ResumeLayout(false);
            this.grpWhatToRead.PerformLayout();
            this.grpTags.ResumeLayout(false);
            this.tblMain.ResumeLayout(false);
            this.tblMain.PerformLayout();
            this.tblSettings.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
