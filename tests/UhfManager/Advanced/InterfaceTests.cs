/*
 * Drives TcpIpPresentationModel against a UhfReader. One test connects through the model from a
 * configuration set to RS-232 and checks what the connect writes into the configuration and
 * Program. The other assigns IP settings to a U-61xx and reads them back through ReadVersion.
 */
using System;
using System.Linq;
using System.Net;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Forms.Interface;
using Elnovex.Uhf.UhfManager.Infrastructure;
using UhfReaderStub;
using Xunit;

namespace Elnovex.Tests.UhfManager.Advanced
{
    // The interface window's TCP/IP view. Its XPort discovery and XPort IP assignment broadcast on UDP 30718 and are
    // not run; the IP assignment of a BIS U-61xx goes over the reader connection.
    public class InterfaceTests : AdvancedTestBase
    {
        [Fact]
        public void ConnectWritesTheInterfaceSectionAndSecondClickDisconnects()
        {
            // The reader is started without Connect, so the model itself does the connecting.
            Reader = new UhfReader(LegacyParams.Concat(new[] { Legacy }));
            int port = Reader.Start(0);
            // Setting RS-232 first lets the assertions show that the connect switches the type to
            // TCP/IP.
            Config.InterfaceSettings.Type = InterfaceTypeEnum.Rs232;
            Config.UhfVersionInfo = new UhfVersionInfo();   // the placeholder MainWindow.OnLoad sets without a reader
            var model = Resolve<TcpIpPresentationModel>();
            model.ConnectIPAddress = "127.0.0.1";
            model.ConnectIPPort = port.ToString();
            model.Connect();
            // The model connects asynchronously. The test waits until a controller exists and the
            // connect is no longer pending.
            WaitFor(() => Controller != null && !model.IsConnectPending);

            Assert.Equal(InterfaceTypeEnum.TcpIp, Config.InterfaceSettings.Type);
            Assert.Equal(IPAddress.Loopback, Config.InterfaceSettings.TcpIpSettings.IPAddress);
            Assert.Equal(port, Program.GetProperty("ConnectIPPort_I").GetValue(null));
            Assert.Equal("BIS U-6027-053-101", Config.UhfVersionInfo.UhfModuleType);

            // On a connected model the same command disconnects, and it does so before returning,
            // since Controller is already null on the next line.
            model.Connect();
            Assert.Null(Controller);
        }

        [Fact]
        public void NewIPSettingsOfABisU61xxGoOverTheReaderConnection()
        {
            Connect(U61xxParams.Concat(new[] { U61xx }).ToArray());
            var model = Resolve<TcpIpPresentationModel>();
            model.NewIPAddress = "127.0.0.1";
            model.NetworkMask = "255.255.0.0";
            model.DefaultGateway = "127.0.0.254";
            model.IsDHCP = false;
            model.AssignIPAddress();
            model.CloseThreads();
            Assert.False(model.IsAssignErr);

            var version = Controller.ReadVersion();
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, version.BIS_U_61xx_IPAddress);
            Assert.Equal(new byte[] { 255, 255, 0, 0 }, version.BIS_U_61xx_NetMask);
            Assert.Equal(new byte[] { 127, 0, 0, 254 }, version.BIS_U_61xx_Gateway);
        }
    }
}
