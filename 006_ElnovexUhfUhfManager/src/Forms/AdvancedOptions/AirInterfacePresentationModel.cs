/*
 * Edits, validates and transfers the air-interface settings of a UHF reader, switching on
 * Program.Curr_ProtocolType. The constructor fills the fixed choice lists, selects each list's
 * first entry and sets the four counter fields to "0". Validate rebuilds the error dictionary that
 * Error and the indexer report. Send pushes the current values through Program.Controller one
 * parameter at a time with a rising progress value. Receive reads them back into locals and writes
 * them to the properties through UI_Context.Send. Both raise their completion event at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text;
using System.Windows.Forms;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.Driver.Communication;
using Microsoft.Practices.Unity;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    public class AirInterfacePresentationModel : ParameterSet, INotifyPropertyChanged, IDataErrorInfo
    {
        /// <summary>
        /// Event aggregator
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Static, so it is shared by every instance. When it is set, the next Receive on any
        /// instance loads fixed defaults with no device reads and resets the flag, so it acts only
        /// once.
        /// </summary>
        public static bool IsDefaultLoad_IOL_bln = false;

        public virtual event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Holds the model errors
        /// </summary>
        private Dictionary<string, string> errors = new Dictionary<string, string>();

        /// <summary>
        /// Starts as true, but the constructor always assigns it again from the protocol and login
        /// level.
        /// </summary>
        private bool _isEnabled_Expert = true;

        /// <summary>
        /// False only for BIS_U_61xx_007 connections without expert or admin login. In that case Send
        /// skips every device write.
        /// </summary>
        public virtual bool IsEnabled_Expert
        {

            get
            {
                return _isEnabled_Expert;
            }
            set
            {
                this._isEnabled_Expert = value;
            }
        }

        /// <summary>
        /// The choice lists depend on Program.Curr_ProtocolType as it stands at construction and
        /// are not rebuilt afterwards. A protocol change therefore needs a new instance to get the
        /// matching initial Q range.
        /// </summary>
        public AirInterfacePresentationModel(IEventAggregator eventAggregator)
            : base(eventAggregator)
        {
            this.eventAggregator = eventAggregator;

            InitializeInitialQs();
            InitializeSels();
            InitializeSessions();
            InitializeTargets();

            // "0" lies inside Validate's 0..255 range, so a fresh instance validates without
            // errors. MaxBlockWrite and MaxBlockRead are not set here and stay null until Receive
            // fills them.
            ObservedThreshold = 0.ToString("D", CultureInfo.CurrentCulture);
            ObservedTimeout = 0.ToString("D", CultureInfo.CurrentCulture);
            GlimpsedTimeout = 0.ToString("D", CultureInfo.CurrentCulture);
            MaxAirCommErrors = 0.ToString("D", CultureInfo.CurrentCulture);

            // Under BIS_U_61xx_007, only expert and admin logins may edit; every other protocol
            // allows editing for all users. The level is read once at construction, so a later
            // login change does not update this instance.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Expert and admin get the same result, and every other login level falls through
                // to false.
                if (Program.CurrentLoginLevel == LoginLevelEnum.expert)
                {
                    this.IsEnabled_Expert = true;
                }
                else if (Program.CurrentLoginLevel == LoginLevelEnum.admin)
                {
                    this.IsEnabled_Expert = true;
                }
                else
                    this.IsEnabled_Expert = false;
            }
            else
            {
                this.IsEnabled_Expert = true;
            }
        }

        public virtual List<int> InitialQs { get; set; }

        /// <summary>
        /// Holds the Q value itself, not an index into InitialQs. Under UHF_Legacy, Receive stores
        /// the device value without the 1..15 clamp applied to the other protocols.
        /// </summary>
        public virtual int SelectedInitialQ { get; set; }

        public virtual List<SelPresentationModel> Sels { get; set; }

        /// <summary>
        /// Only the UHF_Legacy path sends or receives the Sel. The other protocols always send 0.
        /// </summary>
        public virtual SelPresentationModel SelectedSel { get; set; }

        public virtual List<SessionPresentationModel> Sessions { get; set; }

        public virtual SessionPresentationModel SelectedSession { get; set; }

        public virtual List<TargetPresentationModel> Targets { get; set; }

        /// <summary>
        /// Only the UHF_Legacy path sends or receives the target. The other protocols always send
        /// TargetEnum.A.
        /// </summary>
        public virtual TargetPresentationModel SelectedTarget { get; set; }

        /// <summary>
        /// The four counter fields are kept as text so the user can enter invalid values and see
        /// them flagged. Validate checks each against 0..255, and only the UHF_Legacy Send parses
        /// them.
        /// </summary>
        public virtual string ObservedThreshold { get; set; }

        public virtual string ObservedTimeout { get; set; }

        public virtual string GlimpsedTimeout { get; set; }

        public virtual string MaxAirCommErrors { get; set; }

        /// <summary>
        /// Sent as 1 for true and 0 for false. On receive, only a device value of exactly 1 becomes
        /// true.
        /// </summary>
        public virtual bool DoUseBlockWrite { get; set; }

        /// <summary>
        /// Not range-checked anywhere in this class. Send converts the text only when the parameter
        /// is transmitted.
        /// </summary>
        public virtual string MaxBlockWrite { get; set; }
        public virtual string MaxBlockRead { get; set; }

        /// <summary>
        /// Joins all current messages, each followed by a line terminator, so two failed fields
        /// give two lines. Returns null rather than an empty string when nothing failed. It reports
        /// the last Validate run and does not revalidate.
        /// </summary>
        public string Error
        {
            get
            {
                if (errors.Count == 0)
                {
                    return null;
                }

                return errors.Values.Aggregate(new StringBuilder(), (sb, error) => sb.AppendLine(error)).ToString();
            }
        }

        /// <summary>
        /// Returns the message stored for that property name by the last Validate, or null when the
        /// name has no entry, including names Validate never checks.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (!errors.ContainsKey(columnName))
                {
                    return null;
                }

                return errors[columnName];
            }
        }


        /// <summary>
        /// Replaces the list on each call, so entries never accumulate.
        /// </summary>
        private void InitializeInitialQs()
        {
            InitialQs = new List<int>();

            // UHF_Legacy accepts Q values 0..15, the other protocols 1..15. The first entry, 0 or 1,
            // becomes the initial selection.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                for (int i = 0; i < 16; i++)
                {
                    InitialQs.Add(i);
                }
            }
            else
            {
                for (int i = 1; i < 16; i++)
                {
                    InitialQs.Add(i);
                }
            }
            // The list is never empty, so First is safe here. It yields 0 under UHF_Legacy and 1
            // otherwise.
            SelectedInitialQ = InitialQs.First();
        }



        private void InitializeSels()
        {
            // Values 0 and 1 both display as "All", so the Value, not the label, tells the two
            // apart.
            Sels = new List<SelPresentationModel>
                          {
                           new SelPresentationModel() { Value = 0, DisplayName = "All" },
                           new SelPresentationModel() { Value = 1, DisplayName = "All" },
                           new SelPresentationModel() { Value = 2, DisplayName = "~SL" },
                           new SelPresentationModel() { Value = 3, DisplayName = "SL" },
                          };

            // Value 0 is the default Sel.
            SelectedSel = Sels.First();
        }

        private void InitializeSessions()
        {
            Sessions = new List<SessionPresentationModel>
                          {
                              new SessionPresentationModel() { Value = 0, DisplayName = "S0" },
                              new SessionPresentationModel() { Value = 1, DisplayName = "S1" },
                              new SessionPresentationModel() { Value = 2, DisplayName = "S2" },
                              new SessionPresentationModel() { Value = 3, DisplayName = "S3" }
                          };

            // S0 is the default session. Receive also looks up session entries by Value with
            // First.
            SelectedSession = Sessions.First();
        }

        private void InitializeTargets()
        {
            Targets = new List<TargetPresentationModel>
                          {
                              new TargetPresentationModel() { Value = TargetEnum.A, DisplayName = "A" },
                              new TargetPresentationModel() { Value = TargetEnum.B, DisplayName = "B" },
                          };
            // Target A is the default, which is also the fixed target the non-legacy protocols
            // send.
            SelectedTarget = Targets.First();
        }

        /// <summary>
        /// The signature matches PropertyChangedEventHandler. Sender and arguments are ignored, and
        /// all four fields are revalidated on any change. The bool result is dropped, so callers
        /// read the outcome through Error or the indexer.
        /// </summary>
        public void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            Validate();
        }

        /// <summary>
        /// Clearing first is what lets each errors.Add succeed: every key is added at most once per
        /// run, so Add never meets a duplicate. Example: "256" parses but exceeds 255 and is
        /// flagged. "abc", "" and null all fail TryParse and are flagged too. Returns true only
        /// when all four pass.
        /// </summary>
        public bool Validate()
        {
            errors.Clear();

            int result;
            // ObservedThreshold ::= 0 .. 255
            if (!int.TryParse(ObservedThreshold, out result) || result < 0 || result > 255)
            {
                // The key must match the name the binding passes to the indexer, or the message is
                // not shown against the field.
                errors.Add(ReflectionHelper.PropertyOf(() => ObservedThreshold).Name, Resources.InvalidObservedThreshold);
            }

            // ObservedTimeout ::= 0 .. 255
            if (!int.TryParse(ObservedTimeout, out result) || result < 0 || result > 255)
            {
                errors.Add(ReflectionHelper.PropertyOf(() => ObservedTimeout).Name, Resources.InvalidObservedTimeout);
            }

            // GlimpsedTimeout ::= 0 .. 255
            if (!int.TryParse(GlimpsedTimeout, out result) || result < 0 || result > 255)
            {
                errors.Add(ReflectionHelper.PropertyOf(() => GlimpsedTimeout).Name, Resources.InvalidGlimpsedTimeout);
            }

            // MaxAirCommErrors ::= 0 .. 255
            if (!int.TryParse(MaxAirCommErrors, out result) || result < 0 || result > 255)
            {
                errors.Add(ReflectionHelper.PropertyOf(() => MaxAirCommErrors).Name, Resources.InvalidMaxAirCommErrors);
            }

            return errors.Count == 0;
        }

        /// <summary>
        /// Parameter an das Gerät senden.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AirInterfacePresentationModel", "Send", "");

            // Kept as double and converted per step. With the step sizes used here (25 and 20)
            // every value is a whole number, so Convert.ToInt32 introduces no rounding.
            double i = 0;
            double iLen = 0;

            // The progress value goes up by iLen before each parameter is sent. With four UHF_Legacy
            // steps of 25 it reaches 25, 50, 75, 100.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                iLen = 25;
                ASyncObservedListParameters parameters = new ASyncObservedListParameters
                {
                    GlimpsedTimeoutCount = int.Parse(GlimpsedTimeout, NumberStyles.None,
                                                     CultureInfo.CurrentCulture),
                    ObservedThresholdCount = int.Parse(ObservedThreshold, NumberStyles.None, CultureInfo.CurrentCulture),
                    ObservedTimeoutCount = int.Parse(ObservedTimeout, NumberStyles.None, CultureInfo.CurrentCulture)
                };
                Int32 idxMaxAirCommErrors = Int32.Parse(MaxAirCommErrors, NumberStyles.None, CultureInfo.CurrentCulture);

                i += iLen;
                // Each SendParameter gets a delegate for the device call, the progress value to
                // report and the label used for that step.
                SendParameter(() => Program.Controller.SetInitialQValue(this.SelectedInitialQ),
                    Convert.ToInt32(i),
                    Resources.advOptErrorInitialQvalue);

                i += iLen;
                // The delegate reads the three selections when SendParameter runs it, not when the
                // delegate is created.
                SendParameter(() => Program.Controller.SetSelSessionAndTarget(this.SelectedSel.Value, this.SelectedSession.Value, this.SelectedTarget.Value),
                    Convert.ToInt32(i),
                    "SelSessionAndTarget");

                i += iLen;
                SendParameter(() => Program.Controller.SetASyncObservedListParameters(parameters),
                    Convert.ToInt32(i),
                    "ASyncObservedListParameters");

                i += iLen;
                SendParameter(() => Program.Controller.SetMaxAirCommErrors(idxMaxAirCommErrors),
                    Convert.ToInt32(i),
                    Resources.advOptErrorMaxAirCommErrorsTxt);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                // Five steps of 20 give progress values of 20, 40, 60, 80 and 100.
                iLen = 20;
                i += iLen;

                SendParameter(() => Program.Controller.SetInitialQValue(this.SelectedInitialQ),
                        Convert.ToInt32(i),
                        Resources.advOptErrorInitialQvalue);

                i += iLen;
                // Sel is fixed at 0 and target at A, so SelectedSel and SelectedTarget have no
                // effect for this protocol.
                SendParameter(() => Program.Controller.SetSelSessionAndTarget(0, this.SelectedSession.Value, TargetEnum.A),
                    Convert.ToInt32(i),
                    "SelSessionAndTarget");

                i += iLen;
                // The flag is turned into 1 or 0 before the delegate is built, so the delegate
                // captures a plain int.
                int gn = (this.DoUseBlockWrite ? 1 : 0);
                SendParameter(() => Program.Controller.SetUseBlockWrite(gn),
                    Convert.ToInt32(i),
                    "SetUseBlockWrite");

                i += iLen;
                // Convert.ToInt32 on a string returns 0 for null and throws on non-numeric text,
                // inside the block size's own step, so the failure names that parameter.
                // MaxBlockWrite and MaxBlockRead are not checked by Validate.
                SendParameter(() => Program.Controller.SetMaxBlockWrite(Convert.ToInt32(this.MaxBlockWrite)),
                    Convert.ToInt32(i),
                    "SetMaxBlockWrite");

                i += iLen;
                SendParameter(() => Program.Controller.SetMaxBlockRead(Convert.ToInt32(this.MaxBlockRead)),
                    Convert.ToInt32(i),
                    "SetMaxBlockRead");

            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Same five-step sequence and fixed Sel and target as BIS_V_007, but only when
                // IsEnabled_Expert is true.
                iLen = 20;

                // Non-expert users under BIS_U_61xx_007 send nothing, so the progress value stays at 0
                // before the send is reported as completed.
                if (this.IsEnabled_Expert)
                {
                    i += iLen;
                    SendParameter(() => Program.Controller.SetInitialQValue(this.SelectedInitialQ),
                            Convert.ToInt32(i),
                            Resources.advOptErrorInitialQvalue);

                    i += iLen;
                    SendParameter(() => Program.Controller.SetSelSessionAndTarget(0, this.SelectedSession.Value, TargetEnum.A),
                        Convert.ToInt32(i),
                        "SelSessionAndTarget");

                    i += iLen;
                    int gn = (this.DoUseBlockWrite ? 1 : 0);
                    SendParameter(() => Program.Controller.SetUseBlockWrite(gn),
                        Convert.ToInt32(i),
                        "SetUseBlockWrite");

                    i += iLen;
                    SendParameter(() => Program.Controller.SetMaxBlockWrite(Convert.ToInt32(this.MaxBlockWrite)),
                        Convert.ToInt32(i),
                        "SetMaxBlockWrite");

                    i += iLen;
                    SendParameter(() => Program.Controller.SetMaxBlockRead(Convert.ToInt32(this.MaxBlockRead)),
                        Convert.ToInt32(i),
                        "SetMaxBlockRead");
                }
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // UHF_IOL sends exactly the same sequence as BIS_V_007.
                iLen = 20;
                i += iLen;

                SendParameter(() => Program.Controller.SetInitialQValue(this.SelectedInitialQ),
                        Convert.ToInt32(i),
                        Resources.advOptErrorInitialQvalue);

                i += iLen;
                SendParameter(() => Program.Controller.SetSelSessionAndTarget(0, this.SelectedSession.Value, TargetEnum.A),
                    Convert.ToInt32(i),
                    "SelSessionAndTarget");

                i += iLen;
                int gn = (this.DoUseBlockWrite ? 1 : 0);
                SendParameter(() => Program.Controller.SetUseBlockWrite(gn),
                    Convert.ToInt32(i),
                    "SetUseBlockWrite");

                i += iLen;
                SendParameter(() => Program.Controller.SetMaxBlockWrite(Convert.ToInt32(this.MaxBlockWrite)),
                    Convert.ToInt32(i),
                    "SetMaxBlockWrite");

                i += iLen;
                SendParameter(() => Program.Controller.SetMaxBlockRead(Convert.ToInt32(this.MaxBlockRead)),
                    Convert.ToInt32(i),
                    "SetMaxBlockRead");

            }
            
            // Reached for every protocol value, including one that matches no branch and so sends
            // nothing.
            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "AirInterfacePresentationModel", "Send", "");
        }

        /// <summary>
        /// Alle Parameter vom Gerät empfangen.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "AirInterfacePresentationModel", "Receive", "");

            SelSessionAndTargetInfo session_info = null;
            Int32 initialQValue = 0;
            Int32 max_block_write = 0;
            Int32 max_block_read = 0;
            double i = 0;
            double iLen = 0;

            // Default load: Q 4, session S0, block write off, both block sizes 16. Sel, target and
            // the four counter fields are left unchanged.
            if (IsDefaultLoad_IOL_bln)
            {
                iLen = 20;
                // Cleared before the values are applied, so the flag is used up even if applying
                // them throws.
                IsDefaultLoad_IOL_bln = false;

                initialQValue = 4;
                session_info = new SelSessionAndTargetInfo { QuerySession = 0 };
                max_block_write = 16;
                max_block_read = 16;

                UI_Context.Send(s =>
                {
                    this.SelectedInitialQ = initialQValue;
                    // Session 0 is always in Sessions, so this First always finds a match.
                    this.SelectedSession = this.Sessions.First(pm => pm.Value == session_info.QuerySession);
                    this.DoUseBlockWrite = false;
                    this.MaxBlockWrite = max_block_write.ToString();
                    this.MaxBlockRead = max_block_read.ToString();
                }, null);

                RaiseReceiveCompleted(null, null);

                Program.TraceMessDateTime(TraceEventType.Stop, "RFSettingsPresentationModel", "Receive1", "");
                return;
            }

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // Four steps of 25 give progress values of 25, 50, 75 and 100.
                iLen = 25;
                ASyncObservedListParameters parameters = null;
                Int32 idxMaxAirCommErrors = 0;

                i += iLen;
                // The lambda assigns the captured local, which is how each result leaves the
                // guarded call.
                ReceiveParameter(() => initialQValue = Program.Controller.GetInitialQValue(),
                    Convert.ToInt32(i),
                    Resources.advOptErrorInitialQvalue);

                i += iLen;
                ReceiveParameter(() => session_info = Program.Controller.GetSelSessionAndTarget(),
                    Convert.ToInt32(i),
                    Resources.advOptErrorSelSessionTarget);

                i += iLen;
                ReceiveParameter(() => parameters = Program.Controller.GetASyncObservedListParameters(),
                    Convert.ToInt32(i),
                    "ASyncObservedListParameters");

                i += iLen;
                ReceiveParameter(() => idxMaxAirCommErrors = Program.Controller.GetMaxAirCommErrors(),
                    Convert.ToInt32(i),
                    Resources.advOptErrorMaxAirCommErrorsTxt);

                // Applied even if the read failed, in which case the Q shown becomes 0.
                UI_Context.Send(s => { this.SelectedInitialQ = initialQValue; }, null);
                // First throws if the device reports a Sel, Session or Target value with no
                // matching entry in the fixed lists. If session_info is still null after a failed
                // receive, the selections keep their previous values.
                if (session_info != null)
                {
                    UI_Context.Send(s => { this.SelectedSel = this.Sels.First(pm => pm.Value == session_info.QuerySel); }, null);
                    UI_Context.Send(s => { this.SelectedSession = this.Sessions.First(pm => pm.Value == session_info.QuerySession); }, null);
                    UI_Context.Send(s => { this.SelectedTarget = this.Targets.First(pm => pm.Value == session_info.QueryTarget); }, null);
                }
                // If the observed-list receive failed, parameters is still null here, and the
                // observed-list fields keep their previous values.
                if (parameters != null)
                {
                    UI_Context.Send(s => { this.GlimpsedTimeout = parameters.GlimpsedTimeoutCount.ToString("D", CultureInfo.CurrentCulture); }, null);
                    UI_Context.Send(s => { this.ObservedThreshold = parameters.ObservedThresholdCount.ToString("D", CultureInfo.CurrentCulture); }, null);
                    UI_Context.Send(s => { this.ObservedTimeout = parameters.ObservedTimeoutCount.ToString("D", CultureInfo.CurrentCulture); }, null);
                }
                // Not null-guarded like the others: a failed read leaves 0, so the field shows
                // "0".
                UI_Context.Send(s => { this.MaxAirCommErrors = idxMaxAirCommErrors.ToString("D", CultureInfo.CurrentCulture); }, null);
 
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007
                || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007
                || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL
                )
            {
                // The device read and the clamp to 1..15 both sit inside the guarded call, so a
                // failure here is routed through its error handling. The clamp keeps the value
                // within the 1..15 InitialQs list used for these protocols: a device value of 0
                // becomes 1 and 20 becomes 15.
                iLen = 20;
                i += iLen;
                // gn holds the Q value only until it is copied into initialQValue inside the
                // delegate. It is then reused for the block-write flag.
                int gn = 0;

                ReceiveParameter(() =>
                    {
                        gn = Program.Controller.GetInitialQValue();
                        if (gn < 1) { gn = 1; }
                        if (gn > 15) { gn = 15; }
                        initialQValue = gn;
                    },
                    Convert.ToInt32(i),
                    Resources.advOptErrorInitialQvalue);

                i += iLen;

                ReceiveParameter(() => session_info = Program.Controller.GetSelSessionAndTarget(),
                    Convert.ToInt32(i),
                    Resources.advOptErrorSelSessionTarget);

                i += iLen;
                // Reset so that a failed block-write read leaves 0, meaning false, instead of the
                // Q value left over from the first step.
                gn = 0;
                ReceiveParameter(() => gn = Program.Controller.GetUseBlockWrite(),
                                    Convert.ToInt32(i),
                                    "Get_UseBlockWrite");

                i += iLen;
                int gn_block_write = 0;
                // A failed read leaves 0, which then appears as "0" in the field.
                ReceiveParameter(() => gn_block_write = Program.Controller.GetMaxBlockWrite(),
                                    Convert.ToInt32(i),
                                    "Get_MaxBlockWrite");

                i += iLen;
                int gn_block_read = 0;
                ReceiveParameter(() => gn_block_read = Program.Controller.GetMaxBlockRead(),
                                    Convert.ToInt32(i),
                                    "Get_MaxBlockRead");

                // Thanks to the clamp, the value assigned here is always a member of the 1..15
                // InitialQs list.
                UI_Context.Send(s => { this.SelectedInitialQ = initialQValue; }, null);
                // Only the session is applied for these protocols. Sel and target keep whatever
                // values they had.
                if (session_info != null)
                    UI_Context.Send(s => { this.SelectedSession = this.Sessions.First(pm => pm.Value == session_info.QuerySession); }, null);
                // Any device value other than exactly 1, including 0 left by a failed read,
                // becomes false.
                UI_Context.Send(s => { this.DoUseBlockWrite = (gn == 1 ? true : false); }, null);
                UI_Context.Send(s => { this.MaxBlockWrite = gn_block_write.ToString(); }, null);
                UI_Context.Send(s => { this.MaxBlockRead = gn_block_read.ToString(); }, null);

            }

			// Reached for every protocol. If the protocol matches no branch, no property changes
			// before the event is raised.
			RaiseReceiveCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, "AirInterfacePresentationModel", "Receive", "");
        }
    }
}
