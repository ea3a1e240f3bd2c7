/*
 * Tag reads against the legacy UhfReader data, by a TID or user-data identifier, and failed tag
 * reads, which surface as ElnovexProtocolException carrying the reader's NAK code. Each test opens
 * the legacy reader and runs the base's Bootstrap before reading.
 */
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class TagTests : UhfTestBase
    {
        /// <summary>
        /// Hex turns each pair of characters into one octet, so "0405060708090A0B" becomes an
        /// 8-octet identifier.
        /// </summary>
        static TagId Id(TagDataTypeEnum type, string hex)
        {
            return new TagId { TagIdType = type, IdData = Hex(hex) };
        }

        // the job tests read by EPC only: a TID or user data identifier has its own length rule
        [Fact]
        public void ReadTagByTidOrUserData()
        {
            Open(Legacy);
            Bootstrap();
            // The first 16 hex characters of Tid1 are 8 octets. Reading 5 octets from address 1 of
            // User1 (000102...) gives 01 02 03 04 05.
            Assert.Equal(Hex("0102030405"), C.ReadTagUserData(Id(TagDataTypeEnum.Tid, Tid1.Substring(0, 16)), 1, 5).GetUserData());
            Assert.Equal(Hex(Epc1), C.ReadTagNonConformantEpc(Id(TagDataTypeEnum.User, "0405060708090A0B")).GetEpc());
        }

        [Fact]
        public void TagErrorsComeAsNakCodes()
        {
            Open(Legacy);
            Bootstrap();
            // A conformant EPC that no tag in the data holds gets NAK '1'. The next read asks for
            // 4 octets from address 30, which runs past the end of User1's 32 octets.
            Assert.Equal('1', Assert.Throws<ElnovexProtocolException>(() => C.ReadTagTid(Id(TagDataTypeEnum.ConformantEpc, "000000000000000000000001"))).ErrorCode);
            Assert.Equal('F', Assert.Throws<ElnovexProtocolException>(() => C.ReadTagUserData(Id(TagDataTypeEnum.ConformantEpc, Epc1), 30, 4)).ErrorCode);
        }
    }
}
