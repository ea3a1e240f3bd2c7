using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using Elnovex.Tests.UhfManager.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Configuration;
using Elnovex.Uhf.UhfManager.Forms;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using UhfReaderStub;
using Xunit;

namespace Elnovex.Tests.UhfManager.Start
{
    // The program as a process of its own runs it: Program.Main through ExecuteAssembly (which makes it the entry
    // assembly) in an application domain of its own (new statics and WinForms state; Mono's WinForms does not survive
    // unloading one, so each is left), on a thread of its own; the per-user settings lie in a folder of the test. What
    // is done in the program's domain (In) reaches its main window through WinForms and reflection.
    public class StartTests : AdvancedTestBase, IDisposable
    {
        private readonly string home = Path.Combine(Path.GetTempPath(), "uhfmanager-" + Guid.NewGuid().ToString("N"));
        private readonly string[] xdg = { Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), Environment.GetEnvironmentVariable("XDG_DATA_HOME") };
        private AppDomain domain;
        private Thread program;

        public StartTests()
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(home, "data"));
        }

        public new void Dispose()
        {
            if (program != null && program.IsAlive) Exit();
            base.Dispose();
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", xdg[0]);
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", xdg[1]);
            if (Directory.Exists(home)) Directory.Delete(home, true);
        }

        // runs get in the program's domain; get takes nothing from here but the domain's data
        private T In<T>(Func<T> get)
        {
            domain.SetData("get", get);
            domain.DoCallBack(() => AppDomain.CurrentDomain.SetData("value", ((Func<T>)AppDomain.CurrentDomain.GetData("get"))()));
            return (T)domain.GetData("value");
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static Form Main
        {
            get { return Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Name == "MainWindow" && f.Visible); }
        }

        private static IConfigurationService Settings
        {
            get { return Field<IConfigurationService>(Main, "ConfigurationService_obj"); }
        }

        private static T Dialog<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private void Start()
        {
            // from the build output itself: under Mono, a domain sharing this one's shadow copies spoils the types this
            // domain loads later
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            domain = AppDomain.CreateDomain("UHF Manager", null,
                new AppDomainSetup { ApplicationBase = folder, ConfigurationFile = AppDomain.CurrentDomain.SetupInformation.ConfigurationFile });
            program = new Thread(() => domain.ExecuteAssembly(Path.Combine(folder, Path.GetFileName(Program.Assembly.Location))));
            program.SetApartmentState(ApartmentState.STA);
            program.Start();
            WaitFor(() => In(() => Main != null));
        }

        // a first run, in which the user chooses TCP/IP to the reader (on the program's port) and auto-connect, and the next
        private void StartConnected()
        {
            Reader = new UhfReader(LegacyParams.Concat(new[] { Legacy }));
            Reader.Start((int)Program.GetProperty("ConnectIPPort_I").GetValue(null));
            Start();
            In(() =>
            {
                Settings.InterfaceSettings.Type = InterfaceTypeEnum.TcpIp;
                Settings.InterfaceSettings.AutoConnect = true;
                Settings.InterfaceSettings.TcpIpSettings.IPAddress = IPAddress.Loopback;
                return true;
            });
            Exit();
            Start();
        }

        private void Exit()
        {
            In(() => Main.BeginInvoke((Action)Main.Close) != null);
            Assert.True(program.Join(30000));
            // Mono raises ApplicationExit where the last message loop ends; the handler removes itself once it has saved
            WaitFor(() => In(() => typeof(Application).GetField("ApplicationExit", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null) == null));
        }

        // clicks the main window's menu item on the window's thread, which may open a dialog
        private void Click(string item)
        {
            domain.SetData("item", item);
            In(() => Main.BeginInvoke((Action)Field<ToolStripMenuItem>(Main, (string)AppDomain.CurrentDomain.GetData("item")).PerformClick) != null);
        }

        // the dialog's check box, if given, is set and the button of the answer clicked
        private void Answer<T>(DialogResult answer, bool? check = null) where T : Form
        {
            WaitFor(() => In(() => Dialog<T>() != null));
            domain.SetData("answer", answer);
            domain.SetData("check", check);
            In(() =>
            {
                var dialog = Dialog<T>();
                dialog.Invoke((Action)(() =>
                {
                    var box = (bool?)AppDomain.CurrentDomain.GetData("check");
                    if (box.HasValue) dialog.Controls.OfType<CheckBox>().First().Checked = box.Value;
                    dialog.Controls.OfType<Button>().First(b => b.DialogResult == (DialogResult)AppDomain.CurrentDomain.GetData("answer")).PerformClick();
                }));
                return true;
            });
            WaitFor(() => In(() => Dialog<T>() == null));
        }

        [Fact]
        public void ExitSavesTheSettingsAndTheNextStartConnectsWithThem()
        {
            StartConnected();
            Assert.True(In(() => Controller != null));
            WaitFor(() => In(() => Field<Label>(Main, "lblConnectionState").Text).StartsWith("Connected\n127.0.0.1:"));

            // the gain and loss of antenna 2 as the options window keeps them; after a third start one entry per antenna
            In(() =>
            {
                var antenna = Settings.UhfManagerSettings.Parameters.TransmitPowerSettings[1];
                antenna.AntennaGain = 4.5;
                antenna.CableLoss = 1.5;
                return true;
            });
            Exit();
            Assert.Equal(4, Directory.GetFiles(home, "user.config", SearchOption.AllDirectories).Sum(f => XDocument.Load(f).Descendants("antennaSetting").Count()));
            Start();
            Assert.Equal(new[] { 1, 2, 3, 4 }, In(() => Settings.UhfManagerSettings.Parameters.TransmitPowerSettings.Cast<AntennaSettings>().Select(a => a.AntennaNumber).ToArray()));
            Assert.Equal(4.5, In(() => Settings.UhfManagerSettings.Parameters.TransmitPowerSettings[1].AntennaGain));
            Assert.Equal(1.5, In(() => Settings.UhfManagerSettings.Parameters.TransmitPowerSettings[1].CableLoss));
        }

        [Fact]
        public void ResetRestartsTheReaderAndConnectsAgainOnceItHasBooted()
        {
            StartConnected();
            Click("UHFSystem__Reset");
            WaitFor(() => In(() => Controller == null));
            WaitFor(() => In(() => Controller != null), 40);   // the 28 s a BIS U-60xx takes to boot
            WaitFor(() => !In(() => Main.UseWaitCursor));
        }

        [Fact]
        public void DeviceModelChosenOfflineTakesItsStandardOnceConfirmed()
        {
            Start();
            In(() => Main.BeginInvoke((Action)Field<ToolStripMenuItem>(Main, "comStandardToolStripMenuItem").DropDownItems.OfType<ToolStripMenuItem>()
                .SelectMany(family => family.DropDownItems.OfType<ToolStripMenuItem>()).First(m => m.Text == "BIS U-6020-059-114").PerformClick) != null);
            WaitFor(() => In(() => Dialog<NormenWnd>() != null));
            Assert.False(In(() => Dialog<NormenWnd>().Controls.OfType<Button>().First(b => b.DialogResult == DialogResult.Yes).Enabled));   // offline
            Answer<NormenWnd>(DialogResult.OK);
            WaitFor(() => In(() => Settings.UhfVersionInfo.UhfModuleType) == "BIS U-6020-059-114");
            Assert.Equal(ENum_ComStandards.FCC, In(() => Settings.UhfVersionInfo.ComStandard));
        }

        [Fact]
        public void WarningsWindowKeepsTheChoiceOnOkAndDiscardsItOnCancel()
        {
            Start();
            Click("mnuWarnings");
            Answer<ConfirmationSettingsWnd>(DialogResult.OK, false);
            Assert.False(In(() => Settings.UhfManagerSettings.Confirmations.ConfirmSavingActiveParamsetAtSetParameterById));

            Click("mnuWarnings");
            WaitFor(() => In(() => Dialog<ConfirmationSettingsWnd>() != null));
            Assert.False(In(() => Dialog<ConfirmationSettingsWnd>().Controls.OfType<CheckBox>().First().Checked));
            Answer<ConfirmationSettingsWnd>(DialogResult.Cancel, true);
            Assert.False(In(() => Settings.UhfManagerSettings.Confirmations.ConfirmSavingActiveParamsetAtSetParameterById));
        }
    }
}
