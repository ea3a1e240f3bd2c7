using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using BisReaderStub;
using Elnovex.BIS;
using Elnovex.BIS.Enumerations;
using Elnovex.BIS.Interfaces;
using Xunit;

namespace Elnovex.Tests.Bis
{
    /// <summary>
    /// The jobs of 002 through DriverFunctions.OpenDevice and IPort over TCP, against the BIS
    /// reader stand-in started in-process on a free port.
    /// </summary>
    [Collection("DriverFunctions")]
    public class BisDriverTests : IDisposable
    {
        readonly List<IPort> Opened = new List<IPort>();
        readonly List<BisReader> Readers = new List<BisReader>();

        const string M1 = "1=M,04,E0040101,256,48454C4C4F", M2 = "2=M,02,E0040202,256";
        static readonly string[] VHeads = { "1=M,04,E0040101AABBCCDD,256", "2=C,32,C0DE,64", "3=L" };

        IPort Open(char System, BISSystem Sys, Termination Ending, params string[] Heads)
        {
            var r = new BisReader(System, Ending.ToString(), Heads);
            Readers.Add(r);
            return Open(r.Start(0), Sys, Ending);
        }

        IPort Open(int Port, BISSystem Sys, Termination Ending)
        {
            IPort p = DriverFunctions.Instance.OpenDevice(Sys, PortType.TCP_IP, Baudrates.Not_set, Databits.Not_set, Stopbit.Not_set,
                ParitySet.Not_set, "127.0.0.1:" + Port, Ending);
            if (p != null) Opened.Add(p);
            return p;
        }

        public void Dispose()
        {
            foreach (IPort p in Opened) { IPort q = p; DriverFunctions.Instance.CloseDevice(ref q); }
            Readers.ForEach(r => r.Stop());
        }

        static int FreePort()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void OpenAndClose()
        {
            IPort dev = Open('M', BISSystem.BIS_M, Termination.CR, M1);
            Assert.True(dev.isOpened);
            Assert.Equal(ElnovexProtocol.Elnovex_007, dev.Protocol);
            Assert.Equal(BISInterface.TCP, dev.BISInterface);
            Assert.True(DriverFunctions.Instance.CloseDevice(ref dev));
            Assert.Null(dev);
            Assert.Null(Open(FreePort(), BISSystem.BIS_M, Termination.CR));
            Assert.Equal(73, DriverFunctions.Instance.LastError.ErrorNumber);
        }

        [Fact]
        public void GetVersion_FillsTheBisVHeadArrays()
        {
            string text;
            Assert.Equal(0, Open('M', BISSystem.BIS_M, Termination.CR, M1).GetVersion(out text).ErrorNumber);
            Assert.Equal("BIS M reader stand-in", text);

            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            Assert.Equal(0, v.GetVersion(out text).ErrorNumber);
            BISSystem[] types;
            string[] names;
            v.GetBIS_V_HeadTypes(out types);
            v.GetBIS_V_HeadStrings(out names);
            Assert.Equal(new[] { BISSystem.BIS_M, BISSystem.BIS_C, BISSystem.BIS_L, (BISSystem)0 }, types);
            Assert.Equal("BIS C head 2", names[1]);
        }

        static string Tags(TagUIDList l)
        {
            return string.Join(" ", l.Cast<TagUID>().Select(t => t.Head + ":" + (t.isTagPresent ? t.CodeTagType + "/" + t.UID + "/" + t.TagCapacity : "-")));
        }

        [Fact]
        public void ReadTagID_DecodesEachFamily()
        {
            var l = new TagUIDList();
            Assert.Equal(0, Open('C', BISSystem.BIS_C, Termination.CR, "1=C,32,,128", "2=C,32,,128").ReadTagID(ref l).ErrorNumber);
            Assert.Equal("Head1:Unknown//0 Head2:Unknown//0", Tags(l));

            l = new TagUIDList();
            Assert.Equal(0, Open('L', BISSystem.BIS_L, Termination.CR, "1=L,01,AB12,192", "2=L,03,XY789,5").ReadTagID(ref l).ErrorNumber);
            Assert.Equal("Head1:BIS_L_1xx_01/AB12/192 Head2:BIS_L_2xx_03/XY789/0", Tags(l));

            l = new TagUIDList();
            Assert.Equal(0, Open('M', BISSystem.BIS_M, Termination.CR, M1, M2).ReadTagID(ref l).ErrorNumber);
            Assert.Equal("Head1:BIS_M_1xx_04/E0040101/256 Head2:BIS_M_1xx_02/E0040202/256", Tags(l));

            l = new TagUIDList();
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            string text;
            v.GetVersion(out text);
            Assert.Equal(0, v.ReadTagID(ref l).ErrorNumber);
            Assert.Equal("Head1:BIS_M_1xx_04/E0040101AABBCCDD/-1 Head2:BIS_C_1xx_32/C0DE/-1 Head3:-", Tags(l));
        }

