using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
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
            Assert.Equal(MessageTerminatorTypeEnum.Crc16, C.ReadMessageTerminatorType());
        }
    }
}
