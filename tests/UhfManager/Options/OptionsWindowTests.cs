using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.DataTransfer;
using Elnovex.Uhf.UhfManager.Forms.Options;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Microsoft.Practices.Unity;
using UhfReaderStub;
using Xunit;

namespace Elnovex.Tests.UhfManager.Options
{
    // The program's container connected by its ControllerFactory to the UHF reader stand-in (data file next to this
    // source); the options window's presentation models are resolved from it and driven as the window and its
    // load/save dialogs drive them. Controller keeps its protocol in static members, so these tests join the UHF
    // tests' collection and never run beside them.
    [Collection("IolMaster")]
    public abstract class OptionsTestBase : IDisposable
    {
        protected static readonly Type Program = typeof(OptionsWnd).Assembly.GetType("SyriLin.Program");
        readonly UhfReader reader;
        readonly IUnityContainer container;

        protected OptionsTestBase(string dataFile, [CallerFilePath] string source = "")
        {
            reader = new UhfReader(File.ReadAllLines(Path.Combine(Path.GetDirectoryName(source), dataFile)));
            int port = reader.Start(0);
            container = (IUnityContainer)Program.GetMethod("GetConfiguredUnityContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            Assert.True(container.Resolve<IControllerFactory>().Connect(IPAddress.Loopback, port));
            // what the main window sets after connecting
            Set("Curr_ProtocolType", container.Resolve<IConfigurationService>().UhfVersionInfo.Curr_ProtocolType);
        }

        // as the login window does
        protected static void Login(string user)
        {
            Assert.True(Controller.Login_BIS_U61xx(user, user));
            Set("CurrentLoginLevel", Controller.GetLoginLevel_BIS_U61xx(user));
        }

        public void Dispose()
        {
            container.Resolve<IControllerFactory>().Disconnect();
            reader.Dispose();
        }

        static void Set(string property, object value) => Program.GetProperty(property).SetValue(null, value);
        protected static IController Controller => (IController)Program.GetProperty("Controller").GetValue(null);
        protected T Resolve<T>() => container.Resolve<T>();

        // what LoadOptionsView / SaveOptionsView do with the sets the window hands them; returns when the chain ended
        protected DataTransferPresentationModel Transfer(bool send, bool expectSuccess, params ParameterSet[] sets)
        {
            var transfer = Resolve<DataTransferPresentationModel>();
            var ended = new ManualResetEventSlim();
            transfer.ShouldClose += (s, e) => ended.Set();
            transfer.PropertyChanged += (s, e) => { if (transfer.ForeColor_cl == Color.Red) ended.Set(); };
            typeof(DataTransferPresentationModel).GetProperty("ParameterSets", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(transfer, sets);
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
            if (send) transfer.SendParametersAsync(); else transfer.ReceiveParametersAsync();
            Assert.True(ended.Wait(60000));
            Assert.True(transfer.ForeColor_cl == Color.Green || !expectSuccess, transfer.SupplementalInstruction);
            return transfer;
        }
    }

    // The options window's jobs for a BIS U-61xx (logged in as admin unless a test says otherwise).
    public class OptionsWindowTests : OptionsTestBase
    {
        public OptionsWindowTests() : base("reader61xx-options.txt")
        {
            Login("admin");
        }

        static object Setting(string name)
        {
            object settings = typeof(OptionsWnd).Assembly.GetType("Elnovex.Uhf.UhfManager.Properties.Settings").GetProperty("Default").GetValue(null);
            return settings.GetType().GetProperty(name).GetValue(settings);
        }

        // the five sets of a 61xx window (in the order it passes them on) after it has read the reader on opening
        (DeviceSettingsPresentationModel device, TransmitPowerPresentationModel power, ReadWritePresentationModel readWrite,
            DevparamPresentationModel devParam, FilterPresentationModel filter) Opened()
        {
            var s = (device: Resolve<DeviceSettingsPresentationModel>(), power: Resolve<TransmitPowerPresentationModel>(),
                readWrite: Resolve<ReadWritePresentationModel>(), devParam: Resolve<DevparamPresentationModel>(), filter: Resolve<FilterPresentationModel>());
            Transfer(false, true, s.device, s.power, s.readWrite, s.devParam, s.filter);
            return s;
        }

        [Fact]
        public void OpeningTheWindowReadsTheReaderIntoTheFiveTabsOfA61xx()
        {
            using (OptionsWnd window = Resolve<Factory<OptionsWnd>>().Create())
            {
                window.Show();   // OnLoad reads every set from the reader before the window shows
                var tabs = (TabControl)typeof(OptionsWnd).GetField("MainTabControl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
                Assert.Equal(new[] { "tabPage2", "tabPage1", "tabPage3", "tabPage5", "tabPage6" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Name));
                var devParam = (DevParamView)tabs.TabPages[4].Controls[0];
                Assert.Equal("reader-1", devParam.PresentationModel.DeviceName_str);
                Assert.Equal(8m, ((DeviceSettingsView)tabs.TabPages[0].Controls[0]).PresentationModel_obj.ExpectedTagCount);
                window.Close();
            }
        }

        [Fact]
        public void SendToReaderThenRetrieveShowsTheSentValues()
        {
            var s = Opened();
            s.device.ExpectedTagCount = 16;
            s.device.IsAvailableChannel7 = false;
            s.power.Antennas[1].IsEnabled = true;
            s.readWrite.DefPrefix_BIS_U61xx = "[";
            s.readWrite.DefWaitTime_BIS_U61xx = 200;
            s.filter.RSSI_Min = 10;
            s.devParam.DeviceName_str = "gate-2";
            Transfer(true, true, s.device, s.power, s.readWrite, s.devParam, s.filter);

            var r = Opened();   // "Retrieve from reader" into a fresh window's sets
            Assert.Equal(16m, r.device.ExpectedTagCount);
            Assert.False(r.device.IsAvailableChannel7);
            Assert.True(r.power.Antennas[1].IsEnabled);
            Assert.Equal("[", r.readWrite.DefPrefix_BIS_U61xx);
            Assert.Equal(200m, r.readWrite.DefWaitTime_BIS_U61xx);
            Assert.Equal(10, r.filter.RSSI_Min);
            Assert.Equal("gate-2", r.devParam.DeviceName_str);
        }

        [Fact]
        public void LoadDefaultsShowsTheDefaultSettings()
        {
            var s = Opened();
            Resolve<IEventAggregator>().GetEvent<CheckComStandardEvent>().Publish(true);
            Resolve<IEventAggregator>().GetEvent<LoadDefaultSettingsEvent>().Publish(true);
            Assert.Equal(Convert.ToDecimal(Setting("DefaultExpectedTagCount")), s.device.ExpectedTagCount);
            Assert.Equal(Setting("DefPrefix_BIS_U61xx"), s.readWrite.DefPrefix_BIS_U61xx);
            Assert.Equal(Setting("DeviceName_str"), s.devParam.DeviceName_str);
            Assert.Equal(new[] { 2, 19.25 }, new[] { s.power.Antennas[0].PortPower_WriteAddOn, s.power.Antennas[0].Curr_AntPower });
        }

        [Fact]
        public void SaveAsThenOpenBringsTheValuesBackFromTheFile()
        {
            var s = Opened();
            s.device.ExpectedTagCount = 32;
            s.readWrite.DefSuffix_BIS_U61xx = "#";
            s.devParam.DeviceLoc_str = "dock 4";
            s.device.AutoScanTime_sec = 0.5m;
            string file = Path.GetTempFileName();
            try
            {
                var saved = new Parameters();   // what "Save as..." and "Open..." do around their file dialogs
                Resolve<IEventAggregator>().GetEvent<SaveSettingsEvent>().Publish(saved);
                saved.SaveToFile(file);
                var r = Opened();
                var opened = new Parameters();
                opened.Load(file);
                Resolve<IEventAggregator>().GetEvent<LoadSettingsEvent>().Publish(opened);
                Assert.Equal(32m, r.device.ExpectedTagCount);
                Assert.Equal("#", r.readWrite.DefSuffix_BIS_U61xx);
                Assert.Equal("dock 4", r.devParam.DeviceLoc_str);
                Assert.Equal(0.5m, r.device.AutoScanTime_sec);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void AutoSetupOpensTheStartUpWindowWhichStartsTheReader()
        {
            var view = Resolve<TransmitPowerView>();   // the view hands the model the window it belongs to
            StartUpWindow shown = null;
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (o, e) =>
            {
                shown = shown ?? Application.OpenForms.OfType<StartUpWindow>().FirstOrDefault();
                if (shown != null && shown.PresentationModel.Trigger_cnfAutoSetup == 1)   // the reader reports it runs
                {
                    timer.Stop();
                    ((Button)typeof(StartUpWindow).GetField("button_Close", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shown)).PerformClick();
                }
            };
            timer.Start();
            view.PresentationModel.Antennas[0].Set_Autosetup();   // the antenna row's "Auto" button; returns when the window closed
            Assert.NotNull(shown);
            Assert.Equal(1, Controller.Read_AutoSetup());
        }

        [Fact]
        public void SetWritesTheCurrentPowerOfTheAntennaRow()
        {
            var s = Opened();
            s.power.Antennas[1].Curr_AntPower = 20;
            s.power.Antennas[1].Set_ReadCurrent();   // the antenna row's "Set" button; the save dialog closes when done
            Assert.Equal(20, Controller.ReadPortParameters(2).Curr_AntPower);
        }

        [Fact]
        public void AValueOutOfRangeStopsTheSendAtItsSetAndNamesIt()
        {
            var s = Opened();
            s.readWrite.DefWaitTime_BIS_U61xx = 2000;   // the reader takes 0..1000 ms
            s.devParam.DeviceName_str = "gate-3";
            var transfer = Transfer(true, false, s.device, s.power, s.readWrite, s.devParam, s.filter);
            Assert.Equal(Color.Red, transfer.ForeColor_cl);
            Assert.Contains("Default Wait Time", transfer.SupplementalInstruction);
            Assert.Equal("reader-1", Controller.GetParam_DeviceName_007());   // the sets after it were not sent
        }

        [Fact]
        public void WithoutAdminOrExpertRightsTheSendLeavesTheGatedValuesAlone()
        {
            Login("user");
            var s = Opened();
            s.device.ExpectedTagCount = 64;
            s.readWrite.DefPrefix_BIS_U61xx = "{";
            s.devParam.DeviceName_str = "gate-4";
            Transfer(true, true, s.device, s.power, s.readWrite, s.devParam, s.filter);
            Assert.Equal(8, Controller.ReadExpectedTagCount());
            Assert.Equal("<", Controller.GetParam_DefaultPrefix());
            Assert.Equal("reader-1", Controller.GetParam_DeviceName_007());
        }

        [Fact]
        public void AntennaPowerOutsideItsTypeIsWarnedAndATypedPortPowerIsKeptInsideIt()
        {
            // another client left antenna 1 at 10 dBm; its type, the custom one (the sample's gain is not the
            // default type's), allows 17..30 dBm and notes a power above 27 dBm
            PortParameters port = Controller.ReadPortParameters(1);
            port.Def_AntPow = 10;
            Controller.WritePortParameters(1, port);
            var antenna = Opened().power.Antennas[0];
            Assert.Equal(MessageTypeEnum.Warning, antenna.AntennaPowerMessageType);

            antenna.Def_PortPower = 1000;
            Assert.Equal(antenna.AntennaType.MaxAntennaPower, antenna.Def_AntPower_InDBm, 2);
            Assert.Equal(MessageTypeEnum.Information, antenna.AntennaPowerMessageType);
        }

        [Fact]
        public void EnablingAnAntennaKeepsThePowerTheReaderHoldsForIt()
        {
            var antenna = Opened().power.Antennas[1];   // antenna 2 is off on the reader, at 19 dBm
            antenna.IsEnabled = true;
            Assert.Equal(19, antenna.Def_AntPower_InDBm, 2);
        }
    }

    // The interface tab, which the window shows for a legacy BIS U-60xx only.
    public class LegacyInterfaceTests : OptionsTestBase
    {
        public LegacyInterfaceTests() : base("reader-legacy-options.txt") { }

        [Fact]
        public void SendToReaderThenRetrieveShowsTheSentSerialSettings()
        {
            // the legacy window's four sets; the reader ends its messages with a CRC-16
            var s = (device: Resolve<DeviceSettingsPresentationModel>(), power: Resolve<TransmitPowerPresentationModel>(),
                readWrite: Resolve<ReadWritePresentationModel>(), iface: Resolve<InterfacePresentationModel>());
            Transfer(false, true, s.device, s.power, s.readWrite, s.iface);
            Assert.True(s.iface.IsMessageTerminatorTypeCrc16Selected);
            s.iface.SetParity(System.IO.Ports.Parity.Even);
            s.iface.SetStopBits(System.IO.Ports.StopBits.Two);
            Transfer(true, true, s.device, s.power, s.readWrite, s.iface);

            var r = Resolve<InterfacePresentationModel>();
            Transfer(false, true, r);
            Assert.True(r.IsParityEvenSelected);
            Assert.True(r.IsStopBits2Selected);
            Assert.True(r.IsMessageTerminatorTypeCrc16Selected);
        }
    }
}
