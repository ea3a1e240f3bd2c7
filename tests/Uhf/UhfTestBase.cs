using System;
using System.Linq;
using System.Net;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using UhfReaderStub;

namespace Elnovex.Tests.Uhf
{
    // Starts the UHF reader stand-in in-process on a free port and drives Controller as 006's ControllerFactory and
    // ControllerAdapter do. Controller keeps its protocol state in static members, so every UHF test class joins
    // the collection "IolMaster" (that of the tests on the IO-Link master's fixed ports) and they run one at a time.
    public abstract class UhfTestBase : IDisposable
    {
        protected const string Epc1 = "E2801160600002054C2F7A11", Tid1 = "E2801160200012345678ABCD", Epc2 = "3005FB63AC1F3681EC880468", Tid2 = "E2003412013A1700";
        protected const string User1 = "000102030405060708090A0B0C0D0E0F101112131415161718191A1B1C1D1E1F";

        protected static readonly string[] Legacy =
        {
            "version ELNOVEX BIS U-6027-053-101 V1.20;V2.30;HW1.0",
            "param 4 \"01\"", "param 101 \"000004\"", "param 102 \"000008\"", "param 103 \"01\"", "param 105 \"01\"", "param 106 \"000008\"",
            "tag " + Epc1 + " " + Tid1 + " " + User1,
            "tag " + Epc2 + " " + Tid2 + " 00112233445566778899AABBCCDDEEFF",
        };

        protected UhfReader Reader;
        protected Controller C;
        protected int Port;

        protected Controller Open(params string[] lines)
        {
            Reader = new UhfReader(lines);
            Port = Reader.Start(0);
            C = new Controller(new IPEndPoint(IPAddress.Loopback, Port));
            C.Open();
            return C;
        }

        // what ControllerFactory.Bootstrap reads after Open
        protected UhfVersionInfo Bootstrap()
        {
            C.StandBy(StandByModeEnum.Off);
            UhfVersionInfo info = C.ReadVersion();
            if (Controller.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                C.ReadEpcFormat();
                C.ReadTidLength();
            }
            return info;
        }

        public void Dispose()
        {
            if (C != null) C.Dispose();
            if (Reader != null) Reader.Dispose();
        }

        protected static byte[] Hex(string s)
        {
            return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(2 * i, 2), 16)).ToArray();
        }
    }
}
