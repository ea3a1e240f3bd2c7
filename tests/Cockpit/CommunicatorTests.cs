using BisReaderStub;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Model.CommunicatorWrappers;
using Xunit;

namespace Elnovex.Tests.Cockpit
{
    /// <summary>
    /// A device job through the cockpit's communicator (App.CommunicatorObj) against the BIS reader
    /// stand-in, started in-process on a free 127.0.0.1 port. DriverFunctions is a singleton with one
    /// device list, so these tests run in one collection, not beside other driver tests.
    /// </summary>
    [Collection("DriverFunctions")]
    public class CommunicatorTests
    {
        /// <summary>
        /// Starts a reader of the system with the given heads and connects to it as the TCP/IP
        /// tab does (serial settings are passed but not used).
        /// </summary>
        static BISCommunicator Connect(char system, BISSystem sys, BisReader[] reader, params string[] heads)
        {
            reader[0] = new BisReader(system, "CR", heads);
            var com = new BISCommunicator();
            Assert.True(com.Connect(sys, PortType.TCP_IP, Baudrates.Baud_9600, Databits._8, Stopbit.Not_set, ParitySet.Even,
                "127.0.0.1:" + reader[0].Start(0), Termination.CR), com.StatusMess);
            Assert.True(com.GetVersion(), com.ErrorString);
            return com;
        }

        [Fact]
        public void Job_BisM_TagIdReadWriteLConfig()
        {
            var reader = new BisReader[1];
            BISCommunicator com = Connect('M', BISSystem.BIS_M, reader, "1=M,04,E0040101,256,48454C4C4F", "2=M,02,E0040202,256");
            try
            {
                Assert.Contains("BIS M", com.StatusMess);
                var tags = new TagUIDList();
                Assert.True(com.ReadTagID(ref tags), com.ErrorString);
                Assert.Equal("E0040101 E0040202", tags.At(0).UID + " " + tags.At(1).UID);

                Assert.True(com.WriteData(3, 4, Heads.Head1, BlockSize._small, "ABCD", false), com.ErrorString);
                Assert.True(com.ReadData(0, 8, Heads.Head1, BlockSize._small), com.ErrorString);
                Assert.Equal("HELABCD\0", com.DataString);

                Assert.True(com.WriteData_LConfig(Heads.Head2, "12345678") && com.ReadData_LConfig(Heads.Head2), com.ErrorString);
                Assert.Equal("12345678", com.DataString);
                Assert.True(com.Disconnect());
                Assert.False(com.IsConnected);
            }
            finally
            {
                reader[0].Stop();
            }
        }

        [Fact]
        public void Job_BisV_ParametersLockIoLink()
        {
            var reader = new BisReader[1];
            BISCommunicator com = Connect('V', BISSystem.BIS_V, reader, "1=M,04,E0040101AABBCCDD,256", "2=C,32,C0DE,64");
            try
            {
                Assert.Equal(new[] { BISSystem.BIS_M, BISSystem.BIS_C }, new[] { com.BISV_Headtypes[0], com.BISV_Headtypes[1] });
                var dev = new DeviceSettings();
                Assert.True(com.SetDeviceParam(new DeviceSettings(3, 1, true, true, false, false, 0, 0)) && com.GetDeviceParam(ref dev), com.ErrorString);
                Assert.Equal("3 1 True False", string.Join(" ", dev.deviceParam, dev.portMode, dev.head2Enabled, dev.head3Enabled));
                var head = new HeadSettings();
                Assert.True(com.SetHeadParam(Heads.Head2, new HeadSettings(Heads.Head2, 0x21, 30, 3, true, false, 16, 8, 0, 0))
                    && com.GetHeadParam(Heads.Head2, ref head), com.ErrorString);
                Assert.Equal("33 30 16 8", string.Join(" ", head.headMode, head.tagType, head.paramStartAddress, head.paramByteLength));
                var iol = new IoLinkSettings();
                Assert.True(com.SetIoLinkParam(new IoLinkSettings(1, 20, 2, 3, 0, 1, 1, 0, 1, new byte[] { 1, 0xAB }, new byte[] { 1, 2, 3 }, 4, 4, new byte[16]))
                    && com.GetIoLinkParam(ref iol), com.ErrorString);
                Assert.Equal("20 4 4", string.Join(" ", iol.cycleTime, iol.outputLength, iol.inputLength));

                // lock area 0 (bytes 0-15) of head 1: a write there is refused, behind it accepted
                Assert.True(com.SetLock(Heads.Head1, 0x00, 0x01, 0x00, 0x01), com.ErrorString);
                Assert.False(com.WriteData(0, 2, Heads.Head1, BlockSize._small, "ab", false));
                Assert.True(com.IsStatusErr && com.ErrorString != "");
                Assert.True(com.WriteData(16, 2, Heads.Head1, BlockSize._small, "ab", false), com.ErrorString);

                byte[] input = new byte[4];
                Assert.True(com.Write_IOLink_OUT_Buffer(0, 4, new byte[] { 9, 8, 7, 6 }) && com.Read_IOLink_IN_Buffer(0, 4, ref input), com.ErrorString);
                Assert.Equal(new byte[] { 9, 8, 7, 6 }, input);

                Assert.True(com.Disconnect());
            }
            finally
            {
                reader[0].Stop();
            }
        }
    }
}