        [Theory]
        [InlineData(Termination.CR)]
        [InlineData(Termination.BCC)]
        [InlineData(Termination.CR_E)]
        [InlineData(Termination.LFCR)]
        public void WriteData_ThenReadData(Termination Ending)
        {
            IPort dev = Open('M', BISSystem.BIS_M, Ending, M1);
            string data;
            Assert.Equal(0, dev.WriteData(3, 4, Heads.Head1, BlockSize._small, "ABCD", false).ErrorNumber);
            Assert.Equal(0, dev.ReadData(0, 8, Heads.Head1, BlockSize._small, out data).ErrorNumber);
            Assert.Equal("HELABCD\0", data);
        }

        [Fact]
        public void LConfig_WriteReadAndMakeReadonly()
        {
            IPort dev = Open('M', BISSystem.BIS_M, Termination.CR, M1);
            string conf;
            Assert.Equal(0, dev.WriteData_LConfig(Heads.Head1, "12345678").ErrorNumber);
            Assert.Equal(0, dev.MakeReadonly_LConfig(Heads.Head1).ErrorNumber);
            Assert.Equal(2, dev.WriteData_LConfig(Heads.Head1, "87654321").ErrorNumber);
            Assert.Equal(4, dev.LastError.At(0).ErrorNumber);
            Assert.Equal(0, dev.ReadData_LConfig(Heads.Head1, out conf).ErrorNumber);
            Assert.Equal("12345678", conf);
        }

        [Fact]
        public void InitDataCarrier_ClearsTheRange()
        {
            IPort dev = Open('M', BISSystem.BIS_M, Termination.CR, M1);
            string data;
            Assert.Equal(0, dev.InitDataCarrier(3, Heads.Head1, BlockSize._small).ErrorNumber);
            Assert.Equal(0, dev.ReadData(0, 5, Heads.Head1, BlockSize._small, out data).ErrorNumber);
            Assert.Equal("\0\0\0LO", data);
        }

        [Fact]
        public void SetLock_ProtectsAnArea()
        {
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            Assert.Equal(0, v.SetLock(Heads.Head1, 0x00, 0x01, 0x00, 0x01).ErrorNumber);   // area 0: bytes 0-15
            Assert.Equal(2, v.WriteData(0, 2, Heads.Head1, BlockSize._small, "ab", false).ErrorNumber);
            Assert.Equal(4, v.LastError.At(0).ErrorNumber);
            Assert.Equal(0, v.WriteData(16, 2, Heads.Head1, BlockSize._small, "ab", false).ErrorNumber);
            Assert.Equal(0, v.SetLock(Heads.Head1, 0x00, 0x01, 0x00, 0x00).ErrorNumber);
            Assert.Equal(0, v.WriteData(0, 2, Heads.Head1, BlockSize._small, "ab", false).ErrorNumber);
        }

        [Fact]
        public void DeviceAndNetworkParameters_AreWrittenAndReadBack()
        {
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            DeviceSettings d;
            Assert.Equal(0, v.SetDeviceParam(new DeviceSettings(12, 1, true, true, false, true, 2, 3)).ErrorNumber);
            Assert.Equal(0, v.GetDeviceParam(out d).ErrorNumber);
            Assert.Equal("12 1 True True False True 2 3", string.Join(" ", d.deviceParam, d.portMode, d.head1Enabled, d.head2Enabled,
                d.head3Enabled, d.head4Enabled, d.reserved1, d.reserved2));

            NetworkSettings n;
            Assert.Equal(0, v.GetNetworkParam(out n).ErrorNumber);
            Assert.Equal(new byte[] { 127, 0, 0, 1 }, n.address);
            Assert.Equal(0, v.SetNetworkParam(new NetworkSettings(new byte[] { 192, 168, 1, 20 }, new byte[] { 255, 255, 255, 0 },
                new byte[] { 192, 168, 1, 1 }, false)).ErrorNumber);
            Assert.Equal(0, v.GetNetworkParam(out n).ErrorNumber);
            Assert.Equal(new byte[] { 192, 168, 1, 20, 255, 255, 255, 0, 192, 168, 1, 1 }, n.address.Concat(n.netmask).Concat(n.gateway));
            Assert.False(n.isStatic);
        }

