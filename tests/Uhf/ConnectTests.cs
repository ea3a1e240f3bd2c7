using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using IolMasterStub;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class ConnectTests : UhfTestBase
    {
        [Fact]
        public void OpenOverTcpAndReadVersion()
        {
            Open(Legacy);
            UhfVersionInfo info = Bootstrap();
            Assert.Equal(ENum_ProtocolType.UHF_Legacy, Controller.Curr_ProtocolType);
            Assert.Equal("BIS U-6027-053-101", info.UhfModuleType);
            Assert.Equal(InterfaceEnum.TCPIP_6027, info.CommInterface_IF);
            Assert.Equal(ENum_ComStandards.ETSI, info.ComStandard);
            Assert.Equal(MessageTerminatorTypeEnum.Crc16, C.ReadMessageTerminatorType());
        }

        [Fact]
        public void OpenFailsWhenNothingAnswersTheHandshake()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                C = new Controller(new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)silent.LocalEndpoint).Port));
                Assert.Throws<InvalidOperationException>(() => C.Open());
            }
            finally { silent.Stop(); }
        }

        // the IO-Link path of Controller against the IO-Link master stand-in (ports 1999/2000)
        [Fact]
        public void OpenOverIoLinkAndScan()
        {
            using (var master = new IolMaster(new[] { "tag " + Epc1 + " " + Tid1, "tag " + Epc2 + " " + Tid2, "param 85 0 0001", "param 132 3 01", "port 1" }))
            {
                master.Start();
                C = new Controller(new IPEndPoint(IPAddress.Loopback, 1999), new IPEndPoint(IPAddress.Loopback, 2000), 1);
                C.Open();
                Assert.True(C.IsConnectionAlive);
                Assert.Equal(EpcTypeEnum.Epc96, C.ReadEpcFormat());
                var epcs = C.Scan(true, false, false, false).Select(t => BitConverter.ToString(t.GetEpc()).Replace("-", ""));
                Assert.Equal(new[] { Epc1, Epc2 }, epcs.OrderByDescending(e => e));
            }
        }
    }
}
