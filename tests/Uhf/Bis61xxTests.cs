using System.Collections.Concurrent;
using System.Linq;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    // a BIS U-61xx: the 007 protocol with BCC endings, parameters per head, logins
    [Collection("IolMaster")]
    public class Bis61xxTests : UhfTestBase
    {
        static readonly string[] U61 =
        {
            "version ELNOVEX BIS U-6127-053-101 V1.10;V2.00;HW3",
            "param 0x2003 0120", "param 0x19 C0A8010A", "param 0x1A FFFFFF00", "param 0x1D C0A80101", "param 0x1B 00",
            "param 2 04", "param 3 01", "param 4 04", "param 4097 4C", "param 28 \"reader-1\"",
            "param 1:8 4C", "param 1:9 08", "param 1:19 7F00", "param 1:20 0A00", "param 1:21 0100", "param 1:22 6801",
            "user user user", "user admin secret",
            "tag " + Epc1 + " " + Tid1 + " " + User1,
            "tag " + Epc2 + " " + Tid2 + " 00112233445566778899AABBCCDDEEFF",
        };

        UhfVersionInfo Open61()
        {
            Open(U61);
            UhfVersionInfo info = Bootstrap();
            C.Set_Current_UHF_Head(1);
            return info;
        }

        [Fact]
        public void VersionLoginAndSettings()
        {
            UhfVersionInfo info = Open61();
            Assert.True(Controller.Is007_Protocol && info.IsBIS_U_61xx);
            Assert.Equal(InterfaceEnum.TCPIP_6127, info.CommInterface_IF);
            Assert.Equal(new object[] { " V01.20", Hex("C0A8010A"), "user", LoginLevelEnum.user, 8 },
                new object[] { info.InterfaceSW, info.BIS_U_61xx_IPAddress, info.CurrentLoginUser, info.CurrentLoginLevel, C.Current_TID_Length });
            Assert.False(C.Login_BIS_U61xx("admin", "wrong"));
            Assert.True(C.Login_BIS_U61xx("admin", "secret"));
            Assert.Equal(LoginLevelEnum.admin, C.GetLoginLevel_BIS_U61xx(C.Get_UserName_BIS_U61xx()));
            C.SetParam_DeviceName_007("gate-7");
            C.Write_Current_TXPower(80);
            C.WriteExpectedTagCount(8);
            PortParameters p = C.ReadPortParameters(1);
            Assert.Equal(new object[] { "gate-7", 80, 8, 19.0, 8.5, 20.0 },
                new object[] { C.GetParam_DeviceName_007(), C.Read_Current_TXPower(), C.ReadExpectedTagCount(), p.Def_AntPow, p.AntennaGain, p.Curr_AntPower });
            Assert.Equal('i', Assert.Throws<ElnovexProtocolException>(() => C.ReadPortParameters(2)).ErrorCode);
            Assert.True(C.Logout_BIS_U61xx());
        }

        [Fact]
        public void ScanAndTagDataOverThe007Commands()
        {
            Open61();
            Assert.Equal(new[] { Hex(Epc1), Hex(Epc2) }, C.Scan(true, false, false, false).Select(t => t.GetEpc()));
            Assert.Equal(Hex(Tid2), C.Scan(false, false, true, false)[1].GetTagId());
            TagId byEpc = new TagId { TagIdType = TagDataTypeEnum.ConformantEpc, IdData = Hex(Epc2) };
            Assert.Equal(Hex(Tid2), C.ReadTagTid(byEpc).GetTagId());
            C.WriteTagUserData(byEpc, 2, 2, Hex("CAFE"));
            Assert.Equal(Hex("11CAFE44"), C.ReadTagUserData(byEpc, 1, 4).GetUserData());
            // two tags in the field: the commands without a tag ID need a selection
            Assert.Equal('e', Assert.Throws<ElnovexProtocolException>(() => C.ReadEPC_007(1)).ErrorCode);
            C.Select_007(1, TagDataTypeEnum.ConformantEpc, 12, Hex(Epc1).Reverse().ToArray(), 0, 0, null);   // wire order
            Assert.Equal(Hex(Epc1), C.ReadEPC_007(1));
            Assert.Equal(Hex(Tid1).Take(8), C.ReadTID_007(1));
            C.WriteUserData_007(1, 8, 3, Hex("A1A2A3"));
            Assert.Equal(Hex("0607A1A2A30B"), C.ReadUserData_007(1, 6, 6));
            C.WriteEPC_007(1, Hex("0123456789AB0123456789AB"));
            Assert.Equal(Hex("0123456789AB0123456789AB"), C.ReadEPC_007(1));
            Assert.Equal('F', Assert.Throws<ElnovexProtocolException>(() => C.ReadUserData_007(1, 30, 4)).ErrorCode);
        }

        [Fact]
        public void ScanAsyncReportsTagsThroughParameter1006()
        {
            Open61();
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
            Assert.False(events.TryTake(out e1, 500));
        }
    }
}
