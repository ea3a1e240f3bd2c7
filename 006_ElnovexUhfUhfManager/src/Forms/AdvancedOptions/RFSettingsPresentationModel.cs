/*
 * Backs an RF settings page: it builds the modulation and communication-standard choice lists,
 * holds the values the user edits, and moves them between the form and the connected reader. Send
 * turns the selected list positions into driver enum values and writes them through
 * Program.Controller, with a different set of parameters for each protocol type. Receive reads the
 * same parameters back and assigns the page's properties through UI_Context, then raises
 * ReceiveCompleted. Program.Curr_ProtocolType and Program.CurrentLoginLevel decide which branch
 * runs and whether editing is allowed. The static IsDefaultLoad_IOL_bln flag makes the next
 * Receive apply fixed values instead of reading the device.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;

using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Properties;
using Elnovex.Uhf.UhfManager.Utility;
using SyriLin;


namespace Elnovex.Uhf.UhfManager.Forms.AdvancedOptions
{
    /// <summary>
    /// Edits and transfers RF parameters. Send and Receive override the ParameterSet base and
    /// report each step through SendParameter and ReceiveParameter with a progress percentage.
    /// </summary>
    public class RFSettingsPresentationModel : ParameterSet, INotifyPropertyChanged
    {

        /// <summary>
        /// Starts as true, but the constructor always overwrites it based on protocol and login
        /// level.
        /// </summary>
        private bool _isEnabled_Expert = true;

        private readonly IEventAggregator eventAggregator;

        /// <summary>
        /// Single backing value for the two radio-style properties IsMode0Selected and
        /// IsMode1Selected, so exactly one of them reads true at a time.
        /// </summary>
        private EtsiPortChannelSwitchingModeEnum selectedMode = EtsiPortChannelSwitchingModeEnum.Mode0;

        /// <summary>
        /// Static, so it is shared by every instance. The next Receive on any instance resets it to
        /// false, uses fixed values and skips the device reads.
        /// </summary>
        public static bool IsDefaultLoad_IOL_bln = false;

        #region INotifyPropertyChanged Members

        /// <summary>
        /// None of the property setters in this class raise this event.
        /// </summary>
        public virtual event PropertyChangedEventHandler PropertyChanged;
        #endregion

        /// <summary>
        /// Builds the choice lists, then creates five ETSI channel models, one for each of the five
        /// port indices that Send and Receive loop over. The login check runs last because its
        /// branches return early.
        /// </summary>
        public RFSettingsPresentationModel(IEventAggregator eventAggregator, Factory<EtsiChannelPresentationModel> etsiChannelPMFactory): base(eventAggregator)
        {
            this.eventAggregator = eventAggregator;

            Profiles = new BindingList<ProfilePresentationModel>();

            PopulateModulationTypes();

            PopulateCommunicationStandards();

            EtsiChannelPresentationModels  = new EtsiChannelPresentationModel[5];

            for (int i = 0; i < 5; i++) {
           	    EtsiChannelPresentationModels[i] = etsiChannelPMFactory.Create();
            }

            // BIS U-61xx editing is limited to expert and administrator logins. Every other protocol is
            // always editable.
            if ( Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {
                if ( Program.CurrentLoginLevel == Elnovex.Uhf.Driver.Communication.LoginLevelEnum.expert) {
                    IsEnabled_Expert =true;
                    return;
                }
                if ( Program.CurrentLoginLevel == Elnovex.Uhf.Driver.Communication.LoginLevelEnum.admin) {
                    IsEnabled_Expert = true;
                    return;
                }
                IsEnabled_Expert = false;
                return;
            }
            // Reached for every protocol other than BIS U-61xx.
            IsEnabled_Expert = true;
        }

        virtual public bool IsEnabled_Expert {
            get { return _isEnabled_Expert;}
            set { _isEnabled_Expert = value; }
        }

        virtual public BindingList<ProfilePresentationModel> Profiles { get; set; }

        virtual public ProfilePresentationModel SelectedProfile { get; set; }

        virtual public List<string> ModulationTypes { get; set; }

        virtual public int SelectedModulationTypeIndex { get; set; }

        virtual public List<string> CommunicationStandards { get; set; }

        virtual public int SelectedCommunicationStandardIndex { get; set; }

        virtual public decimal CarrierFollowUpTime { get; set; }

        virtual public EtsiChannelPresentationModel[] EtsiChannelPresentationModels { get; set; }

        /// <summary>
        /// Setting false is ignored, so a bound radio button that turns off cannot clear the mode.
        /// Only a true assignment changes selectedMode.
        /// </summary>
        virtual public bool IsMode0Selected {
            get { return selectedMode == EtsiPortChannelSwitchingModeEnum.Mode0;}
            set { if (value) { selectedMode = EtsiPortChannelSwitchingModeEnum.Mode0; } }
        }

        virtual public bool IsMode1Selected {
            get { return selectedMode == EtsiPortChannelSwitchingModeEnum.Mode1;}
            set { if (value) { selectedMode = EtsiPortChannelSwitchingModeEnum.Mode1; } }
        }

        virtual public bool DoUsePreamble { get; set; }

        

       
        #region private methods

        /// <summary>
        /// Both protocols offer two entries. Send maps index 0 to DoubleSideband and 1 to PhaseReversalAmplitudoShiftKeying regardless of the
        /// labels.
        /// </summary>
        private void PopulateModulationTypes()
        {
            // Capacity two matches the two positions, 0 and 1, that Send accepts. Any other
            // SelectedModulationTypeIndex makes Send throw.
            ModulationTypes = new List<string>(2);
                        
            if ( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {     
                ModulationTypes.Add(Resources.advOptTabRFSettingsModulationDSBTxt);
                ModulationTypes.Add(Resources.advOptTabRFSettingsModulationPRTxt);
            }
            else
            {
                ModulationTypes.Add("ASK");
                ModulationTypes.Add("PR-ASK");
            }
        }

        /// <summary>
        /// Send and Receive treat a position in this list as the standard, so the order must not
        /// change. Positions 0 to 11 (None through Singapore) map to enum values. Australia, Japan
        /// and Last sit at 12 to 14 and have no case in Send, so selecting one of them makes a
        /// legacy Send throw.
        /// </summary>
        private void PopulateCommunicationStandards()
        {
            CommunicationStandards = new List<string>();

            // Recreate the order of the items for cr 7055
            CommunicationStandards.Add(Resources.CommStandardNone);
            CommunicationStandards.Add(Resources.CommStandardAutoDetect);
            CommunicationStandards.Add(Resources.CommStandardETSI_EN302208);
            CommunicationStandards.Add(Resources.CommStandardETSI_EN302208_LBT);
            CommunicationStandards.Add(Resources.CommStandardFCC);
            CommunicationStandards.Add(Resources.CommStandardSpecial);
            CommunicationStandards.Add(Resources.CommStandardChina);
            CommunicationStandards.Add(Resources.CommStandardThailand);
            CommunicationStandards.Add(Resources.CommStandardBrazil);
            CommunicationStandards.Add(Resources.CommStandardSouthKorea);
            CommunicationStandards.Add(Resources.CommStandardPeru);
            CommunicationStandards.Add(Resources.CommStandardSingapore);
            CommunicationStandards.Add(Resources.CommStandardAustralia);
            CommunicationStandards.Add(Resources.CommStandardJapan);
            CommunicationStandards.Add(Resources.CommStandardLast);
        }

        /// <summary>
        /// Relies on the setters ignoring false. For Mode1, the first assignment is a no-op and the
        /// second sets selectedMode to Mode1.
        /// </summary>
        public void SetSelectedMode(EtsiPortChannelSwitchingModeEnum mode)
        {
            IsMode0Selected = mode == EtsiPortChannelSwitchingModeEnum.Mode0 ? true : false;
            IsMode1Selected = mode == EtsiPortChannelSwitchingModeEnum.Mode1 ? true : false;
        }

        #endregion

        #region overrides

        /// <summary>
        /// Both index-to-enum mappings are resolved before any parameter is written. An
        /// out-of-range selection therefore throws with nothing sent to the device.
        /// </summary>
        protected override void Send()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "RFSettingsPresentationModel", "Send", "" });

            ModulationTypeEnum modulationType;

            // Modulation is mapped for every protocol, even though only the legacy and IOL
            // branches send it, so a bad index aborts a BIS Send too.
            switch (SelectedModulationTypeIndex) {
                case 0:
                    modulationType = ModulationTypeEnum.DoubleSideband;
                    break;
                case 1:
                    modulationType = ModulationTypeEnum.PhaseReversalAmplitudoShiftKeying;
                    break;
                default:
                    Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "RFSettingsPresentationModel", "Send", "", "throw - 2InvalidOperationException()" });
                    throw new InvalidOperationException();
            }

            // The legacy protocol writes ten parameters: profile, modulation, standard, follow-up
            // time, five port channel lists and switching mode. Step 10 makes the progress values
            // 10, 20, and so on up to 100.
            if ( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy) {
                CommunicationsStandardEnum communicationsStandard;

                switch (SelectedCommunicationStandardIndex) {
                    case 0:
                        communicationsStandard = CommunicationsStandardEnum.None;
                        break;
                    case 1:
                        communicationsStandard = CommunicationsStandardEnum.AutoDetect;
                        break;
                    case 2:
                        communicationsStandard = CommunicationsStandardEnum.ETSI_EN302208;
                        break;
                    case 3:
                        communicationsStandard = CommunicationsStandardEnum.ETSI_EN302208_LBT;
                        break;
                    case 4:
                        communicationsStandard = CommunicationsStandardEnum.FCC;
                        break;
                    case 5:
                        communicationsStandard = CommunicationsStandardEnum.Special;
                        break;
                    case 6:
                        communicationsStandard = CommunicationsStandardEnum.China;
                        break;
                    case 7:
                        communicationsStandard = CommunicationsStandardEnum.Thailand;
                        break;
                    case 8:
                        communicationsStandard = CommunicationsStandardEnum.Brazil;
                        break;
                    case 9:
                        communicationsStandard = CommunicationsStandardEnum.SouthKorea;
                        break;
                    case 10:
                        communicationsStandard = CommunicationsStandardEnum.Peru;
                        break;
                    case 11:
                        communicationsStandard = CommunicationsStandardEnum.Singapore;
                        break;
                    default:
                        Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "RFSettingsPresentationModel", "Send", "", "throw - InvalidOperationException()" });
                        throw new InvalidOperationException();
                }

                double progress = 0;
                double step = 10;
                progress += step;
                SendParameter(() => Program.Controller.SetProfile(SelectedProfile.Id), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);

                progress += step;
                SendParameter(() => Program.Controller.SetModulationType(modulationType), Convert.ToInt32(progress), "ModulationType");

                progress += step;
                SendParameter(() => Program.Controller.SetCommStandard(communicationsStandard), Convert.ToInt32(progress), "CommunicationsStandard");

                progress += step;
                // Convert.ToInt32 on a decimal rounds to nearest with ties to even, so a follow-up
                // time of 2.5 is sent as 2 and 3.5 as 4.
                SendParameter(() => Program.Controller.SetCarrierFollowUpTime(Convert.ToInt32(CarrierFollowUpTime)), Convert.ToInt32(progress), Resources.advTabHFSettingsLblCarrierFUT);

                for (int i = 0; i < 5; i++) {
                    progress += step;
                    // Copies the loop index so that each lambda captures its own port number
                    // rather than the shared loop variable, which would hold 5 if the delegate ran
                    // after the loop finished.
                    int j = i;
                    SendParameter(() => Program.Controller.SetETSIPortChannelList(j, EtsiChannelPresentationModels[j].GetAvailableChannels()), Convert.ToInt32(progress), Resources.advIOptErrorETSIPortChannelListTxt);
                }

                progress += step;
                // Sends the mode kept by IsMode0Selected and IsMode1Selected, which
                // SetSelectedMode fills during Receive.
                SendParameter(() => Program.Controller.SetEtsiPortChannelSwitchingMode(selectedMode), Convert.ToInt32(progress), "ETSI port channel switching mode");
            }
            else if ( Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 )  {
                double progress = 0;
                // Only two writes follow, so progress reports 33 and then 67, because
                // Convert.ToInt32 rounds 66.67 up.
                double step = 100.0 / 3.0;

                progress += step;
                SendParameter(() => Program.Controller.SetProfile(SelectedProfile.Id), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);

                int preamble_i = 0;
                // The device takes the preamble as an integer: true is sent as 1 and false as 0.
                // Receive maps only 1 back to true.
                preamble_i = DoUsePreamble ? 1 : 0;
                progress += step;
                SendParameter(() => Program.Controller.Set_PreambleType(preamble_i), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                // Without expert or administrator login, Send on a BIS U-61xx writes nothing but still
                // raises completion.
                if (IsEnabled_Expert)
                {
                    // Same two writes as the BIS V branch, with progress 33 and 67.
                    double progress = 0;
                    double step = 100.0 / 3.0;

                    progress += step;
                    SendParameter(() => Program.Controller.SetProfile(SelectedProfile.Id), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);

                    int preamble_i = 0;
                    preamble_i = DoUsePreamble ? 1 : 0;
                    progress += step;
                    SendParameter(() => Program.Controller.Set_PreambleType(preamble_i), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);
                }
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL ) {
                // IOL writes profile, modulation and preamble, so the three steps reach 33, 67 and
                // 100.
                double progress = 0;
                double step = 100.0 / 3.0;

                progress += step;
                SendParameter(() => Program.Controller.SetProfile(SelectedProfile.Id), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);

                progress += step;
                SendParameter(() => Program.Controller.SetModulationType(modulationType), Convert.ToInt32(progress), Resources.advOptErrorModulationTypeTxt);

                int preamble_i = 0;
                preamble_i = DoUsePreamble ? 1 : 0;
                progress += step;
                SendParameter(() => Program.Controller.Set_PreambleType(preamble_i), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);
            }

            // Raised on every path that reaches here, including protocol types that match no
            // branch and write nothing.
            RaiseSendCompleted(null, null);

            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "RFSettingsPresentationModel", "Send", "" });
        }

        /// <summary>
        /// Collects all device values into locals first, then assigns the bound properties through
        /// UI_Context. Any read that does not assign leaves its local at the default set below.
        /// </summary>
        protected override void Receive()
        {
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "RFSettingsPresentationModel", "Receive", "" });

			// Stays null unless the profile-list read assigns it, and the foreach loops below
			// require it to be set.
			Collection<ProfileData> profileList = null;
            int currentProfile = 0; // 0 - default value is uninitialized
            ModulationTypeEnum currentModulationType = ModulationTypeEnum.DoubleSideband;
            CommunicationsStandardEnum currentCommStandard = CommunicationsStandardEnum.None;
            int currentCarrierFollowUpTime = 0;
            Collection<int>[] availablePortChannels = new Collection<int>[5];
            EtsiPortChannelSwitchingModeEnum currentMode = EtsiPortChannelSwitchingModeEnum.Mode0;

            bool currentDoUsePreamble = false;


            double progress = 0;
            // Eleven steps for the legacy read sequence: profile list, profile, modulation,
            // standard, follow-up time, five port lists and mode give 9, 18, 27, 36, 45, 55, 64,
            // 73, 82, 91 and 100.
            double step = 100.0 / 11.0;


            // The default path does not repopulate Profiles, so matching the fixed profile Id
            // depends on the list loaded by an earlier Receive.
            if (IsDefaultLoad_IOL_bln)
            {
                // This step value is not used on the default path, because it returns before any
                // ReceiveParameter call.
                step = 100.0 / 3.0;
                IsDefaultLoad_IOL_bln = false;

                currentProfile = 0x602;
                currentDoUsePreamble = true;
                currentModulationType = ModulationTypeEnum.PhaseReversalAmplitudoShiftKeying;

                try
                {
                    UI_Context.Send(_ =>
                    {
                        SelectedProfile = Profiles.First(pm => pm.Id == currentProfile);

                        DoUsePreamble = currentDoUsePreamble;

                        // The enum's numeric value is used directly as the list position here,
                        // unlike the explicit switch used in the device-read paths.
                        SelectedModulationTypeIndex = (int)currentModulationType;
                    }, null);
                }
                catch (Exception)
                {
                    // First throws when no loaded profile has the Id, and the failure is reported
                    // with the Id in hexadecimal. An empty Profiles list leads here as well.
                    System.Windows.Forms.MessageBox.Show("Invalid profile! 0x" + currentProfile.ToString("X") , "UHF Manager");
                }
                // Completion is still raised so that callers waiting for the receive can continue
                // after the message box.
                RaiseReceiveCompleted(null, null);
                Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "RFSettingsPresentationModel", "Receive1", "" });
                return;
            }


            if ( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy) 
            {
                progress += step;
                // These reads only fill locals. No bound property changes until all eleven reads
                // have been issued.
                ReceiveParameter(() => profileList = Program.Controller.GetProfileList(), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfList);

                progress += step;
                ReceiveParameter(() => currentProfile = Program.Controller.GetProfile(), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);

                progress += step;
                ReceiveParameter(() => currentModulationType = Program.Controller.GetModulationType(), Convert.ToInt32(progress), Resources.advOptErrorModulationTypeTxt);

                progress += step;
                ReceiveParameter(() => currentCommStandard = Program.Controller.GetCommStandard(), Convert.ToInt32(progress), Resources.optTabDeviceSettingsTxtCommunicationStd);

                progress += step;
                ReceiveParameter(() => currentCarrierFollowUpTime = Program.Controller.GetCarrierFollowUpTime(), Convert.ToInt32(progress), Resources.advTabHFSettingsLblCarrierFUT);

                for (int i = 0; i < 5; i++) 
                {
                    progress += step;
                    var index = i;
                    ReceiveParameter(() => availablePortChannels[index] = Program.Controller.GetETSIPortChannelList(index), Convert.ToInt32(progress), Resources.advIOptErrorETSIPortChannelListTxt);
                }

                progress += step;
                ReceiveParameter(() => currentMode = Program.Controller.GetEtsiPortChannelSwitchingMode(), Convert.ToInt32(progress), "ETSI channel switching mode");
          
                    // We need to update the PMs from the UI-main-thread
                    UI_Context.Send(_ => Profiles.Clear(), null);
                    // Each add is dispatched on its own, after the clear, so the bound list is
                    // rebuilt in device order.
                    foreach (ProfileData profile in profileList) 
                    {
                        UI_Context.Send(_ =>Profiles.Add(new ProfilePresentationModel(profile)), null);
                    }
                    // Unlike the other branches, a missing profile Id is not caught here, so
                    // First's exception ends Receive before ReceiveCompleted is raised.
                    UI_Context.Send(_ => SelectedProfile = Profiles.First(pm => pm.Id == currentProfile), null);
                    // Converts the enum back to the fixed list positions 0 and 1. Any other
                    // modulation value throws.
                    switch (currentModulationType) 
                    {
                        case ModulationTypeEnum.DoubleSideband:
                            UI_Context.Send(_ => SelectedModulationTypeIndex = 0, null);
                            break;
                        case ModulationTypeEnum.PhaseReversalAmplitudoShiftKeying:
                            UI_Context.Send(_ => SelectedModulationTypeIndex = 1, null);
                            break;
                        default:
                            Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "RFSettingsPresentationModel", "Receive", "", "throw - InvalidOperationException()" });
                            throw new InvalidOperationException();
                    }

                    // The enum value is used directly as the list position, which holds only
                    // because None through Singapore are the first twelve entries. For example,
                    // FCC becomes index 4.
                    int commstandard_val = (int)currentCommStandard;
                    // The comparison relies on enum ordering: any value numerically above
                    // Singapore is rejected before the UI is touched.
                    if ( currentCommStandard > CommunicationsStandardEnum.Singapore)   
                    {
                        Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "RFSettingsPresentationModel", "Receive", "", "throw - 2InvalidOperationException()" });
                        throw new InvalidOperationException();
                    }
                    UI_Context.Send(_ => SelectedCommunicationStandardIndex = commstandard_val, null);
                    // The device value is an integer, and it becomes the decimal that the edit
                    // control binds to.
                    UI_Context.Send(_ => CarrierFollowUpTime = Convert.ToDecimal(currentCarrierFollowUpTime), null);
                    for (int i = 0; i < 5; i++)
                    {
                        // Each port's channel collection is copied to an array for its matching
                        // channel model. The five indices line up with the five models created in
                        // the constructor.
                        UI_Context.Send(_ => EtsiChannelPresentationModels[i].SetAvailableChannels(availablePortChannels[i].ToArray()), null);
                    }
                    // Goes through SetSelectedMode so that both radio properties change together.
                    UI_Context.Send(_ => SetSelectedMode(currentMode), null);

            }
            else if ( Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007 
                || Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL 
                || Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) {

                // BIS V, IOL and BIS U-61xx share four reads: profile list, profile, modulation
                // and preamble. The step is still 100/11, so progress tops out at 36.
                progress += step;
                ReceiveParameter(() => profileList = Program.Controller.GetProfileList(), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfList);

                progress += step;
                ReceiveParameter(() => currentProfile = Program.Controller.GetProfile(), Convert.ToInt32(progress), Resources.advTabHFSettingsLblProfile);
             
                progress += step;
                ReceiveParameter(() => currentModulationType = Program.Controller.GetModulationType(), Convert.ToInt32(progress), Resources.advOptErrorModulationTypeTxt);
      
                progress += step;
                int preamble_type = 0;
                // The preamble arrives as an integer and is turned into DoUsePreamble further
                // down.
                ReceiveParameter(() => preamble_type = Program.Controller.GetPreambleType(), Convert.ToInt32(progress), Resources.advOptErrorModulationTypeTxt);

                    // We need to update the PMs from the UI-main-thread
                    UI_Context.Send(_ => Profiles.Clear(), null);
                    foreach (var profile_item in profileList)
                    {
                        UI_Context.Send(_ => Profiles.Add(new ProfilePresentationModel(profile_item)), null);
                    }

                try
                {
                    // A profile Id missing from the freshly loaded list is caught here and shown
                    // as a message, so the remaining properties are still updated.
                    UI_Context.Send(_ => SelectedProfile = Profiles.First(pm => pm.Id == currentProfile), null);
                }
                catch (Exception) {
                    System.Windows.Forms.MessageBox.Show("Invalid profile! 0x" + currentProfile.ToString("X"), "UHF Manager");
                }

                    // The modulation index is set even for BIS V, whose Send does not write
                    // modulation.
                    switch (currentModulationType) 
                    {
                        case ModulationTypeEnum.DoubleSideband:
                            UI_Context.Send(_ => SelectedModulationTypeIndex = 0, null);
                            break;
                        case ModulationTypeEnum.PhaseReversalAmplitudoShiftKeying:
                            UI_Context.Send(_ => SelectedModulationTypeIndex = 1, null);
                            break;
                        default:
                            Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "RFSettingsPresentationModel", "Receive", "", "throw - InvalidOperationException()" });
                            throw new InvalidOperationException();
                    }

               
                // Only the value 1 counts as enabled. 0 or any other value clears DoUsePreamble.
                UI_Context.Send(_ => DoUsePreamble = preamble_type == 1 ? true : false, null);

                
            }

            // Finished
            RaiseReceiveCompleted(null, null);           
        
            // The "Receive2" tag separates this exit from the "Receive1" exit on the default-load
            // path.
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "RFSettingsPresentationModel", "Receive2", "" });
        }

        #endregion

    }
}
