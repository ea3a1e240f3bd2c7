using System.Collections.Concurrent;
using System.Linq;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    // a BIS U-61xx: the 007 protocol with BCC endings
    [Collection("IolMaster")]
    public class Bis61xxTests : UhfTestBase
    {
        static readonly string[] U61 =
        {
            "version ELNOVEX BIS U-6127-053-101 V1.10;V2.00;HW3",
            "param 0x2003 0120", "param 0x19 C0A8010A", "param 0x1A FFFFFF00", "param 0x1D C0A80101", "param 0x1B 00",
            "param 3 01", "param 4 04", "param 45 00006000" + Epc1, "param 46 00004000" + Tid2, "param 47 C4", "param 48 00",
            "tag " + Epc1 + " " + Tid1 + " " + User1,
            "tag " + Epc2 + " " + Tid2 + " 00112233445566778899AABBCCDDEEFF",
        };

        void Open61()
        {
            Open(U61);
            Bootstrap();
            C.Set_Current_UHF_Head(1);
        }

        [Fact]
        public void ScanAndTagDataOverThe007Commands()
        {
            Open61();
            Assert.Equal(new[] { Hex(Epc1), Hex(Epc2) }, C.Scan(true, false, false, false).Select(t => t.GetEpc()));
            Assert.Equal(Hex(Tid2), C.Scan(false, false, true, false)[1].GetTagId());
            // asked for EPC and TID, the 007 reader sends the TIDs only
            Assert.Equal(new[] { Hex(Tid1).Take(8), Hex(Tid2) }, C.Scan(true, false, true, false).Select(t => t.GetTagId()));
            TagId byEpc = new TagId { TagIdType = TagDataTypeEnum.ConformantEpc, IdData = Hex(Epc2) };
            Assert.Equal(Hex(Tid2), C.ReadTagTid(byEpc).GetTagId());
            C.WriteTagUserData(byEpc, 2, 2, Hex("CAFE"));
            // Epc2's user data starts 00 11 22 33 44. The two bytes written at offset 2 replace 22
            // 33, so the four bytes read from offset 1 are 11 CA FE 44.
            Assert.Equal(Hex("11CAFE44"), C.ReadTagUserData(byEpc, 1, 4).GetUserData());
            // two tags in the field: the commands without a tag ID need a selection
            Assert.Equal('e', Assert.Throws<ElnovexProtocolException>(() => C.ReadEPC_007(1)).ErrorCode);
            C.Select_007(1, TagDataTypeEnum.ConformantEpc, 12, Hex(Epc1).Reverse().ToArray(), 0, 0, null);   // wire order
            Assert.Equal(Hex(Epc1), C.ReadEPC_007(1));
            // As in the combined scan, the TID read gives only the first 8 bytes of Tid1.
            Assert.Equal(Hex(Tid1).Take(8), C.ReadTID_007(1));
            C.WriteUserData_007(1, 8, 3, Hex("A1A2A3"));
            // The three bytes written at offset 8 fill positions 8 to 10 of the six read from 6,
            // framed by the tag's own bytes at 6, 7 and 11.
            Assert.Equal(Hex("0607A1A2A30B"), C.ReadUserData_007(1, 6, 6));
            C.WriteEPC_007(1, Hex("0123456789AB0123456789AB"));
            Assert.Equal(Hex("0123456789AB0123456789AB"), C.ReadEPC_007(1));
            Assert.Equal('F', Assert.Throws<ElnovexProtocolException>(() => C.ReadUserData_007(1, 30, 4)).ErrorCode);
        }

        // a 96-bit EPC and a 64-bit TID filter keep their bit lengths
        [Fact]
        public void StaticFilterKeepsItsBitLengths()
        {
            Open61();
            T_Filter f = C.GetParam_DefStaticFilter();
            Assert.Equal(new[] { 96, 64 }, new[] { f.EPC_BitLen, f.TID_BitLen });
        }

        [Fact]
        public void ScanAsyncReportsTagsThroughParameter1006()
        {
            Open61();
            // Events arrive on another thread, and the blocking collection lets the test wait for
            // each one with a timeout.
            var events = new BlockingCollection<ScanCompletedEventArgs>();
            C.ScanCompleted += (s, e) => events.Add(e);
            C.ScanAsync(true, false, false, false);
            ScanCompletedEventArgs e1;
            Assert.True(events.TryTake(out e1, 5000));
            Assert.Equal(new[] { Hex(Epc1), Hex(Epc2) }, e1.Tags.Select(t => t.GetEpc()));
            Reader.Remove(Epc1);
            Assert.True(events.TryTake(out e1, 5000));
            Assert.Equal(Hex(Epc1), e1.Tags.Single().GetEpc());
            C.ScanAsyncCancel();
            Reader.Add("tag " + Epc1 + " " + Tid1);
            // After ScanAsyncCancel, a tag change must raise no event within 500 ms.
            Assert.False(events.TryTake(out e1, 500));
        }
    }
}
