/*
 * Builds the program's container by reflection and points its ControllerFactory at a UhfReader on
 * a port the OS picks. It also turns a parameter set's asynchronous receive and send into blocking
 * calls that return their completion arguments. Program's static properties (Controller,
 * ConnectIPPort_I, Curr_ProtocolType) are the state these helpers share, so Connect must run
 * before any helper that talks to the reader. Dispose disconnects only when Controller is set.
 */
using System;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using Elnovex.Uhf.UhfManager.Domain;
using Elnovex.Uhf.UhfManager.Infrastructure;
using Elnovex.Uhf.UhfManager.Services;
using Elnovex.Uhf.UhfManager.Utility;
using Microsoft.Practices.Unity;
using UhfReaderStub;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The program's container (Program.GetConfiguredUnityContainer), connected by its ControllerFactory over TCP/IP
    // to the UHF reader stand-in on a free port; views' presentation models are resolved from it and driven as the
    // load/save dialogs do (ReceiveAsync/SendAsync, completion events).
    [Collection("IolMaster")]
    public abstract class AdvancedTestBase : IDisposable
    {
        /// <summary>
        /// Each list passed to Connect ends with one of these version lines. The parameter arrays
        /// below hold the lines for that kind of reader.
        /// </summary>
        protected const string Legacy = "version ELNOVEX BIS U-6027-053-101 V1.20;V2.30;HW1.0";
        protected const string U61xx = "version ELNOVEX BIS U-6127-053-101 V1.10;V2.00;HW3";
        protected static readonly string[] LegacyParams = { "param 4 \"01\"", "param 101 \"000000\"", "param 102 \"000012\"", "param 103 \"01\"", "param 105 \"01\"", "param 106 \"000008\"" };
        protected static readonly string[] U61xxParams = { "param 0x2003 0120", "param 0x19 C0A8010A", "param 0x1A FFFFFF00", "param 0x1D C0A80101",
            "param 0x1B 00", "param 2 04", "param 3 01", "param 4 04", "param 28 \"reader-1\"", "param 4097 4C", "param 1:8 4C", "param 1:9 08", "param 1:19 7F00",
            "param 1:20 0A00", "param 1:21 0100", "param 1:22 6801", "user admin admin" };

        // SyriLin.Program is internal: its members are reached by name
        protected static readonly Type Program = typeof(IControllerFactory).Assembly.GetType("SyriLin.Program");
        /// <summary>
        /// This is a field initialiser, so each test object gets its own container; xUnit
        /// constructs the class once per test.
        /// </summary>
        protected readonly IUnityContainer Container = (IUnityContainer)Program
            .GetMethod("GetConfiguredUnityContainer", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
        protected UhfReader Reader;

        protected AdvancedTestBase()
        {
            // Installs a plain SynchronizationContext as Current on the test's thread before any
            // model is resolved. Its Post queues work to the thread pool.
            SynchronizationContext.SetSynchronizationContext(new SynchronizationContext());
        }

        protected static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            // Polls every 100 ms, so the default 30 seconds is at most 300 checks. The assertion
            // after the loop checks once more, so a condition that turns true during the last
            // sleep still passes.
            for (int i = 0; i < seconds * 10 && !condition(); i++)
                Thread.Sleep(100);
            Assert.True(condition());
        }

        protected static void Set(string property, object value)
        {
            // Program's properties are static, so the target is null.
            Program.GetProperty(property).SetValue(null, value);
        }

        // a text of the program's resources, in the current UI culture
        protected static string Text(string name)
        {
            // The generated resources class is internal. Its value follows CurrentUICulture, so
            // comparing it with a model's message holds in any culture the tests run under.
            return (string)Program.Assembly.GetType("Elnovex.Uhf.UhfManager.Properties.Resources")
                .GetProperty(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        protected static IController Controller
        {
            // Null until a connect succeeds, and null again after a disconnect.
            get { return (IController)Program.GetProperty("Controller").GetValue(null); }
        }

        protected T Resolve<T>()
        {
            return (T)Container.Resolve(typeof(T));
        }

        protected IConfigurationService Config
        {
            get { return Resolve<IConfigurationService>(); }
        }

        protected void Connect(params string[] lines)
        {
            Reader = new UhfReader(lines);
            // Start(0) lets the OS choose the port. The factory's Connect takes no address, so the
            // port goes through ConnectIPPort_I and the address through the configuration below.
            Set("ConnectIPPort_I", Reader.Start(0));
            Config.InterfaceSettings.Type = InterfaceTypeEnum.TcpIp;
            Config.InterfaceSettings.TcpIpSettings.IPAddress = IPAddress.Loopback;
            Assert.True(Resolve<IControllerFactory>().Connect());
            // Must follow Connect, which fills UhfVersionInfo. It copies the detected protocol
            // into Program for the code that reads it from there.
            Set("Curr_ProtocolType", Config.UhfVersionInfo.Curr_ProtocolType);
        }

        protected static SendOrReceiveCompletedEventArgs Receive(ParameterSet set)
        {
            SendOrReceiveCompletedEventArgs result = null;
            var done = new ManualResetEvent(false);
            // Subscribes before starting, so a completion that arrives at once is not lost. The
            // result is read only after WaitOne returns.
            set.ReceiveCompleted += (s, e) => { result = e; done.Set(); };
            // A plain context posts the completion to the thread pool, so nothing waits for this
            // thread, which is blocked in WaitOne below.
            set.ReceiveAsync(new SynchronizationContext());
            Assert.True(done.WaitOne(30000));
            return result;
        }

        protected static SendOrReceiveCompletedEventArgs Send(ParameterSet set)
        {
            SendOrReceiveCompletedEventArgs result = null;
            var done = new ManualResetEvent(false);
            set.SendCompleted += (s, e) => { result = e; done.Set(); };
            set.SendAsync();
            Assert.True(done.WaitOne(30000));
            return result;
        }

        public void Dispose()
        {
            // Disconnects before the reader is disposed, so the connection is closed from the
            // program's side first.
            if (Controller != null) Resolve<IControllerFactory>().Disconnect();
            if (Reader != null) Reader.Dispose();
        }
    }
}
