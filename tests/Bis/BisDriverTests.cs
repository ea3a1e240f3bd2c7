using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BisReaderStub;
using Elnovex.BIS;
using Elnovex.BIS.Enumerations;
using Elnovex.BIS.Interfaces;
using Xunit;

namespace Elnovex.Tests.Bis
{
    /// <summary>
    /// The rules and error paths 002 adds below the cockpit's jobs (tests/Cockpit), through
    /// DriverFunctions.OpenDevice and IPort over TCP, against the BIS reader stand-in started
    /// in-process on a free port.
    /// </summary>
    [Collection("DriverFunctions")]
    public class BisDriverTests : IDisposable
    {
        readonly List<IPort> Opened = new List<IPort>();
        readonly List<BisReader> Readers = new List<BisReader>();

        const string M1 = "1=M,04,E0040101,256,48454C4C4F";
        static readonly string[] VHeads = { "1=M,04,E0040101AABBCCDD,256", "2=C,32,C0DE,64", "3=L" };

        /// <summary>
        /// The same termination value goes to the reader as its name and to the driver, so both
        /// ends frame telegrams alike.
        /// </summary>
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
            // CloseDevice takes its argument by ref, and a foreach variable cannot be passed by
            // ref, hence the copy into q.
            foreach (IPort p in Opened) { IPort q = p; DriverFunctions.Instance.CloseDevice(ref q); }
            Readers.ForEach(r => r.Stop());
        }

        static int FreePort()
        {
            // Binding to port 0 lets the system pick an unused port. The listener is stopped
            // before returning, so a connection to that port is refused, which Open_NoReader_Fails
            // relies on.
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void Open_NoReader_Fails()
        {
            Assert.Null(Open(FreePort(), BISSystem.BIS_M, Termination.CR));
            // The failed open leaves its error on the shared DriverFunctions instance, since no
            // IPort exists to read it from.
            Assert.Equal(73, DriverFunctions.Instance.LastError.ErrorNumber);
        }

        [Fact]
        public void GetVersion_FillsTheBisVHeadArrays()
        {
            const string Version = "V 1.2|M0Head A|C1Head B|L0Head C";
            IPort v = Open('V', BISSystem.BIS_V, Termination.LFCR, "1=M", "version=" + Version);
            string text;
            Assert.Equal(0, v.GetVersion(out text).ErrorNumber);
            Assert.Equal(Version, text);
            BISSystem[] types;
            BlockSize[] sizes;
            string[] names;
            v.GetBIS_V_HeadTypes(out types);
            v.GetBIS_V_HeadBlockSizes(out sizes);
            v.GetBIS_V_HeadStrings(out names);
            // Four entries are expected although the version text lists three heads; the fourth is
            // left as the zero value. The first two block sizes are expected as _small and _big,
            // in step with the 0 and 1 after M and C in the version text.
            Assert.Equal(new[] { BISSystem.BIS_M, BISSystem.BIS_C, BISSystem.BIS_L, (BISSystem)0 }, types);
            Assert.Equal("_small _big", string.Join(" ", sizes.Take(2)));
            Assert.Equal("Head B", names[1]);
        }

        static string Tags(TagUIDList l)
        {
            // Each tag prints as Head:type/UID/capacity, or Head:- where no tag is present, so a
            // single string compares the whole list.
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
            IPort v = Open('V', BISSystem.BIS_V, Termination.CR, VHeads);
            string text;
            // GetVersion is called before ReadTagID on the V reader; its result is not checked
            // here.
            v.GetVersion(out text);
            Assert.Equal(0, v.ReadTagID(ref l).ErrorNumber);
            Assert.Equal("Head1:BIS_M_1xx_04/E0040101AABBCCDD/-1 Head2:BIS_C_1xx_32/C0DE/-1 Head3:-", Tags(l));
        }

        [Theory]
        [InlineData(Termination.BCC)]
        [InlineData(Termination.CR_E)]
        [InlineData(Termination.LFCR)]
        public void WriteData_ThenReadData(Termination Ending)
        {
            IPort dev = Open('M', BISSystem.BIS_M, Ending, M1);
            string data;
            Assert.Equal(0, dev.WriteData(3, 4, Heads.Head1, BlockSize._small, "ABCD", false).ErrorNumber);
            Assert.Equal(0, dev.ReadData(0, 8, Heads.Head1, BlockSize._small, out data).ErrorNumber);
            // Four bytes written at address 3 fill positions 3 to 6 of the eight read from 0. So
            // the expected text is the tag's first three characters, then ABCD, then a zero byte.
            Assert.Equal("HELABCD\0", data);
        }

        // Passes the telegrams on to the reader at Port and hands each reply on in two parts, the
        // last character 120 ms after the rest (longer than the driver's 50 ms poll).
        static int SplitReplies(int Port)
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            new Thread(() =>
            {
                // d is the driver's connection and r is a new connection to the reader. The
                // listener stops after one accept, so the relay serves a single client.
                Socket d = l.AcceptSocket(), r = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                l.Stop();
                r.Connect(IPAddress.Loopback, Port);
                // Telegrams from the driver are passed on unchanged on a background thread, which
                // leaves this thread free to split the replies.
                new Thread(() => { var b = new byte[4096]; int n; try { while ((n = d.Receive(b)) > 0) r.Send(b, n, SocketFlags.None); } catch (SocketException) { } }) { IsBackground = true }.Start();
                var a = new byte[4096];
                int m;
                // Each Receive chunk is split, not each telegram: m - 1 bytes go at once and the
                // last byte follows after 120 ms. For example, a 6-byte chunk arrives as 5 bytes
                // and then 1.
                try { while ((m = r.Receive(a)) > 0) { d.Send(a, m - 1, SocketFlags.None); Thread.Sleep(120); d.Send(a, m - 1, 1, SocketFlags.None); } }
                catch (SocketException) { }
            }) { IsBackground = true }.Start();
            return ((IPEndPoint)l.LocalEndpoint).Port;
        }

