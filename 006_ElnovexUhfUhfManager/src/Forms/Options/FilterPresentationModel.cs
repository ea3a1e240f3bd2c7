/*
 * Holds the static tag filter for an options page (an EPC range and byte pattern, a TID range and
 * byte pattern, and an RSSI window) and moves it between saved settings, the bound page and the
 * device through Program.Controller. Settings come in through the LoadSettingsEvent handler and go
 * out through the SaveSettingsEvent handler. In the settings, tag data is kept as dash-separated
 * hex strings; in this model it is kept as byte collections. Send builds a T_Filter and writes it
 * to the device only when IsEnabled_Expert is true, while Receive always reads it back and updates
 * both the bound properties and the configuration copy. The three event subscriptions taken in the
 * constructor stay active until Dispose is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Be.Windows.Forms;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.Driver.Parameters.Normal;
using SyriLin;
using System.ComponentModel;

namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    /// <summary>
    /// Inherits the Send and Receive hooks and the SendParameter, ReceiveParameter and UI_Context
    /// helpers from ParameterSet, which receives the same event aggregator.
    /// </summary>
    public class FilterPresentationModel : ParameterSet, INotifyPropertyChanged, IDisposable
    {
        #region Events

        /// <summary>
        /// Raised after EPC_Data_Content has been refilled in place; the property setter is not
        /// called then, so this event is how a view learns that the bytes changed.
        /// </summary>
        public event System.EventHandler EPC_Data_ValueChanged;
        public event System.EventHandler TID_Data_ValueChanged;

        #endregion Events

        /// <summary>
        /// Every branch of the constructor overwrites this, so its initial value is never what a
        /// caller reads.
        /// </summary>
        private bool _isEnabled_Expert = true;

        /// <summary>
        /// Set by Dispose(bool) so that a repeated Dispose call returns without unsubscribing a
        /// second time.
        /// </summary>
        private bool IsDisposed_obj = false;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Receive writes values read from the device into this service's StaticFilterSettings as
        /// well as into the bound properties.
        /// </summary>
        public readonly IConfigurationService ConfigurationService_obj;
        
        private readonly IEventAggregator EventAggregator_obj;

        /// <summary>
        /// Each token comes from one Subscribe call in the constructor, and Dispose passes it back
        /// to the matching event's Unsubscribe.
        /// </summary>
        private SubscriptionToken EventToken1_obj;
        private SubscriptionToken EventToken2_obj;
        private SubscriptionToken EventToken3_obj;

        #region Fields

        /// <summary>
        /// IsEnabled_Expert: value.
        /// </summary>
        public virtual bool IsEnabled_Expert
        {
            get { return _isEnabled_Expert; }
            set { _isEnabled_Expert = value; }
        }       

        #region Field: TID_BitAddress
        /// <summary>
        /// Property: TID_BitAddress
        /// </summary>
        public virtual int TID_BitAddress
        { get; set; }
        #endregion

        #region Field: TID_BitLength
        /// <summary>
        /// Property: TID_BitLength
        /// </summary>
        public virtual int TID_BitLength
        { get; set; }
        #endregion

        #region Field: TID_Data_Content
        /// <summary>
        /// Property: TID_Data_Content
        /// </summary>
        public virtual ByteCollection TID_Data_Content
        { get; set; }
        #endregion

        #region Field: RSSI_Max

        /// <summary>
        /// RSSI_Min and RSSI_Max are copied between settings, T_Filter and the device as given;
        /// nothing here checks that the minimum is below the maximum.
        /// </summary>
        public virtual int RSSI_Max
        { get; set; }

        #endregion

        #region Field: RSSI_Min

        public virtual int RSSI_Min
        { get; set; }

        #endregion

        #region Field: EPC_BitAddress
        /// <summary>
        /// Property: EPC_BitAddress
        /// </summary>
        public virtual int EPC_BitAddress
        {
            // No code here checks the EPC or TID bit address and length against the number of
            // bytes in the matching data collection, so values such as a length of 12 with 5 data
            // bytes pass through unchanged.
            get;
            set;
        }
        #endregion

        #region Field: EPC_BitLength
        /// <summary>
        /// Property: EPC_BitLength
        /// </summary>
        public virtual int EPC_BitLength
        { get; set; }
        #endregion

        #region Field: EPC_Data_Content
        /// <summary>
        /// Property: EPC_Data_Content
        /// </summary>
        public virtual ByteCollection EPC_Data_Content
        { get; set; }
        #endregion

        #endregion

        public FilterPresentationModel(IConfigurationService configurationService, IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "FilterPresentationModel", "" });

            ConfigurationService_obj = configurationService;

            EventAggregator_obj = eventAggregator;

            // Both collections are created before subscribing, so a settings event handled right
            // away finds them non-null for Clear and AddRange.
            TID_Data_Content = new ByteCollection();
            EPC_Data_Content = new ByteCollection();

            EventToken1_obj = eventAggregator.GetEvent<LoadSettingsEvent>().Subscribe(OnLoadSettings);
            EventToken2_obj = eventAggregator.GetEvent<SaveSettingsEvent>().Subscribe(OnSaveSettings);
            EventToken3_obj = eventAggregator.GetEvent<LoadDefaultSettingsEvent>().Subscribe(OnLoadDefaultSettings);

            // Expert rights are decided once, here, and are never recomputed. They are true only
            // for the BIS_U_61xx_007 protocol combined with expert or admin login. Every other
            // protocol or login level gets a read-only filter page.
            if (Program.Curr_ProtocolType == Elnovex.Uhf.Driver.ENum_ProtocolType.BIS_U_61xx_007)
            {
                //login : 0 - unknown, 1 - user, 2 - expert, 3 - admin

                if (Program.CurrentLoginLevel == Elnovex.Uhf.Driver.Communication.LoginLevelEnum.admin
                 || Program.CurrentLoginLevel == Elnovex.Uhf.Driver.Communication.LoginLevelEnum.expert)
                {
                    this.IsEnabled_Expert = true;
                }
                else
                {
                    this.IsEnabled_Expert = false;
                }
            }
            else
            {
                this.IsEnabled_Expert = false;
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "FilterPresentationModel", "" });
        }

        /// <summary>
        /// Runs only if Dispose() was never called, because Dispose suppresses finalization; it
        /// passes false so that managed objects such as the aggregator are not touched.
        /// </summary>
        ~FilterPresentationModel()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "~FilterPresentationModel", "" });

            //クリーンアップ処理
            // C++ DESTRUCTOR semantics
            Dispose(false);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "~FilterPresentationModel", "" });
        }

        public void Dispose()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Dispose", "" });

            //クリーンアップ処理
            Dispose(true);
            GC.SuppressFinalize(this);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Dispose", "" });
        }

        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });

            //クリーンアップ処理

            if (!this.IsDisposed_obj)
            {
                // Unsubscribing happens only on the explicit Dispose path; during finalization
                // other managed objects may already have been finalized, so they are left alone.
                if (disposing)
                {
                    // dispose managed resources
                    EventAggregator_obj.GetEvent<LoadSettingsEvent>().Unsubscribe(EventToken1_obj);
                    EventAggregator_obj.GetEvent<SaveSettingsEvent>().Unsubscribe(EventToken2_obj);
                    EventAggregator_obj.GetEvent<LoadDefaultSettingsEvent>().Unsubscribe(EventToken3_obj);
                }

                // Set on both paths, so any later call does nothing but trace.
                this.IsDisposed_obj = true;
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Dispose", "", "disposing: " + disposing.ToString() });
        }

        /// <summary>
        /// Copies StaticFilterSettings into the bound properties. Any exception, for example from
        /// the hex conversion, is only traced as a warning, and values assigned before it stay. If
        /// the EPC string fails, EPC_Data_Content is already empty, and the TID and RSSI values
        /// keep their old contents.
        /// </summary>
        private void OnLoadSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "OnLoadSettings", "" });

            try
            {
                EPC_BitAddress = parameters.StaticFilterSettings.EPC_BitAddress;
                EPC_BitLength = parameters.StaticFilterSettings.EPC_BitLen;
                EPC_Data_Content.Clear();
                // The "-" separator matches what BitConverter.ToString writes in OnSaveSettings,
                // so the text "E2-00-34" round-trips to the bytes 0xE2, 0x00 and 0x34.
                byte[] bytes = Converters.HexStringToArray(parameters.StaticFilterSettings.EPC_Data, "-");
                EPC_Data_Content.AddRange(bytes);
                // Raised only after AddRange, so handlers see the complete new byte content.
                Raise_EPC_Data_Changed();
                
                TID_BitAddress = parameters.StaticFilterSettings.TID_BitAddress;
                TID_BitLength = parameters.StaticFilterSettings.TID_BitLen;
                TID_Data_Content.Clear();
                bytes = Converters.HexStringToArray(parameters.StaticFilterSettings.TID_Data, "-");
                TID_Data_Content.AddRange(bytes);
                Raise_TID_Data_Changed();

                RSSI_Min = parameters.StaticFilterSettings.RSSI_Min;
                RSSI_Max = parameters.StaticFilterSettings.RSSI_Max;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "FilterPresentationModel", "OnLoadSettings", "", ex.Message });
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "OnLoadSettings", "" });
        }

        /// <summary>
        /// Only traces; doRefresh is not read, and the filter values keep whatever they held
        /// before.
        /// </summary>
        private void OnLoadDefaultSettings(bool doRefresh)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "OnLoadDefaultSettings", "" });


            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "OnLoadDefaultSettings", "" });
        }

        /// <summary>
        /// The reverse of OnLoadSettings: writes the current page values into the supplied
        /// Parameters. On an exception, fields already written stay in parameters and the rest keep
        /// their earlier values.
        /// </summary>
        private void OnSaveSettings(Parameters parameters)
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "OnSaveSettings", "" });

            try
            {
                parameters.StaticFilterSettings.EPC_BitAddress = EPC_BitAddress;
                parameters.StaticFilterSettings.EPC_BitLen = EPC_BitLength;
                // BitConverter.ToString gives upper-case hex pairs joined by dashes; for example,
                // the bytes 0x30 and 0x08 give "30-08", and an empty collection gives an empty
                // string.
                var epcString = BitConverter.ToString(EPC_Data_Content.ToArray());
                parameters.StaticFilterSettings.EPC_Data = epcString;

                parameters.StaticFilterSettings.TID_BitAddress = TID_BitAddress;
                parameters.StaticFilterSettings.TID_BitLen = TID_BitLength;
                var tidString = BitConverter.ToString(TID_Data_Content.ToArray());
                parameters.StaticFilterSettings.TID_Data = tidString;

                parameters.StaticFilterSettings.RSSI_Min = RSSI_Min;
                parameters.StaticFilterSettings.RSSI_Max = RSSI_Max;
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "FilterPresentationModel", "OnSaveSettings", "", ex.Message });
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "OnSaveSettings", "" });
        }

        /// <summary>
        /// Builds the complete T_Filter from the properties each time but hands it to the device
        /// only when IsEnabled_Expert is true; RaiseSendCompleted is called in both cases, so a
        /// non-expert send completes without writing anything.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Send", "" });

            // With a single item worth 100, progress goes from 0 to 100, and Convert.ToInt32
            // passes 100 for this one step.
            double progress_local = 0;
            const double item_progress = 100;

            var static_filter = new T_Filter();
            static_filter.EPC_BitAddress = EPC_BitAddress;
            static_filter.EPC_BitLen = EPC_BitLength;
            static_filter.EPC_Data = EPC_Data_Content.ToArray();

            static_filter.TID_BitAddress = TID_BitAddress;
            static_filter.TID_BitLen = TID_BitLength;
            static_filter.TID_Data = TID_Data_Content.ToArray();

            static_filter.RSSI_Max = RSSI_Max;
            static_filter.RSSI_Min = RSSI_Min;

            if (IsEnabled_Expert)
            {
                progress_local += item_progress;
                // The controller call is wrapped in a lambda so that SendParameter decides when it
                // runs; the lambda captures the static_filter built above.
                SendParameter(() => { Program.Controller.SetParam_DefStaticFilter(static_filter); }, Convert.ToInt32(progress_local), "Static Filter");
            }

            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Send", "" });
        }

        /// <summary>
        /// Unlike Send, this reads the filter from the device whatever IsEnabled_Expert holds.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Receive", "" });

            double progress_local = 0;
            const double item_progress = 100;

            // Assigned inside the lambda; the UI_Context.Send delegates that follow read it
            // through the same captured variable.
            T_Filter filter = null;

            progress_local += item_progress;
            ReceiveParameter(() =>
            {
                filter = Program.Controller.GetParam_DefStaticFilter();

                // Each bound property is set through UI_Context.Send, while its configuration
                // counterpart is assigned directly in the lambda; the pairs are handled in the
                // order TID, EPC, RSSI.
                UI_Context.Send((state) => { TID_BitAddress = filter.TID_BitAddress; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.TID_BitAddress = filter.TID_BitAddress;

                UI_Context.Send((state) => { TID_BitLength = filter.TID_BitLen; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.TID_BitLen = filter.TID_BitLen;

                UI_Context.Send((state) => { TID_Data_Content.Clear(); }, null);
                // When the device returns null TID data, the collection is left empty, but the
                // stored TID_Data string keeps its previous value, so the settings and the page
                // can differ until the next save.
                if (filter.TID_Data != null)
                {
                    UI_Context.Send((state) => { TID_Data_Content.AddRange(filter.TID_Data); }, null);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.TID_Data = BitConverter.ToString(filter.TID_Data);
                }

                // Raised whether or not data arrived, so a view also refreshes when the collection
                // was only cleared.
                UI_Context.Send((state) => { Raise_TID_Data_Changed(); }, null);

                UI_Context.Send((state) => { EPC_BitAddress = filter.EPC_BitAddress; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.EPC_BitAddress = filter.EPC_BitAddress;

                UI_Context.Send((state) => { EPC_BitLength = filter.EPC_BitLen; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.EPC_BitLen = filter.EPC_BitLen;

                UI_Context.Send((state) => { EPC_Data_Content.Clear(); }, null);
                if (filter.EPC_Data != null)
                {
                    UI_Context.Send((state) => { EPC_Data_Content.AddRange(filter.EPC_Data); }, null);
                    ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.EPC_Data = BitConverter.ToString(filter.EPC_Data);
                }

                // Same pattern as for TID: the clear always happens, while the stored EPC_Data
                // string changes only when the device returned bytes.
                UI_Context.Send((state) => { Raise_EPC_Data_Changed(); }, null);

                UI_Context.Send((state) => { RSSI_Min = filter.RSSI_Min; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.RSSI_Min = filter.RSSI_Min;

                UI_Context.Send((state) => { RSSI_Max = filter.RSSI_Max; }, null);
                ConfigurationService_obj.UhfManagerSettings.Parameters.StaticFilterSettings.RSSI_Max = filter.RSSI_Max;
            }, Convert.ToInt32(progress_local), "Default Static Filters");

            // Called after ReceiveParameter returns, with null arguments, just as Send does with
            // RaiseSendCompleted.
            RaiseReceiveCompleted(null, null);

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Receive", "" });
        }

        /// <summary>
        /// Raise_EPC_Data_Changed: Signal binding.
        /// </summary>
        private void Raise_EPC_Data_Changed()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Raise_EPC_Data_Changed", "" });

            // Handlers receive null as the EventArgs, so they must not read from it.
            if (this.EPC_Data_ValueChanged != null)
            {
                //call event (property) value.
                this.EPC_Data_ValueChanged(this, null);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Raise_EPC_Data_Changed", "" });
        }

        /// <summary>
        /// Raise_TID_Data_Changed: Signal binding.
        /// </summary>
        private void Raise_TID_Data_Changed()
        {
            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "FilterPresentationModel", "Raise_TID_Data_Changed", "" });

            // Called from OnLoadSettings directly and, through UI_Context.Send, from Receive.
            if (this.TID_Data_ValueChanged != null)
            {
                //call event (property) value.
                this.TID_Data_ValueChanged(this, null);
            }

            Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "FilterPresentationModel", "Raise_TID_Data_Changed", "" });
        }
    }
}
