/*
 * Holds the settings and readings behind an RF diagnostic screen and runs one measurement on the
 * reader controller. Antenna, carrier and modulation choices are exposed as groups of boolean
 * properties whose setters act only on true, so radio-button style bindings switch a choice while
 * clearing one button does nothing. Frequency is kept both as an integer in kHz and as an editable
 * MHz string, each setter updating the other, with the MHz text checked through IDataErrorInfo.
 * Measure drives Program.Controller with the stored choices, fills the reading strings, and
 * reports the outcome by publishing a StatusChangeEvent through the injected aggregator.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class RFDiagnosticPresentationModel : INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Used only to publish StatusChangeEvent messages from Measure.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Antenna number passed to SetAntenna; changed only by the IsAntennaNSelected setters.
        /// </summary>
        private int selectedAntennaNumber;
        private bool isCarrierOn;
        /// <summary>
        /// Only Off and Random are handled; any other value makes both modulation flags read false,
        /// and Measure then skips RandomModulationOnOff.
        /// </summary>
        private TestModulationTypeEnum testModulationType;
        /// <summary>
        /// Error messages keyed by property name; Validate clears it each time, so it holds at most
        /// the frequency entry.
        /// </summary>
        private readonly Dictionary<string, string> errors = new Dictionary<string, string>();

        /// <summary>
        /// Starts on antenna 1, carrier off, no modulation and 865 MHz; because frequencyInKHz
        /// begins at 0, assigning 865000 runs the setter, which fills FrequencyInMHz and validates
        /// it.
        /// </summary>
        public RFDiagnosticPresentationModel(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
            SelectAntenna(1);
            SelectCarrier(false);
            SelectModulation(TestModulationTypeEnum.Off);
            FrequencyInKHz = 865000;
        }

        #pragma warning disable 67
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #pragma warning restore 67

        /// <summary>
        /// Reading strings filled by Measure in the current culture; if a step fails, readings it
        /// did not reach keep their earlier values.
        /// </summary>
        public virtual string RxPower { get; set; }

        public virtual string TxPower { get; set; }

        public virtual string Vswr { get; set; }

        public virtual string EtsiReferenceNoise { get; set; }

        public virtual string Noise { get; set; }

        private int frequencyInKHz;
        /// <summary>
        /// Value sent to SetFrequency. It changes only through code or valid MHz text, so while the
        /// text is invalid Measure uses the last valid frequency.
        /// </summary>
        public virtual int FrequencyInKHz{

            get{
                return frequencyInKHz;
            }
            set{
                if( value == frequencyInKHz )
                    return;

                frequencyInKHz = value;
                // Example: 866500 becomes "866.500" in a culture with a dot separator; the MHz
                // setter parses it back to 866500, finds it equal, and the kHz setter returns,
                // ending the round trip.
                FrequencyInMHz = (value/1000.0).ToString("F3", System.Globalization.CultureInfo.CurrentCulture);
            }
        }

        private string frequencyInMHz;
        public virtual string FrequencyInMHz{

            get{
                return frequencyInMHz;
            }
            set{
                if( value == frequencyInMHz )
                    return;

                frequencyInMHz = value;

                // Invalid text is stored and shown with an error, but FrequencyInKHz is left as it
                // was. Example: "866.5" parses to 866500 kHz, which then re-formats this text as
                // "866.500".
                if( Validate() )
                {
                    var parsedValue = Single.Parse(value);
                    FrequencyInKHz = Convert.ToInt32(parsedValue * 1000);
                }
            }
        }

        /// <summary>
        /// Setting true selects this antenna; setting false is ignored, so exactly one antenna
        /// stays selected.
        /// </summary>
        public virtual bool IsAntenna1Selected { 
            get { 
                return selectedAntennaNumber == 1; 
            } 
            set { 
                if( value )
                    selectedAntennaNumber = 1;
            } 
        }
        
        public virtual bool IsAntenna2Selected { 
            get { 
                return selectedAntennaNumber == 2; 
            } 
            set { 
                if( value )
                    selectedAntennaNumber = 2; 
            } 
        }
        
        public virtual bool IsAntenna3Selected {
            get { 
                return selectedAntennaNumber == 3; 
            } 
            set { 
                if( value )
                    selectedAntennaNumber = 3; 
            } 
        }
        
        public virtual bool IsAntenna4Selected { 
            get { 
                return selectedAntennaNumber == 4; 
            } 
            set { 
                if( value )
                    selectedAntennaNumber = 4; 
            } 
        }
        
        public virtual bool IsCarrierOn { 
            get { 
                return isCarrierOn;
            } 
            set { 
                if( value )
                    isCarrierOn = true;
            } 
        }
        
        public virtual bool IsCarrierOff { 
            get {
                return !isCarrierOn; 
            } 
            set { 
                if( value )
                {
                    isCarrierOn = false;
                    // Switching the carrier off also forces modulation to Off; switching it on
                    // leaves modulation unchanged.
                    IsNoModulationSelected = true;
                }
            } 
        }

        public virtual bool IsNoModulationSelected{
            get{
               return testModulationType == TestModulationTypeEnum.Off;
            }
            set{
                if( value )
                    testModulationType = TestModulationTypeEnum.Off;
            }
        }

        public virtual bool IsRandomModulationSelected{
            get{
                return testModulationType == TestModulationTypeEnum.Random;
            }
            set{
                if (value)
                    testModulationType = TestModulationTypeEnum.Random;
            }
        }

        /// <summary>
        /// Null when valid; otherwise each message followed by a line break.
        /// </summary>
        public string Error{
            get { 
                if( errors.Count == 0 )
                    return null; 

               return errors.Values.Aggregate(new StringBuilder(),
                    (sb, error) => sb.AppendLine(error)).ToString();
             }
        }
        
        /// <summary>
        /// Returns null for any name without an entry in errors.
        /// </summary>
        public string this[string columnName]
        {
            get 
            { 
                if( !errors.ContainsKey(columnName) )
                    return null; 

                return errors[columnName]; 
            }
        }

        private bool Validate() {
            errors.Clear();

            Single f;
            // Accepts 865 to 928 MHz inclusive, parsed in the current culture; text that does not
            // parse fails too.
            if( !Single.TryParse(FrequencyInMHz, out f) || f < 865 || f > 928)
                errors.Add( ReflectionHelper.PropertyOf(() => FrequencyInMHz).Name, Elnovex.Uhf.UhfManager.Properties.Resources.InvalidFrequency );

            return errors.Count == 0;
        }

        /// <summary>
        /// Steps run in order: Direct mode, antenna, frequency, carrier, modulation, five readings,
        /// then Normal mode. The success status and the Stop trace are published only when every
        /// step completes.
        /// </summary>
        public void Measure()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new String[]{"RFDiagnosticPresentationModel", "Measure", ""});

            string sTraceStr = "";

            try
            {
                Program.Controller.SetMode(FunctionModeEnum.Direct);
                Program.Controller.SetAntenna(selectedAntennaNumber);
                // A frequency the reader rejects, or a carrier failure, stops here with its own
                // status message; the remaining steps and the switch back to Normal mode are skipped.
                try
                {
                    Program.Controller.SetFrequency(FrequencyInKHz);
                }
                catch (ArgumentOutOfRangeException outOfRangeException)
                {
                    sTraceStr  ="catch exception: ";
                    sTraceStr += outOfRangeException.ToString();
                    Program.TraceMessDateTime(TraceEventType.Warning, new String[] { "RFDiagnosticPresentationModel", "Measure", "", sTraceStr });

                    string statusMessage = Resources.FrequencySettingFailedOutOfRange + "\n" + "{" + outOfRangeException.Message + "}";
                    eventAggregator.GetEvent<StatusChangeEvent>()
                        .Publish(new StatusChangeEventArgs(statusMessage, StatusMessageTypeEnum.Failure));
                    return;
                }
                try
                {
                    Program.Controller.CarrierOnOff(IsCarrierOn);
                }
                catch (InvalidOperationException invalidOperation)
                {
                    sTraceStr  ="catch exception: ";
                    sTraceStr += invalidOperation.ToString();
                    Program.TraceMessDateTime(TraceEventType.Warning, new String[] { "RFDiagnosticPresentationModel", "Measure", "", sTraceStr });

                    eventAggregator.GetEvent<StatusChangeEvent>()
                        .Publish(new StatusChangeEventArgs(Resources.CarrierSettingFailed, StatusMessageTypeEnum.Failure));
                    return;
                }
                

                // If testModulationType is neither Off nor Random, the reader's modulation setting
                // is left untouched.
                if (IsNoModulationSelected)
                {
                    Program.Controller.RandomModulationOnOff(false);
                }
                else if (IsRandomModulationSelected)
                {
                    Program.Controller.RandomModulationOnOff(true);
                }

                var rxPower = Program.Controller.MeasureRxPwr();
                RxPower = rxPower.ToString("F2", System.Globalization.CultureInfo.CurrentCulture);

                var txPower = Program.Controller.MeasureTxPwr();
                TxPower = txPower.ToString("F2", System.Globalization.CultureInfo.CurrentCulture);

                var vswr = Program.Controller.MeasureVswr();
                Vswr = vswr.ToString("F2", System.Globalization.CultureInfo.CurrentCulture);

                var lbtRefNoise = Program.Controller.GetEtsiLbtReferenceNoiseValue();
                // The "D" format applies only to integer types, so these two noise readings are
                // integers, unlike the three "F2" readings above.
                EtsiReferenceNoise = lbtRefNoise.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

                var noise = Program.Controller.GetNoiseValue();
                Noise = noise.ToString("D", System.Globalization.CultureInfo.CurrentCulture);

                Program.Controller.SetMode(FunctionModeEnum.Normal);
            }
            catch (Exception ex)
            {
                // Any other exception ends here, including frequency or carrier failures of other
                // exception types; readings assigned before the failure keep their new values and
                // Normal mode is not restored.
                Program.TraceMessDateTime(TraceEventType.Warning, new String[] { "RFDiagnosticPresentationModel", "Measure", "", ex.Message });

                string statusMessage = Resources.MeasurementFailed + "\n" + "{" + ex.Message + "}";
                eventAggregator.GetEvent<StatusChangeEvent>()
                    .Publish(new StatusChangeEventArgs(statusMessage, StatusMessageTypeEnum.Failure));
                return;
            }


            eventAggregator.GetEvent<StatusChangeEvent>()
                .Publish(new StatusChangeEventArgs(Resources.MeasurementSucceeded, StatusMessageTypeEnum.Success));

            Program.TraceMessDateTime(TraceEventType.Stop, new String[] { "RFDiagnosticPresentationModel", "Measure", "" });
        }

        /// <summary>
        /// Only the matching setter receives true; the others get false and do nothing. A number
        /// outside 1 to 4 leaves the current antenna unchanged.
        /// </summary>
        internal void SelectAntenna(int number)
        {
            IsAntenna1Selected = number == 1;
            IsAntenna2Selected = number == 2;
            IsAntenna3Selected = number == 3;
            IsAntenna4Selected = number == 4;
        }

        /// <summary>
        /// False reaches IsCarrierOff and so also resets modulation to Off; true only turns the
        /// carrier on.
        /// </summary>
        internal void SelectCarrier(bool isCarrierOn)
        {
            IsCarrierOn = isCarrierOn;
            IsCarrierOff = !isCarrierOn;
        }

        /// <summary>
        /// A value other than Off or Random passes false to both setters and leaves the current
        /// modulation unchanged.
        /// </summary>
        internal void SelectModulation(TestModulationTypeEnum modulationType)
        {
            IsNoModulationSelected = modulationType == TestModulationTypeEnum.Off;
            IsRandomModulationSelected = modulationType == TestModulationTypeEnum.Random;
        }

    }
}
