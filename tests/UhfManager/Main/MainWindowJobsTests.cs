/*
 * Runs the jobs of the main window's tabs and menus through models and windows built by the
 * program's container, against a reader over TCP/IP and, in one test, an IO-Link master over UDP.
 * The constructor queues every status message and LED change, and the helpers wait on these
 * queues. WaitFor pumps this thread's WinForms loop until a condition holds. Run waits for a job's
 * status and then for the tag LED going off, so the next read or write is accepted. Window
 * internals are reached through Call and Field by reflection, and NewWindow keeps Mono's posting
 * control on this thread.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Be.Windows.Forms;
using Elnovex.Tests.UhfManager.Advanced;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using Elnovex.Uhf.UhfManager.Forms.Main;
using Elnovex.Uhf.UhfManager.Forms.Status;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Microsoft.Practices.Unity;
using Xunit;

namespace Elnovex.Tests.UhfManager.Main
{
    // The jobs of the main window's tabs and menus, through the presentation models, views and windows the program's
    // container builds, against the UHF reader stand-in over TCP/IP (a BIS U-6027 and a BIS U-61xx).
    [Collection("IolMaster")]
    public class MainWindowJobsTests : AdvancedTestBase
    {
        /// <summary>
        /// The EPCs in the dashed form the models show; Replace("-", "") turns them back into the
        /// reader's form for Reader.Remove.
        /// </summary>
        private const string Epc1 = "E2-80-11-60-60-00-02-05-4C-2F-7A-11", Epc2 = "30-05-FB-63-AC-1F-36-81-EC-88-04-68";
        /// <summary>
        /// The second tag's "lock ACCE5500" locks its area behind that access password.
        /// ConnectLegacy strips it, so only the BIS U-61xx test meets the lock.
        /// </summary>
        private static readonly string[] Tags = { "tag E2801160600002054C2F7A11 E2801160200012345678ABCD 000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F",
                                                  "tag 3005FB63AC1F3681EC880468 E2003412013A1700 00112233445566778899AABBCCDDEEFF lock ACCE5500" };
        /// <summary>
        /// Concurrent queues, because the jobs' workers publish status and LED events on their own
        /// threads while WaitFor reads on the test thread.
        /// </summary>
        private readonly ConcurrentQueue<string> Status = new ConcurrentQueue<string>();
        private readonly ConcurrentQueue<LedChangeEventArgs> Leds = new ConcurrentQueue<LedChangeEventArgs>();

        public MainWindowJobsTests()
        {
            var events = Resolve<IEventAggregator>();
            // The handlers are subscribed with ThreadOption.PublisherThread, so nothing waits on
            // the message loop to queue an event.
            events.GetEvent<StatusChangeEvent>().Subscribe(e => Status.Enqueue(e.StatusMessage), ThreadOption.PublisherThread, true);
            events.GetEvent<LedChangeEvent>().Subscribe(e => Leds.Enqueue(e), ThreadOption.PublisherThread, true);
        }

        private void ConnectLegacy(bool withTags = true)
        {
            // The tag lines go in first, and the tags are left out for the tests of an empty
            // field; "inputs 1" gives the input states read by OutputsAreSetAndInputsRead.
            Connect(LegacyParams.Concat(withTags ? Tags.Select(t => t.Replace(" lock ACCE5500", "")) : new string[0]).Concat(new[] { Legacy, "inputs 1" }).ToArray());
        }

        // the windows' controls post their event handlers to this thread's WinForms message loop
        private static void WaitFor(Func<bool> condition)
        {
            // At most 300 rounds of 100 ms, about 30 s. DoEvents runs the handlers the controls
            // posted between checks.
            for (int i = 0; i < 300 && !condition(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(100);
            }
            // The condition is checked once more, so running out of rounds fails the test instead
            // of returning quietly.
            Assert.True(condition());
        }

        private string WaitForStatus(string start)
        {
            WaitFor(() => Status.Any(s => s.StartsWith(start)));
            // The newest matching status is returned, since earlier jobs may have left older ones
            // in the queue.
            return Status.Last(s => s.StartsWith(start));
        }

        private ScanPresentationModel Scan(ScanTargetEnum target, ScanTypeEnum type = ScanTypeEnum.Single)
        {
            // A fresh model is resolved for each scan; the scan type is set before the target,
            // then the scan starts.
            var scan = Resolve<ScanPresentationModel>();
            scan.SetScanType(type);
            scan.SetScanTarget(target);
            scan.StartScan();
            return scan;
        }

        private static string[] Column(ScanPresentationModel scan, Func<TagDataPresentationModel, string> field)
        {
            // ToArray takes a snapshot of a list a running scan may still change. Sorting makes
            // the order of the tags irrelevant, so "30-05-…" of Epc2 comes before "E2-80-…" of
            // Epc1.
            return scan.Tags_List.ToArray().Select(field).OrderBy(s => s).ToArray();
        }

        // as ReadWriteView's constructor hands the model its data buffer; identifiers come from a scan
        private ReadWritePresentationModel ReadWrite(int tags = 2)
        {
            // The data buffer is given before the scan, so the model has it when the scan's
            // identifiers arrive.
            var rw = Resolve<ReadWritePresentationModel>();
            rw.RW_Data_FieldContent = new ByteCollection();
            Scan(ScanTargetEnum.Epc);
            WaitFor(() => rw.EpcIdentifiers.Count == tags);
            return rw;
        }

        // the reader and writer take the next job only after their worker has switched the tag LED off again
        private string Run(Action job, string status)
        {
            // The queue lengths are taken before the job, so Skip looks only at what this job
            // adds.
            int before = Status.Count, leds = Leds.Count;
            job();
            WaitFor(() => Status.Skip(before).Any(s => s.StartsWith(status)));
            WaitFor(() => Leds.Skip(leds).Any(l => l.Type == LedTypeEnum.TagOperating && l.Status == LedStatusEnum.Off));
            return Status.Skip(before).Last(s => s.StartsWith(status));
        }

        private byte[] Read(ReadWritePresentationModel rw, TagFieldEnum subject)
        {
            rw.SetSelectedSubject(subject);
            Run(rw.Read, "Read");
            return rw.RW_Data_FieldContent.GetBytes();
        }

        private string Write(ReadWritePresentationModel rw, TagFieldEnum subject, string hex)
        {
            rw.SetSelectedSubject(subject);
            // The length is in octets, so "CAFEBABE" gives 4.
            rw.RW_Data_Length = hex.Length / 2;
            rw.RW_Data_FieldContent.Clear();
            rw.RW_Data_FieldContent.AddRange(Hex(hex));
            return Run(rw.Write, "Write");
        }

        private static byte[] Hex(string hex)
        {
            return Enumerable.Range(0, hex.Length / 2).Select(i => Convert.ToByte(hex.Substring(2 * i, 2), 16)).ToArray();
        }

        // Mono's WindowsFormsSynchronizationContext posts to one control, made on the first thread that built a window;
        // xunit may run this test on another thread, and WaitFor pumps only this thread's loop
        private object NewWindow(string name)
        {
            // The field is read by reflection and is absent outside Mono, where post is null and
            // nothing changes. Otherwise a new control is created on this thread, so later posts
            // reach the loop that WaitFor pumps.
            var post = typeof(WindowsFormsSynchronizationContext).GetField("invoke_control", BindingFlags.NonPublic | BindingFlags.Static);
            if (post != null && ((Control)post.GetValue(null)).InvokeRequired)
            {
                var control = new Control();
                control.CreateControl();
                post.SetValue(null, control);
            }
            // The window type is looked up by name in the program's assembly, so the container
            // builds it with its dependencies.
            return Container.Resolve(Program.Assembly.GetType(name));
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Call invokes a private instance method, in these tests the windows' click and load
            // handlers.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        [Fact]
        public void SingleScansListEachTargetOfTheTagsInTheField()
        {
            ConnectLegacy();
            var scan = Scan(ScanTargetEnum.Epc);
            // The scan must both have ended and listed two tags, so the status checked next is
            // that of a finished scan.
            WaitFor(() => !scan.IsScanning && scan.Tags_List.Count == 2);
            Assert.Equal(new[] { Epc2, Epc1 }, Column(scan, t => t.Epc));
            Assert.Equal("2 tags found", WaitForStatus("2 tags"));

            scan = Scan(ScanTargetEnum.Tid);
            WaitFor(() => scan.Tags_List.Count == 2);
            // The TID is shown in eight octets: Tid1's longer value is cut to
            // E2-80-11-60-20-00-12-34.
            Assert.Equal(new[] { "E2-00-34-12-01-3A-17-00", "E2-80-11-60-20-00-12-34" }, Column(scan, t => t.Tid));
            scan = Scan(ScanTargetEnum.EpcUser);
            WaitFor(() => scan.Tags_List.Count == 2);
            // User data is shown in twelve octets from its start.
            Assert.Equal(new[] { "00-01-02-03-04-05-06-07-08-09-0A-0B", "00-11-22-33-44-55-66-77-88-99-AA-BB" }, Column(scan, t => t.UserData));
            scan = Scan(ScanTargetEnum.EpcTid);
            WaitFor(() => scan.Tags_List.Count == 2);
            // EPC and TID are joined per tag, so each TID is checked against its own tag after
            // sorting.
            Assert.Equal(new[] { Epc2 + "E2-00-34-12-01-3A-17-00", Epc1 + "E2-80-11-60-20-00-12-34" }, Column(scan, t => t.Epc + t.Tid));
        }

        [Fact]
        public void RepeatedScanCountsTheCyclesUntilStopped()
        {
            ConnectLegacy();
            var scan = Resolve<ScanPresentationModel>();
            // A 50 ms period lets at least three cycles pass quickly; the wait requires the first
            // tag's count to reach 3.
            scan.ScanPeriodInMs = 50;
            scan.SetScanType(ScanTypeEnum.Repeated);
            scan.StartScan();
            WaitFor(() => scan.Tags_List.Count == 2 && scan.Tags_List[0].Count >= 3);
            scan.StopScan();
            Assert.False(scan.IsScanning);
            // After StopScan the count must stay the same over a further 500 ms, so no cycle runs
            // on.
            Thread.Sleep(500);
            int count = scan.Tags_List[0].Count;
            Thread.Sleep(500);
            Assert.Equal(count, scan.Tags_List[0].Count);
            // Count equals Cycles: the tag was seen once in every cycle.
            Assert.Equal(scan.Tags_List[0].Count, scan.Tags_List[0].Cycles);
        }

        [Fact]
        public void AsynchronousScanFollowsTagsComingAndGoing()
        {
            ConnectLegacy();
            var scan = Scan(ScanTargetEnum.Epc, ScanTypeEnum.Asynchronous);
            WaitFor(() => scan.Tags_List.Count == 2);
            // Tags are added to and removed from the running reader, and the asynchronous scan's
            // list must follow within WaitFor's time.
            Reader.Add("tag 111122223333444455556666 E2001111");
            WaitFor(() => scan.Tags_List.Count == 3);
            Reader.Remove(Epc1.Replace("-", ""));
            WaitFor(() => scan.Tags_List.Count == 2);
            // The new tag "11-11-…" sorts before Epc2, and Epc1 is gone.
            Assert.Equal(new[] { "11-11-22-22-33-33-44-44-55-55-66-66", Epc2 }, Column(scan, t => t.Epc));
            scan.StopScan();
            WaitFor(() => !scan.IsScanning);
        }

        [Fact]
        public void ScanToFileWritesTheTabSeparatedLogAndANewScanClearsTheResults()
        {
            ConnectLegacy();
            var rw = Resolve<ReadWritePresentationModel>();   // one scan model only: each one logs the tags it lists
            string dir = Path.Combine(Path.GetTempPath(), "uhfmanager-" + Guid.NewGuid().ToString("N"));
            rw.ScanToFilePath_Text = Path.Combine(dir, "scan.tsv");   // a path without a backslash
            var scan = Resolve<ScanPresentationModel>();
            // Logging is switched on before the scan starts; the scan keeps the model's default
            // type and target.
            scan.IsLogToFileEnabled = true;
            scan.StartScan();
            WaitFor(() => !scan.IsScanning && scan.Tags_List.Count == 2);
            scan.IsLogToFileEnabled = false;
            string[] lines = File.ReadAllLines(rw.ScanToFilePath_Text);
            Assert.Equal("Type\tDate\tTime\tElapsed_ms\tAnt1\tAnt2\tAnt3\tAnt4\tEPC_TID\tRSSI\tCount\tCycle", lines[0]);
            // The first record is a scan record "S" with elapsed time 0000; fields 0 and 3 are
            // picked so the date and time are skipped.
            Assert.Equal(new[] { "S", "0000" }, lines[1].Split('\t').Where((f, i) => i == 0 || i == 3));
            // A tag record: type T, seen on antenna 1 only, the dashed EPC, RSSI -60, count 1 and
            // cycle 1, with date, time and elapsed skipped.
            Assert.Equal(new[] { "T", "1", "0", "0", "0", Epc1, "-60", "1", "1" }, lines[2].Split('\t').Where((f, i) => i == 0 || i > 3));
            // Header, the scan record and one record for each of the two tags.
            Assert.Equal(4, lines.Length);

            // a new scan clears the list first, and the read/write tab loses the identifiers of the last one
            Reader.Remove(Epc1.Replace("-", ""));
            scan.StartScan();
            WaitFor(() => !scan.IsScanning && scan.Tags_List.Count == 1);
            // The read/write tab's identifiers must come down to Epc2 alone.
            WaitFor(() => rw.EpcIdentifiers.SequenceEqual(new[] { Epc2 }));
            File.Delete(rw.ScanToFilePath_Text);
            Directory.Delete(dir);
        }

        [Fact]
        public void ATagChosenForReadingBecomesTheIdentifierAndTheReadWriteTabComesUp()
        {
            ConnectLegacy();
            // The window is built before the scan, so it is listening when a tag is chosen for
            // reading.
            var window = (Form)NewWindow("Elnovex.Uhf.UhfManager.Forms.Main.MainWindow");
            var rw = ReadWrite();
            Resolve<ScanPresentationModel>().SelectTagForReading(TagDataTypeEnum.ConformantEpc, Epc2);
            // The chosen EPC becomes the identifier and the identifier field is enabled.
            WaitFor(() => rw.EpcIdentifier == Epc2 && rw.IsEpcIdentifier_Enabled);
            // MainTabControl is private, so it is read through Field to see which tab came up.
            Assert.Equal("tabReadWrite", Field<TabControl>(window, "MainTabControl").SelectedTab.Name);
            window.Dispose();
        }

        [Fact]
        public void ReadAndWriteEpcTidAndUserDataOfTheChosenTag()
        {
            ConnectLegacy();
            var rw = ReadWrite();
            rw.EpcIdentifier = Epc1;
            // The EPC reads back as its twelve octets and the TID as the eight shown in the scan.
            Assert.Equal(Hex(Epc1.Replace("-", "")), Read(rw, TagFieldEnum.Epc));
            Assert.Equal(Hex("E280116020001234"), Read(rw, TagFieldEnum.Tid));
            rw.SetSelectedSubject(TagFieldEnum.UserData);
            rw.RW_Data_StartAddress = 2;
            rw.RW_Data_Length = 4;
            // User data from address 2 with length 4 is 02 03 04 05 of the first tag's 00 01 02 ….
            Assert.Equal(Hex("02030405"), Read(rw, TagFieldEnum.UserData));
            Assert.Equal("Write succeeded", Write(rw, TagFieldEnum.UserData, "CAFEBABE"));
            Assert.Equal(Hex("CAFEBABE"), Read(rw, TagFieldEnum.UserData));

            // A new EPC is written to the chosen tag, and a fresh scan must list it in place of
            // Epc1.
            Assert.Equal("Write succeeded", Write(rw, TagFieldEnum.Epc, "0123456789AB0123456789AB"));
            var scan = Scan(ScanTargetEnum.Epc);
            WaitFor(() => !scan.IsScanning && scan.Tags_List.Count == 2);
            Assert.Contains("01-23-45-67-89-AB-01-23-45-67-89-AB", Column(scan, t => t.Epc));
        }

        [Fact]
        public void DataFileAndFillsShapeTheDataBuffer()
        {
            // FileDialogs is registered as a single IPlatformService before anything is resolved,
            // so Save and Open get FileDialogs.Name without a dialog.
            Container.RegisterType<IPlatformService, FileDialogs>(new ContainerControlledLifetimeManager());
            ConnectLegacy();
            var rw = ReadWrite();
            rw.SetSelectedSubject(TagFieldEnum.UserData);
            rw.RW_Data_StartAddress = 1;
            rw.RW_Data_Length = 4;
            rw.StartValue = "FE";
            // A serial fill counts up from StartValue and wraps after FF: FE FF 00 01.
            rw.SetSerialDataBytes();
            Assert.Equal(Hex("FEFF0001"), rw.RW_Data_FieldContent.GetBytes());
            // Increment adds 1 to every octet: FE FF 00 01 becomes FF 00 01 02.
            rw.IncrementDataBytes();
            Assert.Equal(Hex("FF000102"), rw.RW_Data_FieldContent.GetBytes());
            // Two decrements take FF 00 01 02 to FD FE FF 00.
            rw.DecrementDataBytes();
            rw.DecrementDataBytes();
            Assert.Equal(Hex("FDFEFF00"), rw.RW_Data_FieldContent.GetBytes());

            FileDialogs.Name = Path.GetTempFileName() + ".dat";
            rw.Save();
            // The file holds a header ahead of the buffer's four octets.
            Assert.Equal(Hex("030001" + "0004" + "FDFEFF00"), File.ReadAllBytes(FileDialogs.Name));
            rw.SetSelectedSubject(TagFieldEnum.Epc);
            // A fixed-value fill repeats StartValue FE over all four octets, while the subject is
            // now EPC.
            rw.SetDataBytesToFixedValue();
            Assert.Equal(Hex("FEFEFEFE"), rw.RW_Data_FieldContent.GetBytes());
            rw.Open();
            Assert.Equal(Hex("FDFEFF00"), rw.RW_Data_FieldContent.GetBytes());
            // Open restores start address 1 and length 4 as well as the data, so the file carries
            // both.
            Assert.Equal(new[] { 1, 4 }, new[] { rw.RW_Data_StartAddress, rw.RW_Data_Length });
            File.Delete(FileDialogs.Name);
        }

        /// <summary>
        /// Both dialogs report success with the static Name, as if the user had picked that file;
        /// the test sets Name before calling Save or Open.
        /// </summary>
        public class FileDialogs : IPlatformService
        {
            public static string Name;

            public bool ShowOpenFileDialog(string title, string filter, out string fileName)
            {
                fileName = Name;
                return true;
            }

            public bool ShowSaveFileDialog(string title, string filter, string defaultFileName, out string fileName)
            {
                fileName = Name;
                return true;
            }
        }

        [Fact]
        public void OutputsAreSetAndInputsRead()
        {
            ConnectLegacy();
            var io = Resolve<IOSettingsPresentationModel>();
            io.OutputState1 = IOStateChangeEnum.Set;
            io.OutputState2 = IOStateChangeEnum.Unchanged;
            io.OutputState3 = IOStateChangeEnum.Invert;
            io.OutputState4 = IOStateChangeEnum.Reset;
            io.SetOutputs();
            // After SetOutputs the model shows the resulting states, not the requested changes:
            // Unchanged reads back Reset for output 2 and Invert becomes Set for output 3.
            Assert.Equal(new[] { IOStateChangeEnum.Set, IOStateChangeEnum.Reset, IOStateChangeEnum.Set, IOStateChangeEnum.Reset },
                new[] { io.OutputState1, io.OutputState2, io.OutputState3, io.OutputState4 });
            io.ReadInputs();
            // With the reader started with "inputs 1", input 1 reads on and input 2 off, and an
            // Input1 LED event with On is published.
            Assert.Equal(new[] { true, false }, new[] { io.InputState1, io.InputState2 });
            Assert.Contains(Leds, l => l.Type == LedTypeEnum.Input1 && l.Status == LedStatusEnum.On);
        }

        [Fact]
        public void UhfSystemMenuConnectsStandsByShowsTheErrorHistoryAndDisconnects()
        {
            // The window is built before connecting, so it takes in the connection and fills its
            // labels.
            var window = (Form)NewWindow("Elnovex.Uhf.UhfManager.Forms.Main.MainWindow");
            ConnectLegacy();
            // The firmware label shows V1.20 from the reader's version line, and the module type's
            // first line its product name.
            WaitFor(() => Field<Label>(window, "lblFirmwareVersion").Text == "V1.20");
            Assert.Equal("BIS U-6027-053-101", Field<Label>(window, "lblUHFModuleType").Text.Split('\n')[0]);
            Assert.StartsWith("Connected\n127.0.0.1:", Field<Label>(window, "lblConnectionState").Text);
            Assert.Contains(Leds, l => l.Type == LedTypeEnum.TcpIpReady && l.Status == LedStatusEnum.On);

            foreach (var mode in new[] { "On", "Dynamic", "Off" })
            {
                // Each standby menu handler is invoked in turn. The mode is stored in Config and
                // its menu item checked; Off is done last, so its status is the newest.
                Call(window, "Standby__" + mode + "_Click", null, EventArgs.Empty);
                Assert.Equal(mode, Config.UhfManagerSettings.StandByMode.ToString());
                Assert.True(Field<ToolStripMenuItem>(window, "Standby__" + mode).Checked);
            }
            Assert.Equal("Standby off succeeded", Status.Last());
            Call(window, "OnErrorHistoryClicked", null, EventArgs.Empty);
            Assert.StartsWith("Error history", Status.Last());

            // Switching to German changes the thread's cultures. They are restored so the texts
            // and number formats later tests compare stay as before.
            var culture = Thread.CurrentThread.CurrentCulture;
            var uiCulture = Thread.CurrentThread.CurrentUICulture;
            Call(window, "Language__German_Click", null, EventArgs.Empty);
            Assert.Equal("de-DE", Config.UhfManagerSettings.Culture.Name);
            Assert.True(Field<ToolStripMenuItem>(window, "Language__German").Checked);
            Thread.CurrentThread.CurrentCulture = culture;
            Thread.CurrentThread.CurrentUICulture = uiCulture;

            // Disconnecting clears the program's Controller, sends the offline status and resets
            // the connection label.
            Call(window, "Main_ConnectDisconnect_Click", null, EventArgs.Empty);
            WaitFor(() => Status.Last() == "UHF system offline");
            Assert.Null(Controller);
            WaitFor(() => Field<Label>(window, "lblConnectionState").Text == "Disconnected");
            window.Dispose();
        }

        [Fact]
        public void MaintenanceLevelAndBisU61xxLoginGoThroughThePasswordWindow()
        {
            ConnectLegacy(false);
            Func<string, string, DialogResult> enter = (user, password) =>
            {
                // A new password window is made for each try; the OK handler is called directly
                // and its DialogResult tells whether the login passed.
                var window = (Form)NewWindow("SyriLin.PasswordWnd");
                Field<TextBox>(window, "tbusername").Text = user;
                Field<TextBox>(window, "tbPassword").Text = password;
                Call(window, "btnOk_Click", null, EventArgs.Empty);
                return window.DialogResult;
            };
            // A wrong password is refused and the role stays Normal; the maintenance password
            // raises it to Maintenance.
            Assert.NotEqual(DialogResult.OK, enter("", "services"));
            Assert.Equal(UserLevels.Normal, Config.CurrentRole);
            Assert.Equal(DialogResult.OK, enter("", "service"));
            Assert.Equal(UserLevels.Maintenance, Config.CurrentRole);
            // The legacy connection is ended before connecting to the BIS U-61xx reader.
            Dispose();

            Connect(new[] { "user user user" }.Concat(U61xxParams).Concat(new[] { U61xx }).ToArray());
            // A wrong admin password leaves the reader's user as "user"; the right one makes it
            // admin, as the program's CurrentUserName shows too.
            Assert.NotEqual(DialogResult.OK, enter("admin", "user"));
            Assert.Equal("user", Controller.Get_UserName_BIS_U61xx());
            Assert.Equal(DialogResult.OK, enter("admin", "admin"));
            Assert.Equal("admin", Controller.Get_UserName_BIS_U61xx());
            Assert.Equal("admin", Program.GetProperty("CurrentUserName").GetValue(null));
            // Logout returns the reader's user to "user".
            Controller.Logout_BIS_U61xx();
            Assert.Equal("user", Controller.Get_UserName_BIS_U61xx());
        }

        [Fact]
        public void BisU61xxSelectsTheTagAndALockedAreaRefusesAWriteWithoutItsAccessPassword()
        {
            Set("Current_UHF_HeadIndex", -1);   // as at the program's start
            // The window is built before connecting, so it takes the connection and, at the end,
            // the disconnection.
            var window = (Form)NewWindow("Elnovex.Uhf.UhfManager.Forms.Main.MainWindow");
            Connect(U61xxParams.Concat(Tags).Concat(new[] { U61xx, "param 18 01" }).ToArray());
            Assert.Equal("Current Head: 0", WaitForStatus("Current Head"));   // the ticked "All" antenna
            var rw = ReadWrite();
            rw.EpcIdentifier = Epc1;
            rw.SetSelectedSubject(TagFieldEnum.UserData);
            // Length 3 reads the first three user data octets of Epc1's tag, 00 01 02.
            rw.RW_Data_Length = 3;
            Assert.Equal(Hex("000102"), Read(rw, TagFieldEnum.UserData));
            Assert.Equal("Write succeeded", Write(rw, TagFieldEnum.UserData, "A1A2A3"));

            rw.EpcIdentifier = Epc2;
            // Epc2's tag keeps its lock on this reader, so writing without the access password
            // fails with the reader's refusal text.
            string refused = Write(rw, TagFieldEnum.UserData, "B1B2B3");
            Assert.StartsWith("Write failed\n{No read or write access", refused);
            rw.AccessPW_Control_Text = "ACCE5500";
            rw.IsAccessPWEnabled = true;
            // With the access password given and enabled, the same write passes and reads back.
            Assert.Equal("Write succeeded", Write(rw, TagFieldEnum.UserData, "B1B2B3"));
            Assert.Equal(Hex("B1B2B3"), Read(rw, TagFieldEnum.UserData));
            rw.EpcIdentifier = Epc1;
            // Epc1's tag still holds A1 A2 A3, so each write reached only the tag chosen by its
            // EPC.
            Assert.Equal(Hex("A1A2A3"), Read(rw, TagFieldEnum.UserData));
            Dispose();   // the window takes the disconnection before it goes
            WaitFor(() => Status.Last() == "UHF system offline");
            window.Dispose();
        }

        [Fact]
        public void IoLinkConnectionOverUdpScansAndReadsTheHeadsTag()
        {
            // The IO-Link master uses fixed ports and carries one tag; the params give the head's
            // name, version and settings.
            using (var master = new IolMasterStub.IolMaster(Tags.Take(1).Concat(new[] { "param 85 0 0001", "param 19 0 \"BIS U-401-001-IOL\"",
                "param 23 0 \"1.02\"", "param 134 1 00", "param 132 3 01", "param 132 4 04", "port 0",
                "param 132 15 0A", "param 132 16 05", "param 132 10 05", "param 132 2 04", "param 132 11 0000000F" })))
            {
                master.Start();
                // The program's interface settings are switched to UDP on loopback before the
                // factory connects.
                Config.InterfaceSettings.Type = InterfaceTypeEnum.UdpIp;
                Config.InterfaceSettings.UdpIpSettings.SenderIpdAddress = System.Net.IPAddress.Loopback;
                Config.InterfaceSettings.UdpIpSettings.ListenerIpdAddress = System.Net.IPAddress.Loopback;
                Assert.True(Resolve<IControllerFactory>().Connect());
                Set("Curr_ProtocolType", Config.UhfVersionInfo.Curr_ProtocolType);
                // The head is listed with the product name from the master's param 19 line.
                Assert.Equal("BIS U-401-001-IOL", Config.UhfVersionInfo.BIS_V_Head_List[0].ProductName);

                var rw = ReadWrite(1);
                Assert.Equal(new[] { Epc1 }, rw.EpcIdentifiers);
                rw.SetSelectedSubject(TagFieldEnum.UserData);
                rw.RW_Data_Length = 4;
                // Read is called directly and the wait is for a status and four octets in the
                // buffer, without waiting for the tag LED as Run does.
                rw.Read();
                WaitFor(() => Status.Any(s => s.StartsWith("Read")) && rw.RW_Data_FieldContent.Count == 4);
                Assert.Equal(Hex("00010203"), rw.RW_Data_FieldContent.GetBytes());

                // the Options window's device settings: the head's auto scan time 10 (s) is kept as 10000 ms
                Assert.Null(Receive(Resolve<Elnovex.Uhf.UhfManager.Forms.Options.DeviceSettingsPresentationModel>()).Error);
                Assert.Equal(10000, Config.UhfManagerSettings.Parameters.DeviceSettings.AutoScanTime);
                // The factory disconnects while the master is still running.
                Resolve<IControllerFactory>().Disconnect();
            }
        }

        [Fact]
        public void NoTagInTheFieldIsAnEmptyScanAndAFailedRead()
        {
            ConnectLegacy(false);
            var rw = Resolve<ReadWritePresentationModel>();   // before the scan: its handlers may run meanwhile
            var scan = Scan(ScanTargetEnum.Epc);
            WaitFor(() => !scan.IsScanning);
            // An empty field gives an empty list and the status "0 tags found".
            Assert.Empty(scan.Tags_List);
            Assert.Equal("0 tags found", WaitForStatus("0 tags"));

            // With no tag listed, the data buffer is given and the identifier enabled and typed in
            // by hand.
            rw.RW_Data_FieldContent = new ByteCollection();
            rw.IsEpcIdentifier_Enabled = true;
            rw.EpcIdentifier = Epc1;
            // The read returns no octets and the status starts with the reader's "No tag" message.
            Assert.Empty(Read(rw, TagFieldEnum.Epc));
            Assert.StartsWith("Read failed\n{No tag", Status.Last());
        }

        [Fact]
        public void AfterAFailedReadTheEditorStillEditsTheDataBuffer()
        {
            var window = (Form)NewWindow("Elnovex.Uhf.UhfManager.Forms.Main.MainWindow");
            // The view and its model are read from the window's private fields, so the editor
            // bound to that model is the one tested.
            var view = Field<Control>(window, "ReadWriteView_obj");
            var rw = Field<ReadWritePresentationModel>(view, "PresentationModel_obj");   // the view's own model
            ConnectLegacy();
            Call(view, "OnLoad", EventArgs.Empty);   // as when its tab first comes up: the editor is bound to the data buffer
            Scan(ScanTargetEnum.Epc);
            WaitFor(() => rw.EpcIdentifiers.Count == 2);
            rw.EpcIdentifier = Epc1;
            rw.SetSelectedSubject(TagFieldEnum.UserData);
            rw.RW_Data_Length = 2;
            // The chosen tag is removed, so the read through the view's own handler fails.
            Reader.Remove(Epc1.Replace("-", ""));
            Assert.StartsWith("Read failed", Run(() => Call(view, "OnReadClicked", null, EventArgs.Empty), "Read"));
            // Bytes inserted through the editor's byte provider must land in the model's data
            // buffer even after the failed read.
            Field<HexBox>(view, "hxbFieldContent").ByteProvider.InsertBytes(0, Hex("CAFE"));   // as typed into the editor
            Assert.Equal(Hex("CAFE"), rw.RW_Data_FieldContent.GetBytes());
            window.Dispose();
        }

        [Fact]
        public void EmptyOrMalformedHexFieldsAreRefusedBeforeAnyCommand()
        {
            ConnectLegacy();
            var rw = ReadWrite();
            // A malformed EPC fails Validate, disables Read and sets the EPC format error text.
            rw.EpcIdentifier = "E2-80-11-XY";
            Assert.False(rw.Validate());
            Assert.False(rw.IsReadButtonEnabled);
            Assert.Equal(Text("InvalidEpc96Format"), rw["EpcIdentifier"]);
            rw.EpcIdentifier = "E2-80-11";   // well formed, but not the 12 octets of a 96-bit EPC
            Assert.False(rw.Validate());
            rw.EpcIdentifier = Epc1;
            // The full dashed Epc1 passes and enables Read again.
            Assert.True(rw.Validate());
            Assert.True(rw.IsReadButtonEnabled);

            rw.SetSelectedSubject(TagFieldEnum.UserData);
            rw.RW_Data_Length = 2;
            rw.RW_Data_FieldContent.Clear();
            rw.RW_Data_FieldContent.AddRange(Hex("1234"));
            // An empty, a non-hex and an odd-length start value are each refused. The fill buttons
            // are disabled, and calling the fills anyway leaves the buffer at 12 34.
            foreach (var bad in new[] { "", "G1", "123" })
            {
                rw.StartValue = bad;
                Assert.False(rw.Validate());
                Assert.False(rw.IsSerialButtonEnabled || rw.IsFixedValueButtonEnabled);
                rw.SetSerialDataBytes();
                rw.SetDataBytesToFixedValue();
                Assert.Equal(Hex("1234"), rw.RW_Data_FieldContent.GetBytes());
            }
            rw.AccessPW_Control_Text = "ACCESS";   // not hex: the last password stays
            Assert.Equal("ACCE5500", rw.AccessPW_Control_Text);
        }
    }
}
