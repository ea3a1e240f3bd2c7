/*
 * Checks the advanced options window's presentation models against a reader that speaks
 * reader-module frames. Each test connects with the base class's parameter lines plus the module
 * lines its view needs. It resolves the model from the program's container, fills it and calls
 * Send, then fills a model with Receive and compares. A null Error in the result is taken as
 * success. Other tests cover validation, the confirmation settings that gate set-by-ID, the
 * message box each set-by-ID shows, RF diagnostic measurements and the system time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Elnovex.Uhf.UhfManager.Forms;
using Elnovex.Uhf.UhfManager.Forms.AdvancedOptions;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The advanced options window's views, against a legacy reader (BIS U-6027, reader-module frames).
    public class AdvancedOptionsTests : AdvancedTestBase
    {
        [Fact]
        public void RFSettingsAreSentAndReadBack()
        {
            // The module 19 line carries two quoted profile entries, which is why Profiles.Count
            // is 2 below; the other module lines give the values the RF view reads on Receive.
            Connect(LegacyParams.Concat(new[] { Legacy, "module 19 00\"040 kHz/040 kHz/FM0\"00" + "02\"040 kHz/040 kHz/M4\"00", "module 20 00",
                "module 22 00", "module 3 02", "module 25 0000", "module 17 00",
                "module 15:0 04", "module 15:1 04", "module 15:2 04", "module 15:3 04", "module 15:4 04" }).ToArray());
            var model = Resolve<RFSettingsPresentationModel>();
            Assert.Null(Receive(model).Error);
            Assert.Equal(2, model.Profiles.Count);

            // The last of the two profiles is chosen; after the round trip its Id reads back as 2.
            model.SelectedProfile = model.Profiles.Last();
            model.SelectedModulationTypeIndex = 1;
            model.SelectedCommunicationStandardIndex = 4;
            model.CarrierFollowUpTime = 150;
            // The first ETSI model gets channels 4, 7 and 13; the same three must come back in
            // that order.
            model.EtsiChannelPresentationModels[0].SetAvailableChannels(new[] { 4, 7, 13 });
            model.IsMode1Selected = true;
            Assert.Null(Send(model).Error);

            // A second model is resolved and filled by Receive alone, so its values come from the
            // reader and not from what was set on the first model.
            var again = Resolve<RFSettingsPresentationModel>();
            Assert.Null(Receive(again).Error);
            Assert.Equal(2, again.SelectedProfile.Id);
            Assert.Equal(1, again.SelectedModulationTypeIndex);
            Assert.Equal(4, again.SelectedCommunicationStandardIndex);
            Assert.Equal(150m, again.CarrierFollowUpTime);
            Assert.Equal(new[] { 4, 7, 13 }, again.EtsiChannelPresentationModels[0].GetAvailableChannels());
            Assert.True(again.IsMode1Selected);

            again.SelectedCommunicationStandardIndex = 11;   // Singapore, the last standard Send maps
            // A second Send and a third model show that the highest mapped standard index, 11,
            // also survives the round trip.
            Assert.Null(Send(again).Error);
            var third = Resolve<RFSettingsPresentationModel>();
            Assert.Null(Receive(third).Error);
            Assert.Equal(11, third.SelectedCommunicationStandardIndex);
        }
    
        [Fact]
        public void AntennaSettingsAreSentAndReadBack()
        {
            Connect(LegacyParams.Concat(new[] { Legacy }).ToArray());
            var model = Resolve<AntennaSettingsPresentationModel>();
            // Only antenna port 1 is configured and made active; port 2 is left untouched and must
            // read back as inactive.
            model.SingleAntennaSettingsPresentationModels[0].AntennaPowerInDBm = 20.25m;
            model.SingleAntennaSettingsPresentationModels[0].Gain = 6;
            model.SingleAntennaSettingsPresentationModels[0].Loss = 1.5m;
            model.SingleAntennaSettingsPresentationModels[0].IsActive = true;
            // The first MSAET entry is set to antenna index 1 with 200 ms; both values must come
            // back.
            model.MSAETs[0].SelectedAntennaIndex = 1;
            model.MSAETs[0].TimeInMs = 200;
            // Sync mode is set to antenna 1 and async mode to all antennas; each comes back as its
            // own flag, IsSyncAntennaModeSetTo1 and IsAsyncAntennaModeSetToAll.
            model.ChangeSyncModeAntenna(AntennaModeEnum.Antenna1, true);
            model.ChangeAsyncModeAntenna(AntennaModeEnum.All, true);
            Assert.Null(Send(model).Error);

            var again = Resolve<AntennaSettingsPresentationModel>();
            Assert.Null(Receive(again).Error);
            var port1 = again.SingleAntennaSettingsPresentationModels[0];
            Assert.True(port1.IsActive);
            Assert.Equal(20.25m, port1.AntennaPowerInDBm);
            Assert.Equal(6m, port1.Gain);
            Assert.Equal(1.5m, port1.Loss);
            Assert.False(again.SingleAntennaSettingsPresentationModels[1].IsActive);
            Assert.Equal(1, again.MSAETs[0].SelectedAntennaIndex);
            Assert.Equal(200, again.MSAETs[0].TimeInMs);
            Assert.True(again.IsSyncAntennaModeSetTo1);
            Assert.True(again.IsAsyncAntennaModeSetToAll);
        }

        [Fact]
        public void AirInterfaceIsSentAndReadBackAndChecksItsCounters()
        {
            Connect(LegacyParams.Concat(new[] { Legacy }).ToArray());
            var model = Resolve<AirInterfacePresentationModel>();
            model.SelectedInitialQ = 5;
            model.SelectedSession = model.Sessions[2];
            model.SelectedTarget = model.Targets[1];
            // The counters are text, as typed into the view, so Validate must accept them before
            // Send.
            model.ObservedThreshold = "3";
            model.ObservedTimeout = "40";
            model.GlimpsedTimeout = "7";
            model.MaxAirCommErrors = "12";
            Assert.True(model.Validate());
            Assert.Null(Send(model).Error);

            var again = Resolve<AirInterfacePresentationModel>();
            Assert.Null(Receive(again).Error);
            Assert.Equal(5, again.SelectedInitialQ);
            Assert.Equal(2, again.SelectedSession.Value);
            Assert.Equal(TargetEnum.B, again.SelectedTarget.Value);
            Assert.Equal(new[] { "3", "40", "7", "12" }, new[] { again.ObservedThreshold, again.ObservedTimeout, again.GlimpsedTimeout, again.MaxAirCommErrors });

            // ObservedTimeout 256 is refused where 40 passed, and "x" is no number; both must fail
            // Validate.
            again.ObservedTimeout = "256";
            again.MaxAirCommErrors = "x";
            Assert.False(again.Validate());
            // The indexer gives each property's error text. The two bad fields have one, and
            // ObservedThreshold, still valid, has none; the ?? "" lets Assert.Empty accept a null
            // as well.
            Assert.NotEmpty(again["ObservedTimeout"]);
            Assert.NotEmpty(again["MaxAirCommErrors"]);
            Assert.Empty(again["ObservedThreshold"] ?? "");
        }

        // a BIS U-61xx takes the block sizes (for an admin); a size that is no number ends the send under its own name
        [Fact]
        public void ABlockSizeThatIsNoNumberEndsTheSendUnderItsName()
        {
            Connect(U61xxParams.Concat(new[] { U61xx }).ToArray());
            // Without the admin level the block sizes would not be sent, and the bad value would
            // never be parsed.
            Set("CurrentLoginLevel", Elnovex.Uhf.Driver.Communication.LoginLevelEnum.admin);
            var model = Resolve<AirInterfacePresentationModel>();
            model.MaxBlockWrite = "x";
            var result = Send(model);
            // The send stops with the FormatException, and ParameterName names the setter that
            // failed, SetMaxBlockWrite.
            Assert.IsType<FormatException>(result.Error);
            Assert.Equal("SetMaxBlockWrite", result.ParameterName);
        }

        [Fact]
        public void ParameterIsSetByIdWithoutAskingOnceTheWarningsAreOff()
        {
            // The extra param and module lines give the values Receive reads at the end into the
            // advanced priority and active parameter set.
            Connect(LegacyParams.Concat(new[] { Legacy, "param 104 \"01\"", "module 27 01", "module 29 01" }).ToArray());
            var warnings = Resolve<ConfirmationSettingsPresentationModel>();
            warnings.ConfirmSavingActiveParamsetAtSetParameterById = false;
            warnings.ConfirmSettingDeviceModeAtSetParameterById = false;
            // Save writes both confirmation flags into Config, and a newly resolved model reads
            // them back from there.
            warnings.Save();
            Assert.False(Config.UhfManagerSettings.Confirmations.ConfirmSettingDeviceModeAtSetParameterById);
            Assert.False(Resolve<ConfirmationSettingsPresentationModel>().ConfirmSavingActiveParamsetAtSetParameterById);

            var model = Resolve<ParameterPresentationModel>();
            // cnfMaxPwr from the program's parameter list fills ParameterId as eight hex digits.
            model.SelectedParameter = ParameterList.Parameters.First(p => p.ParameterName == "cnfMaxPwr");
            Assert.Equal("00008003", model.ParameterId);
            model.ParameterValue = "1A";
            // With both confirmations off, SetParameter writes 1A without showing a message box.
            model.SetParameter();
            model.ParameterValue = "";
            Assert.False(model.IsParameterValueValid);
            model.ReadParameter();
            // The value is compared as a hex number, so zero padding in what ReadParameter shows
            // does not matter.
            Assert.Equal(0x1A, Convert.ToInt64(model.ParameterValue, 16));
            Assert.True(model.IsParameterValueValid);

            Assert.Null(Receive(model).Error);
            Assert.True(model.IsAdvancedPrioritySelected);
            Assert.Equal(1m, model.ActiveParamset);
        }

        // each Set asks in a message box of its own (SetParameter disposes the box it was given); Cancel on it
        [Fact]
        public void EverySetByIdAsksInANewMessageBox()
        {
            // No Connect here: only the confirmation path is exercised, and with saving confirmed
            // each SetParameter opens a MessageWnd.
            Config.UhfManagerSettings.Confirmations.ConfirmSavingActiveParamsetAtSetParameterById = true;
            var model = Resolve<ParameterPresentationModel>();
            model.ParameterValue = "1A";
            var boxes = new HashSet<Form>();
            EventHandler cancel = (s, e) =>
            {
                // Idle fires while each modal box pumps messages. boxes.Add returns false for a
                // box already seen, so each box is cancelled and counted once. ToArray copies the
                // matches before DialogResult closes them and changes OpenForms.
                foreach (var box in Application.OpenForms.OfType<MessageWnd>().Where(boxes.Add).ToArray())
                    box.DialogResult = DialogResult.Cancel;
            };
            // The handler is removed in finally so it cannot cancel boxes shown by later tests on
            // this thread.
            Application.Idle += cancel;
            try
            {
                model.SetParameter();
                model.SetParameter();
            }
            finally
            {
                Application.Idle -= cancel;
            }
            // Two distinct boxes mean the second call did not reuse the box the first call
            // disposed.
            Assert.Equal(2, boxes.Count);
        }

        [Fact]
        public void RFDiagnosticSwitchesTheCarrierAndShowsTheMeasurements()
        {
            Connect(LegacyParams.Concat(new[] { Legacy, "module 520 0000D841", "module 521 000022C2", "module 522 0000C03F", "module 24 B5", "module 523 A0" }).ToArray());
            var model = Resolve<RFDiagnosticPresentationModel>();
            // The frequency is formatted in the current culture, so its decimal separator matches
            // what the model parses.
            model.FrequencyInMHz = (866.5).ToString("F1");
            model.IsCarrierOn = true;
            model.Measure();
            // 866.5 MHz is kept as 866500 kHz.
            Assert.Equal(866500, model.FrequencyInKHz);
            // The expected measurements are formatted with F2 in the current culture, as the model
            // shows them.
            Assert.Equal((27.0).ToString("F2"), model.TxPower);
            Assert.Equal((-40.5).ToString("F2"), model.RxPower);
            Assert.Equal((1.5).ToString("F2"), model.Vswr);
            Assert.Equal("181", model.EtsiReferenceNoise);
            Assert.Equal("160", model.Noise);
        }

        [Fact]
        public void SystemTimeIsSentAndTheReaderInfoReadBack()
        {
            Connect(LegacyParams.Concat(new[] { Legacy, "module 40 2E092E09", "module 41 0100020000002A000000", "module 42 \"CPU-3\"00\"PA-2\"00" }).ToArray());
            var model = Resolve<SystemPresentationModel>();
            // Whole seconds only, so the time read back can equal the time sent.
            var time = new DateTime(2024, 5, 6, 7, 8, 9);
            model.SystemTime = time;
            Assert.Null(Send(model).Error);

            Assert.Null(Receive(model).Error);
            Assert.Equal(time, model.SystemTime);
            Assert.Equal((23.5).ToString("F2"), model.Temperature);
            Assert.Equal("CPU-3", model.CpuModule);
            Assert.Equal("PA-2", model.PAModule);
            Assert.Equal("main version is 1. common version is 2. custom version is 0. build is 42.", model.FirmwareVersion);   // module 41

            model.SystemTime = time.AddDays(-1);   // an earlier time is written as well
            Assert.Null(Send(model).Error);
            Assert.Null(Receive(model).Error);
            Assert.Equal(time.AddDays(-1), model.SystemTime);
        }
    }
}
