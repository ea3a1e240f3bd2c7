/*
 * Exposes a device's four output settings and two input states to a view, and keeps them in step
 * with the device through the shared event aggregator. SetOutputs and ReadInputs call
 * Program.Controller and, on success, publish OutputsAreSetEvent or InputsAreReadEvent carrying
 * the controller's returned states. The constructor subscribes this same model to those events, so
 * OnOutputsAreSet and OnInputsAreRead copy the published states back into the properties and
 * publish one LedChangeEvent per line. Each attempt also publishes a StatusChangeEvent marked
 * Success or Failure.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using SyriLin;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using System.Windows.Forms;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public class IOSettingsPresentationModel : INotifyPropertyChanged
    {
        #region Private fields
        //---------------------------------------------

        /// <summary>
        /// Event aggregator, stored for later use.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        #endregion

        #region Added Presentation Model Properties
        /// <summary>
        /// This property is set to true whenever we are connected to a device.
        /// </summary>
        public virtual bool IsConnected { get; set; }

        /// <summary>
        /// Output 1 state.
        /// </summary>
        public virtual IOStateChangeEnum OutputState1 { get; set; }

        /// <summary>
        /// Output 2 state.
        /// </summary>
        public virtual IOStateChangeEnum OutputState2 { get; set; }

        /// <summary>
        /// Output 3 state.
        /// </summary>
        public virtual IOStateChangeEnum OutputState3 { get; set; }

        /// <summary>
        /// Output 4 state.
        /// </summary>
        public virtual IOStateChangeEnum OutputState4 { get; set; }

        /// <summary>
        /// Input 1 state.
        /// </summary>
        public virtual bool InputState1 { get; set; }

        /// <summary>
        /// Input 2 state.
        /// </summary>
        public virtual bool InputState2 { get; set; }

        /// <summary>
        /// Write all of the output states to the device.
        /// </summary>
        public void SetOutputs()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "", "IOSettingsPresentationModel", "SetOutputs");

            OutputStates states = null;
            bool success = true;
            try
            {
                // The four values go in one call, so any output set to Unchanged or Invert is sent
                // together with the others.
                states = Program.Controller.SetOutputStates(OutputState1, OutputState2, OutputState3, OutputState4);
            }
            catch (Exception ex)
            {
                // The exception text is wrapped in braces on a new line after the resource text,
                // e.g. a message "Timeout" gives the resource text, then "\n{Timeout}".
                var message = Resources.SetOutputsFailed + "\n{" + ex.Message + "}";
                eventAggregator.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(message, StatusMessageTypeEnum.Failure));

                Program.TraceMessDateTime(TraceEventType.Warning, "IOSettingsPresentationModel", "SetOutputs", "", ex.Message);

                // The flag keeps the success events from being published when the controller call
                // threw, since states would still be null.
                success = false;
            }

            if (success)
            {
                // Publishing happens outside the try, so an exception raised while publishing is
                // not reported as a failed set. Subscribers, including this model's own
                // OnOutputsAreSet, receive the states the controller returned rather than the
                // requested ones.
                eventAggregator.GetEvent<OutputsAreSetEvent>().Publish(states);
                eventAggregator.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.SetOutputsSucceeded, StatusMessageTypeEnum.Success));
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "", "IOSettingsPresentationModel", "SetOutputs");
        }

        /// <summary>
        /// Read all of the current device input states.
        /// </summary>
        public void ReadInputs()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "", "IOSettingsPresentationModel", "ReadInputs");

            InputStates states = null;
            bool success = true;
            try
            {
                states = Program.Controller.ReadInputStates();
            }
            catch (Exception ex)
            {
                // Same message layout as in SetOutputs: resource text, a line break, then the
                // exception message in braces.
                var message = Resources.ReadInputsFailed + "\n{" + ex.Message + "}";
                eventAggregator.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(message, StatusMessageTypeEnum.Failure));

                Program.TraceMessDateTime(TraceEventType.Warning, "IOSettingsPresentationModel", "ReadInputs", "", ex.Message);

                success = false;
            }

            // States are only published when ReadInputStates returned without throwing; otherwise
            // only the failure status has gone out.
            if (success)
            {
                eventAggregator.GetEvent<InputsAreReadEvent>().Publish(states);
                eventAggregator.GetEvent<StatusChangeEvent>().Publish(new StatusChangeEventArgs(Resources.ReadInputsSucceeded, StatusMessageTypeEnum.Success));
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "", "IOSettingsPresentationModel", "ReadInputs");
        }

        /// <summary>
        /// Runs for every InputsAreReadEvent on the shared aggregator. Each input drives its own
        /// yellow LED, for example Input1State true lights Input1 and Input2State false turns
        /// Input2 off.
        /// </summary>
        private void OnInputsAreRead(InputStates states)
        {
            InputState1 = states.Input1State;
            InputState2 = states.Input2State;

            var led = eventAggregator.GetEvent<LedChangeEvent>();

            if (states.Input1State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Input1, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Input1, LedColorEnum.Yellow, LedStatusEnum.Off));

            if (states.Input2State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Input2, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Input2, LedColorEnum.Yellow, LedStatusEnum.Off));
        }

        /// <summary>
        /// Converts the device's boolean output states back into the selection values. Only Set or
        /// Reset can result, so a line the user set to Unchanged or Invert shows the actual level
        /// afterwards. For example, OutputState1 = Invert with Output1State returned as true
        /// becomes Set, and the Output1 LED is switched on.
        /// </summary>
        private void OnOutputsAreSet(OutputStates states)
        {
            OutputState1 = states.Output1State ? IOStateChangeEnum.Set : IOStateChangeEnum.Reset;
            OutputState2 = states.Output2State ? IOStateChangeEnum.Set : IOStateChangeEnum.Reset;
            OutputState3 = states.Output3State ? IOStateChangeEnum.Set : IOStateChangeEnum.Reset;
            OutputState4 = states.Output4State ? IOStateChangeEnum.Set : IOStateChangeEnum.Reset;

            // The event is fetched once and reused for all four LED updates below.
            var led = eventAggregator.GetEvent<LedChangeEvent>();

            // Each output gets exactly one LED message, On or Off, so every LED reflects the
            // latest published states.
            if (states.Output1State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output1, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output1, LedColorEnum.Yellow, LedStatusEnum.Off));

            if (states.Output2State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output2, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output2, LedColorEnum.Yellow, LedStatusEnum.Off));

            if (states.Output3State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output3, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output3, LedColorEnum.Yellow, LedStatusEnum.Off));

            if (states.Output4State == true)
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output4, LedColorEnum.Yellow, LedStatusEnum.On));
            else
                led.Publish(new LedChangeEventArgs(LedTypeEnum.Output4, LedColorEnum.Yellow, LedStatusEnum.Off));
        }
        #endregion

        #region Construction
        /// <summary>
        /// Default constructor.
        /// </summary>
        public IOSettingsPresentationModel(IEventAggregator eventAggregator)
        {
            // The aggregator must be stored before the subscriptions below, because the handlers
            // and both public methods publish through it.
            this.eventAggregator = eventAggregator;

            // IsConnected simply mirrors the value in each connection event. It is delivered on
            // the thread that subscribed, unlike the next two subscriptions, which use the default
            // option.
            this.eventAggregator.GetEvent<ConnectionStateChangedEvent>().Subscribe(arg => IsConnected = arg,
                                                                                   ThreadOption.SubscriberAffinityThread);
            // Subscribing to its own events means a successful ReadInputs or SetOutputs updates
            // these properties only through these handlers, not directly in the methods.
            this.eventAggregator.GetEvent<InputsAreReadEvent>().Subscribe(OnInputsAreRead);
            this.eventAggregator.GetEvent<OutputsAreSetEvent>().Subscribe(OnOutputsAreSet);
        }
        #endregion

        #region INotifyPropertyChanged interface
        /// <summary>
        /// Raised whenever a property changes.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion
    }
}