        [Fact]
        public void HeadParameters_AreWrittenAndReadBack()
        {
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            HeadSettings h;
            Assert.Equal(0, v.SetHeadParam(Heads.Head2, new HeadSettings(Heads.Head2, 0x21, 30, 3, true, false, 0x100, 64, 1, 2)).ErrorNumber);
            Assert.Equal(0, v.GetHeadParam(Heads.Head2, out h).ErrorNumber);
            Assert.Equal("Head2 33 30 3 True False 256 64 1 2", string.Join(" ", h.headNo, h.headMode, h.tagType, h.compareCount,
                h.tagPresentStatus, h.customCmd, h.paramStartAddress, h.paramByteLength, h.reserved1, h.reserved2));
        }

        [Fact]
        public void IoLinkParametersAndProcessData()
        {
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            byte[] serial = new byte[16];
            "SN-0001".Select(c => (byte)c).ToArray().CopyTo(serial, 0);
            IoLinkSettings s;
            Assert.Equal(0, v.SetIoLinkParam(new IoLinkSettings(1, 20, 2, 3, 0, 1, 1, 0, 1, new byte[] { 0x01, 0xAB },
                new byte[] { 0x12, 0x34, 0x56 }, 2, 4, serial)).ErrorNumber);
            Assert.Equal(0, v.GetIoLinkParam(out s).ErrorNumber);
            Assert.Equal("1 20 2 3 0 1 1 0 1 2 4", string.Join(" ", s.cycleTimeBase, s.cycleTime, s.port4Func, s.port2Func, s.safeState,
                s.validationType, s.parameterServer, s.parameterUpload, s.parameterDownload, s.outputLength, s.inputLength));
            Assert.Equal(new byte[] { 0x01, 0xAB, 0x12, 0x34, 0x56 }, s.vendorID.Concat(s.deviceID));
            Assert.Equal(serial, s.serialNumber);

            byte[] input;
            Assert.Equal(0, v.Write_IOLink_SYNC(3, 4, new byte[] { 1, 2, 3, 4 }).ErrorNumber);
            Assert.Equal(0, v.Read_IOLink_SYNC(2, 6, out input).ErrorNumber);
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 0 }, input);
        }

        [Fact]
        public void Refused_ByProtocolHeadOrBlockSize()
        {
            IPort m = Open('M', BISSystem.BIS_M, Termination.CR, M1);
            Assert.Equal(7, m.SetDeviceParam(new DeviceSettings()).ErrorNumber);
            Assert.Equal(79, m.LastError.At(0).ErrorNumber);
            Assert.Equal(7, m.SetLock(Heads.Head1, 0, 1, 0, 1).ErrorNumber);
            string data;
            Assert.Equal(2, m.ReadData(0, 1, Heads.Head3, BlockSize._small, out data).ErrorNumber);
            Assert.Equal(91, m.LastError.At(0).ErrorNumber);

            IPort c = Open('C', BISSystem.BIS_C, Termination.CR, "1=C,32,,128");
            Assert.Equal(68, c.InitDataCarrier(8, Heads.Head1, (BlockSize)'7').ErrorNumber);
            Assert.Equal(91, c.LastError.At(0).ErrorNumber);
        }

        [Fact]
        public void ReaderNak_IsReportedWithItsNumber()
        {
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            string data;
            HeadSettings h;
            Assert.Equal(2, v.ReadData(0, 1, Heads.Head3, BlockSize._small, out data).ErrorNumber);
            Assert.Equal(1, v.LastError.At(0).ErrorNumber);                                   // no data carrier
            Assert.Equal(2, v.ReadData(250, 10, Heads.Head1, BlockSize._small, out data).ErrorNumber);
            Assert.Equal(15, v.LastError.At(0).ErrorNumber);                                  // address beyond the tag
            Assert.Equal(75, v.GetHeadParam(Heads.Head4, out h).ErrorNumber);
            Assert.Equal(7, v.LastError.At(0).ErrorNumber);                                   // no head 4
        }

        [Fact]
        public void NoAnswer_TimesOut()
        {
            var mute = new TcpListener(IPAddress.Loopback, 0);
            mute.Start();
            try
            {
                IPort v = Open(((IPEndPoint)mute.LocalEndpoint).Port, BISSystem.BIS_V, Termination.CR);
                DeviceSettings d;
                HeadSettings h;
                Assert.Equal(75, v.GetDeviceParam(out d).ErrorNumber);
                Assert.Equal(65, v.LastError.At(0).ErrorNumber);
                Assert.Equal(75, v.GetHeadParam(Heads.Head1, out h).ErrorNumber);
                Assert.Equal(65, v.LastError.At(0).ErrorNumber);
            }
            finally { mute.Stop(); }
        }
    }
}