        [Fact]
        public void WriteData_AcknowledgeInTwoParts()
        {
            var r = new BisReader('M', "CR_E", new[] { M1 });
            Readers.Add(r);
            int port = r.Start(0);
            string data;
            // The write goes through the relay, so the driver must wait past the first part for
            // the acknowledgement's last character.
            Assert.Equal(0, Open(SplitReplies(port), BISSystem.BIS_M, Termination.CR_E).WriteData(3, 4, Heads.Head1, BlockSize._small, "ABCD", false).ErrorNumber);
            // The read uses a direct connection to the same reader, which confirms that the write
            // through the relay landed.
            Assert.Equal(0, Open(port, BISSystem.BIS_M, Termination.CR_E).ReadData(0, 8, Heads.Head1, BlockSize._small, out data).ErrorNumber);
            Assert.Equal("HELABCD\0", data);
        }

        [Fact]
        public void Refused_ByProtocolHeadOrBlockSize()
        {
            IPort m = Open('M', BISSystem.BIS_M, Termination.CR, M1);
            // The returned number is the operation's error, and LastError.At(0) holds the first
            // detail entry behind it.
            Assert.Equal(7, m.SetDeviceParam(new DeviceSettings()).ErrorNumber);
            Assert.Equal(79, m.LastError.At(0).ErrorNumber);
            Assert.Equal(7, m.SetLock(Heads.Head1, 0, 1, 0, 1).ErrorNumber);
            string data;
            Assert.Equal(2, m.ReadData(0, 1, Heads.Head3, BlockSize._small, out data).ErrorNumber);
            Assert.Equal(91, m.LastError.At(0).ErrorNumber);

            IPort c = Open('C', BISSystem.BIS_C, Termination.CR, "1=C,32,,128");
            // A block size cast from the character '7' is refused with the same detail number as
            // the head 3 read above.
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
            // The listener accepts connections at the socket level, but nothing ever reads or
            // replies, so each request runs into the driver's timeout.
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
