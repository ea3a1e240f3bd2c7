using System.Linq;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class TagTests : UhfTestBase
    {
        static TagId Id(TagDataTypeEnum type, string hex)
        {
            return new TagId { TagIdType = type, IdData = Hex(hex) };
        }

        [Fact]
        public void ReadTagByEpcTidOrUserData()
        {
            Open(Legacy);
            Bootstrap();
            TagId byEpc = Id(TagDataTypeEnum.ConformantEpc, Epc2);
            Assert.Equal(Hex(Epc2), C.ReadTagConformantEpc(byEpc).GetEpc());
            Assert.Equal(Hex(Tid2), C.ReadTagTid(byEpc).GetTagId());
            Assert.Equal(Hex("0102030405"), C.ReadTagUserData(Id(TagDataTypeEnum.Tid, Tid1.Substring(0, 16)), 1, 5).GetUserData());
            Assert.Equal(Hex(Epc1), C.ReadTagNonConformantEpc(Id(TagDataTypeEnum.User, "0405060708090A0B")).GetEpc());
        }

        [Fact]
        public void WriteTagUserDataAndEpc()
        {
            Open(Legacy);
            Bootstrap();
            C.WriteTagUserData(Id(TagDataTypeEnum.ConformantEpc, Epc1), 30, 2, Hex("BEEF"));
            Assert.Equal(Hex("1C1DBEEF"), C.ReadTagUserData(Id(TagDataTypeEnum.ConformantEpc, Epc1), 28, 4).GetUserData());
            C.WriteTagConformantEpc(Id(TagDataTypeEnum.ConformantEpc, Epc2), Hex("111122223333444455556666"));
            Assert.Equal(Hex("111122223333444455556666"), C.Scan(true, false, false, false)[1].GetEpc());
        }

        [Fact]
        public void TagErrorsComeAsNakCodes()
        {
            Open(Legacy);
            Bootstrap();
            Assert.Equal('1', Assert.Throws<ElnovexProtocolException>(() => C.ReadTagTid(Id(TagDataTypeEnum.ConformantEpc, "000000000000000000000001"))).ErrorCode);
            Assert.Equal('F', Assert.Throws<ElnovexProtocolException>(() => C.ReadTagUserData(Id(TagDataTypeEnum.ConformantEpc, Epc1), 30, 4)).ErrorCode);
        }
    }
}
