/*
 * Edits the antenna settings of a UHF reader and moves them to and from the device through
 * Program.Controller. The settings are four per-port models (power, active state, cable loss,
 * gain), eight multiplex rows (port and exposure time), and one selected antenna for each of the
 * sync and async modes, kept as five mutually exclusive flags per mode. Send reads all of this,
 * turns it into controller calls and reports progress in steps of 10. Receive reads the device
 * values back in the same order and writes them into the models through UI_Context. While
 * AreAntennasSynchronized is true, a power edit on one port is copied to the other three.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq.Expressions;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// A ParameterSet whose Send and Receive overrides are the two directions of transfer. The
    /// constructor fixes the array sizes (4 ports, 8 multiplex rows) that both overrides index
    /// without checking.
    /// </summary>
    public class AntennaSettingsPresentationModel : Domain.ParameterSet, INotifyPropertyChanged
    {
        public virtual event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Kept alongside the copy handed to the base constructor.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Every per-port model is created here and subscribed here, so replacing an element of
        /// SingleAntennaSettingsPresentationModels later would leave the new model without the
        /// power-copy handler.
        /// </summary>
        public AntennaSettingsPresentationModel(IEventAggregator eventAggregator, Factory<MultiplexSequenceAndExposureTimePresentationModel> msaetFactory, Factory<SingleAntennaSettingsPresentationModel> sapmFactory)
            : base(eventAggregator)
        {
            this.eventAggregator = eventAggregator;

            // One row per multiplex step. A SelectedAntennaIndex of 0 marks an empty row, which
            // Send skips and Receive writes for unused rows.
            MSAETs = new MultiplexSequenceAndExposureTimePresentationModel[8];
            for (int i = 0; i < 8; i++)
            {
                this.MSAETs[i] = msaetFactory.Create();
            }

            SingleAntennaSettingsPresentationModels = new SingleAntennaSettingsPresentationModel[4];
            for (int i = 0; i < 4; ++i)
            {
                // Index i here maps to device port i + 1 in Send and Receive.
                SingleAntennaSettingsPresentationModels[i] = sapmFactory.Create();
                SingleAntennaSettingsPresentationModels[i].PropertyChanged += OnSingleAntennaSettingsChanged;
            }

            // Both modes start at All, so "All" is selected until values are received.
            ChangeSyncModeAntenna(AntennaModeEnum.All, true);
            ChangeAsyncModeAntenna(AntennaModeEnum.All, true);
        }

        /// <summary>
        /// Assumed by Send and Receive to hold exactly eight rows.
        /// </summary>
        public virtual MultiplexSequenceAndExposureTimePresentationModel[] MSAETs { get; set; }


        /// <summary>
        /// Gets or sets the single antenna SettingsPresentationModels.
        /// </summary>
        /// <value>Die single antenna SettingsPresentationModels.</value>
        public virtual SingleAntennaSettingsPresentationModel[] SingleAntennaSettingsPresentationModels { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether synchronized.
        /// </summary>
        /// <value>
        ///   <c>true</c> if synchronized; otherwise, <c>false</c>.
        /// </value>
        public virtual bool AreAntennasSynchronized { get; set; }

        /// <summary>Ermittelt wert, der angibt, ob IsSyncAntennaModeSetTo1 ist.</summary>
        /// <value>Der wert, der angibt, ob IsSyncAntennaModeSetTo1 ist.</value>
        public virtual bool IsSyncAntennaModeSetTo1
        {
            get
            {
                return this.isSyncAntennaModeSetTo1;
            }
            set
            {
                this.isSyncAntennaModeSetTo1 = value;
            }
        }
        /// <summary>Ermittelt wert, der angibt, ob IsSyncAntennaModeSetTo2 ist.</summary>
        /// <value>Der wert, der angibt, ob IsSyncAntennaModeSetTo2 ist.</value>
        public virtual bool IsSyncAntennaModeSetTo2
        {
            get
            {
                return this.isSyncAntennaModeSetTo2;
            }
            set
            {
                this.isSyncAntennaModeSetTo2 = value;
            }
        }
        /// <summary>Ermittelt wert, der angibt, ob IsSyncAntennaModeSetTo3 ist.</summary>
        /// <value>Der wert, der angibt, ob IsSyncAntennaModeSetTo3 ist.</value>
        public virtual bool IsSyncAntennaModeSetTo3
        {
            get
            {
                return this.isSyncAntennaModeSetTo3;
            }
            set
            {
                this.isSyncAntennaModeSetTo3 = value;
            }
        }
        /// <summary>Ermittelt wert, der angibt, ob IsSyncAntennaModeSetTo4 ist.</summary>
        /// <value>Der wert, der angibt, ob IsSyncAntennaModeSetTo4 ist.</value>
        public virtual bool IsSyncAntennaModeSetTo4
        {
            get
            {
                return this.isSyncAntennaModeSetTo4;
            }
            set
            {
                this.isSyncAntennaModeSetTo4 = value;
            }
        }

        /// <summary>Ermittelt wert, der angibt, ob IsSyncAntennaModeSetToAll ist.</summary>
        /// <value>Der wert, der angibt, ob IsSyncAntennaModeSetToAll ist.</value>
        public virtual bool IsSyncAntennaModeSetToAll
        {
            get
            {
                return this.isSyncAntennaModeSetToAll;
            }
            set
            {
                this.isSyncAntennaModeSetToAll = value;
            }
        }

        /// <summary>Ermittelt wert, der angibt, ob IsAsyncAntennaModeSetTo1 ist.</summary>
        /// <value>Der wert, der angibt, ob IsAsyncAntennaModeSetTo1 ist.</value>
        public virtual bool IsAsyncAntennaModeSetTo1
        {
            get
            {
                return this.isAsyncAntennaModeSetTo1;
            }
            set
            {
                this.isAsyncAntennaModeSetTo1 = value;
            }
        }

        /// <summary>Ermittelt wert, der angibt, ob IsAsyncAntennaModeSetTo2 ist.</summary>
        /// <value>Der wert, der angibt, ob IsAsyncAntennaModeSetTo2 ist.</value>
        public virtual bool IsAsyncAntennaModeSetTo2
        {
            get
            {
                return this.isAsyncAntennaModeSetTo2;
            }
            set
            {
                this.isAsyncAntennaModeSetTo2 = value;
            }
        }
        /// <summary>Ermittelt wert, der angibt, ob IsAsyncAntennaModeSetTo3 ist.</summary>
        /// <value>Der wert, der angibt, ob IsAsyncAntennaModeSetTo3 ist.</value>
        public virtual bool IsAsyncAntennaModeSetTo3
        {
            get
            {
                return this.isAsyncAntennaModeSetTo3;
            }
            set
            {
                this.isAsyncAntennaModeSetTo3 = value;
            }
        }
        /// <summary>Ermittelt wert, der angibt, ob IsAsyncAntennaModeSetTo4 ist.</summary>
        /// <value>Der wert, der angibt, ob IsAsyncAntennaModeSetTo4 ist.</value>
        public virtual bool IsAsyncAntennaModeSetTo4
        {
            get
            {
                return this.isAsyncAntennaModeSetTo4;
            }
            set
            {
                this.isAsyncAntennaModeSetTo4 = value;
            }
        }

        /// <summary>Ermittelt wert, der angibt, ob IsAsyncAntennaModeSetToAll ist.</summary>
        /// <value>Der wert, der angibt, ob IsAsyncAntennaModeSetToAll ist.</value>
        public virtual bool IsAsyncAntennaModeSetToAll
        {
            get
            {
                return this.isAsyncAntennaModeSetToAll;
            }
            set
            {
                this.isAsyncAntennaModeSetToAll = value;
            }
        }



        /// <summary>
        /// Backing fields for the ten mode flags. After ChangeSyncModeAntenna or
        /// ChangeAsyncModeAntenna, at most one flag in each group of five is true.
        /// </summary>
        private bool isSyncAntennaModeSetTo1;
        private bool isSyncAntennaModeSetTo2;
        private bool isSyncAntennaModeSetTo3;
        private bool isSyncAntennaModeSetTo4;
        private bool isSyncAntennaModeSetToAll;
        private bool isAsyncAntennaModeSetTo1;
        private bool isAsyncAntennaModeSetTo2;
        private bool isAsyncAntennaModeSetTo3;
        private bool isAsyncAntennaModeSetTo4;
        private bool isAsyncAntennaModeSetToAll;



        /// <summary>
        /// Handles PropertyChanged from any of the four port models. It acts only on a power change
        /// while synchronization is on, and pushes the sender's power to the other three ports.
        /// </summary>
        private void OnSingleAntennaSettingsChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.AreAntennasSynchronized)
            {
                var source = (SingleAntennaSettingsPresentationModel)sender;
                // The property name is taken from a lambda over AntennaPowerInDBm rather than
                // written as a string, so the comparison follows that property by reference.
                if (e.PropertyName == ReflectionHelper.PropertyOf<Func<decimal>>(() => source.AntennaPowerInDBm).Name)
                {
                    foreach (var presentationModel in SingleAntennaSettingsPresentationModels)
                    {
                        // The sender itself is skipped. Only the other three ports are assigned,
                        // and each of them gets the same decimal value.
                        if (presentationModel != source)
                        {
                            presentationModel.AntennaPowerInDBm = source.AntennaPowerInDBm;
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Sets exactly one of the five sync flags from the selected mode. All maps to the "All"
        /// flag. With true, the values go through the virtual properties; with false, they are
        /// written straight to the fields, bypassing those properties.
        /// </summary>
        public void ChangeSyncModeAntenna(AntennaModeEnum selectedAntenna, bool raiseNotifyPropertyChanged)
        {
            if (raiseNotifyPropertyChanged)
            {
                // For a named mode exactly one of the five flags becomes true. A value that
                // matches none of the five comparisons leaves all five false, and Send then falls
                // back to All.
                this.IsSyncAntennaModeSetTo1 = selectedAntenna == AntennaModeEnum.Antenna1;
                this.IsSyncAntennaModeSetTo2 = selectedAntenna == AntennaModeEnum.Antenna2;
                this.IsSyncAntennaModeSetTo3 = selectedAntenna == AntennaModeEnum.Antenna3;
                this.IsSyncAntennaModeSetTo4 = selectedAntenna == AntennaModeEnum.Antenna4;
                this.IsSyncAntennaModeSetToAll = selectedAntenna == AntennaModeEnum.All;
            }
            else
            {
                this.isSyncAntennaModeSetTo1 = selectedAntenna == AntennaModeEnum.Antenna1;
                this.isSyncAntennaModeSetTo2 = selectedAntenna == AntennaModeEnum.Antenna2;
                this.isSyncAntennaModeSetTo3 = selectedAntenna == AntennaModeEnum.Antenna3;
                this.isSyncAntennaModeSetTo4 = selectedAntenna == AntennaModeEnum.Antenna4;
                this.isSyncAntennaModeSetToAll = selectedAntenna == AntennaModeEnum.All;
            }
        }

        /// <summary>
        /// Same mapping as ChangeSyncModeAntenna, applied to the five async flags. The two modes
        /// are independent, so choosing Antenna2 for sync leaves the async selection unchanged.
        /// </summary>
        public void ChangeAsyncModeAntenna(AntennaModeEnum selectedAntenna, bool raiseNotifyPropertyChanged)
        {
            if (raiseNotifyPropertyChanged)
            {
                this.IsAsyncAntennaModeSetTo1 = selectedAntenna == AntennaModeEnum.Antenna1;
                this.IsAsyncAntennaModeSetTo2 = selectedAntenna == AntennaModeEnum.Antenna2;
                this.IsAsyncAntennaModeSetTo3 = selectedAntenna == AntennaModeEnum.Antenna3;
                this.IsAsyncAntennaModeSetTo4 = selectedAntenna == AntennaModeEnum.Antenna4;
                this.IsAsyncAntennaModeSetToAll = selectedAntenna == AntennaModeEnum.All;
            }
            else
            {
                this.isAsyncAntennaModeSetTo1 = selectedAntenna == AntennaModeEnum.Antenna1;
                this.isAsyncAntennaModeSetTo2 = selectedAntenna == AntennaModeEnum.Antenna2;
                this.isAsyncAntennaModeSetTo3 = selectedAntenna == AntennaModeEnum.Antenna3;
                this.isAsyncAntennaModeSetTo4 = selectedAntenna == AntennaModeEnum.Antenna4;
                this.isAsyncAntennaModeSetToAll = selectedAntenna == AntennaModeEnum.All;
            }
        }


        /// <summary>
        /// Collects every value first, then issues the controller calls in a fixed order: for each
        /// port, power and then cable loss and gain, followed by the multiplex sequence and finally
        /// the antenna mode.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaSettingsPresentationModel", "Send", "");

            int portNumber;
            var portPowers = new double[4];
            var losses = new double[4];
            var gains = new double[4];
            var multiplexSequence = new Collection<PortData>();
            var antennaModeSync = AntennaModeEnum.All;
            var antennaModeAsync = AntennaModeEnum.All;


            for (int i = 0; i < 4; i++)
            {
                // An inactive port is sent with power 0. Receive treats a read-back power of 0 as
                // inactive, so the active state survives a round trip without a separate field.
                portPowers[i] = SingleAntennaSettingsPresentationModels[i].IsActive
                                    ? Convert.ToDouble(SingleAntennaSettingsPresentationModels[i].AntennaPowerInDBm)
                                    : 0;
                losses[i] = Convert.ToDouble(SingleAntennaSettingsPresentationModels[i].Loss);
                gains[i] = Convert.ToDouble(SingleAntennaSettingsPresentationModels[i].Gain);
            }

            // Only non-empty rows are sent, in row order. For example, rows with ports 1, 0, 3, 0,
            // … become a two-entry sequence: port 1, then port 3.
            for (int i = 0; i < 8; i++)
            {
                if (MSAETs[i].SelectedAntennaIndex != 0)
                {

                    // SelectedAntennaIndex is used directly as the port number, so row values 1 to
                    // 4 correspond to ports 1 to 4.
                    var msaet = new PortData { PortNumber = Convert.ToByte(MSAETs[i].SelectedAntennaIndex), TimeInMs = MSAETs[i].TimeInMs };
                    multiplexSequence.Add(msaet);
                }
            }

            // The flags are checked in a fixed priority: port 1 first, "All" last. If several are
            // true, the first one wins. If none is true, the mode stays All.
            if (this.IsSyncAntennaModeSetTo1)
            {
                antennaModeSync = AntennaModeEnum.Antenna1;
            }
            else if (this.IsSyncAntennaModeSetTo2)
            {
                antennaModeSync = AntennaModeEnum.Antenna2;
            }
            else if (this.IsSyncAntennaModeSetTo3)
            {
                antennaModeSync = AntennaModeEnum.Antenna3;
            }
            else if (this.IsSyncAntennaModeSetTo4)
            {
                antennaModeSync = AntennaModeEnum.Antenna4;
            }
            else if (this.IsSyncAntennaModeSetToAll)
            {
                antennaModeSync = AntennaModeEnum.All;
            }

            // Same priority as the sync block: port 1 first and All last, with All kept if no flag
            // is set.
            if (this.IsAsyncAntennaModeSetTo1)
            {
                antennaModeAsync = AntennaModeEnum.Antenna1;
            }            
            else if (this.IsAsyncAntennaModeSetTo2)
            {
                antennaModeAsync = AntennaModeEnum.Antenna2;
            }
            else if (this.IsAsyncAntennaModeSetTo3)
            {
                antennaModeAsync = AntennaModeEnum.Antenna3;
            }
            else if (this.IsAsyncAntennaModeSetTo4)
            {
                antennaModeAsync = AntennaModeEnum.Antenna4;
            }
            else if (this.IsAsyncAntennaModeSetToAll)
            {
                antennaModeAsync = AntennaModeEnum.All;
            }


            // Progress rises by 10 before each of the ten calls: port 1 power at 10 and loss/gain
            // at 20, up to port 4 at 70 and 80, then the multiplex sequence at 90 and the antenna
            // mode at 100.
            var valueForOverallProgress = 0.0;

            for (int i = 0; i < 4; i++)
            {
                portNumber = i + 1;
                valueForOverallProgress += 10;
                // The lambdas capture portNumber and i themselves, not copies. The values they
                // send are right only if SendParameter runs each lambda before the loop changes
                // these variables.
                this.SendParameter(() =>
                    Program.Controller.SetPortPower(portNumber, portPowers[i]),
                                Convert.ToInt32(valueForOverallProgress), Resources.advOptLblPortPowerTxt);
                
                valueForOverallProgress += 10;
                // Loss and gain for one port go in a single call, unlike power, which has its own
                // call.
                this.SendParameter(() => Program.Controller.SetCableLossAndAntennaGain(portNumber, losses[i], gains[i]),
                                    Convert.ToInt32(valueForOverallProgress), Resources.advOptCableLossAndAntennaGain);
            }
            valueForOverallProgress += 10;
            // An empty collection is still sent when every row is 0.
            this.SendParameter(() => Program.Controller.SetPortMultiplexSequenceAndExposureTime(multiplexSequence),
                                Convert.ToInt32(valueForOverallProgress), Resources.advOptPortMultiplexAndExposureTimeTxt);

            valueForOverallProgress += 10;
            // The sync and async selections travel together in one call, after every port setting.
            this.SendParameter(() => Program.Controller.SetAntennaMode(antennaModeSync, antennaModeAsync),
                                Convert.ToInt32(valueForOverallProgress), "AntennaMode");

            // Raised after the last SendParameter call, with null arguments.
            this.RaiseSendCompleted(null, null);
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaSettingsPresentationModel", "Send", "");
        }

        /// <summary>
        /// Reads everything from the controller first and only then touches the models, so a
        /// partial read never leaves half-updated fields. Unlike Send, it reads all four powers
        /// before any loss and gain.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AntennaSettingsPresentationModel", "Receive", "");

            var valueForOverallProgress = 0.0;
            // Ten reads at 10 each, so progress ends at 100, the same total as Send.
            const double xPercentIncrementValue = 10;
            var antennaPowers = new double[4];
            var lossesAndGains = new CableLossAndAntennaGain[4];
            Collection<PortData> multiplexSequence = null;
            AntennaMode antennaMode = null;

            for (int i = 0; i < 4; i++)
            {
                valueForOverallProgress += xPercentIncrementValue;
                // Ports are numbered from 1 on the device, so array slot i holds port i + 1.
                this.ReceiveParameter(() => antennaPowers[i] = Program.Controller.GetPortPower(i + 1),
                        Convert.ToInt32(valueForOverallProgress), Resources.advOptLblPortPowerTxt);
            }
            for (int i = 0; i < 4; i++)
            {
                valueForOverallProgress += xPercentIncrementValue;
                this.ReceiveParameter(() => lossesAndGains[i] = Program.Controller.GetCableLossAndAntennaGain(i + 1),
                                    Convert.ToInt32(valueForOverallProgress), Resources.advOptCableLossAndAntennaGain);
            }
            valueForOverallProgress += xPercentIncrementValue;
            this.ReceiveParameter(() => multiplexSequence = Program.Controller.GetPortMultiplexSequenceAndExposureTime(),
                        Convert.ToInt32(valueForOverallProgress), Resources.advOptPortMultiplexAndExposureTimeTxt);
            valueForOverallProgress += xPercentIncrementValue;
            this.ReceiveParameter(() => antennaMode = Program.Controller.GetAntennaMode(),
                                    Convert.ToInt32(valueForOverallProgress), Resources.AntennaMode);

            // Synchronization is switched off before the port powers are written. Otherwise each
            // port's assignment would fire OnSingleAntennaSettingsChanged and copy that port's
            // value over the others, leaving all four equal to the last one written. It is not
            // switched back on afterwards.
            this.UI_Context.Send(_ => this.AreAntennasSynchronized = false, null);

            for (int i = 0; i < 4; i++)
            {
                // A power of exactly 0 is the inactive marker written by Send.
                if (antennaPowers[i] != 0)
                {
                    this.UI_Context.Send(_ => SingleAntennaSettingsPresentationModels[i].IsActive = true, null);
                    this.UI_Context.Send(
                        _ => SingleAntennaSettingsPresentationModels[i].AntennaPowerInDBm = Convert.ToDecimal(antennaPowers[i]),
                        null);
                }
                else
                {
                    this.UI_Context.Send(_ => SingleAntennaSettingsPresentationModels[i].IsActive = false, null);
                    // An inactive port is shown with 7.0 dBm rather than 0, so the editor holds a
                    // usable value if the port is activated again.
                    this.UI_Context.Send(
                        _ => SingleAntennaSettingsPresentationModels[i].AntennaPowerInDBm = Convert.ToDecimal(7.0),
                        null);
                }
                // Gain and loss are set for every port, active or not, so Send's inactive-port 0
                // applies only to power.
                this.UI_Context.Send(_ => SingleAntennaSettingsPresentationModels[i].Gain = Convert.ToDecimal(lossesAndGains[i].AntennaGain), null);
                this.UI_Context.Send(_ => SingleAntennaSettingsPresentationModels[i].Loss = Convert.ToDecimal(lossesAndGains[i].CableLoss), null);
            }

            // Device entries fill rows in order. Remaining rows are cleared to port 0 and time 0.
            // Entries beyond the eighth are not shown.
            for (int i = 0; i < 8; i++)
            {
                if (i < multiplexSequence.Count)
                {
                    // The loop index is copied into a local before it is captured by the lambdas.
                    int index = i;
                    this.UI_Context.Send(_ => this.MSAETs[index].SelectedAntennaIndex = multiplexSequence[index].PortNumber, null);
                    this.UI_Context.Send(_ => this.MSAETs[index].TimeInMs = multiplexSequence[index].TimeInMs, null);
                }
                else
                {
                    int index = i;
                    this.UI_Context.Send(_ => this.MSAETs[index].SelectedAntennaIndex = 0, null);
                    this.UI_Context.Send(_ => this.MSAETs[index].TimeInMs = 0, null);
                }
            }

            // Both modes are read here, outside the UI_Context calls, and the lambdas capture
            // these locals.
            AntennaModeEnum synMode = antennaMode.SyncMode;
            AntennaModeEnum asynMode = antennaMode.AsyncMode;
            // Passing true writes the flags through the virtual properties, like the initial state
            // set in the constructor.
            this.UI_Context.Send(_ => this.ChangeSyncModeAntenna(synMode, true) , null);
            this.UI_Context.Send(_ => this.ChangeAsyncModeAntenna(asynMode, true), null);

            // Raised after all model updates, with null arguments, just before the trace stop.
            this.RaiseReceiveCompleted(null, null);
            Program.TraceMessDateTime(TraceEventType.Stop, "AntennaSettingsPresentationModel", "Receive", "");
        }
    }
}
