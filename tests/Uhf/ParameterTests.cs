/*
 * Checks that the driver's Controller writes reader settings and reads the same values back, over
 * TCP to an in-process legacy reader and over an IO-Link master. Each test starts the reader
 * through the base class's Open, then Bootstrap repeats the reads the program makes after
 * connecting. Only then are settings written and read back. Controller and the reader are disposed
 * by the base class after each test. The reopen test and the IO-Link test replace C themselves, so
 * the base class disposes whichever controller is current.
 */
using System.Linq;
using System.Net;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class ParameterTests : UhfTestBase
    {
        [Fact]
        public void TagSettingsChangeWhatTheReaderReports()
        {
            // Legacy holds two tags, Epc1/Tid1/User1 and Epc2/Tid2, which the scan and TID read
            // below are checked against.
            Open(Legacy);
            Bootstrap();
            C.WriteUserDataStartAddress(16);
            C.WriteUserDataLength(4);
            C.WriteTidLength(4);
            C.WriteFiltering(true);
            C.WriteEpcFormat(EpcTypeEnum.Epc496);
            // The five values are compared as boxed objects in one array, so a mismatch shows
            // every value at once; an int and a bool or an enum would not compare equal.
            Assert.Equal(new object[] { 16, 4, 4, true, EpcTypeEnum.Epc496 },
                new object[] { C.ReadUserDataStartAddress(), C.ReadUserDataLength(), C.ReadTidLength(), C.ReadFiltering(), C.ReadEpcFormat() });
            // The user data start address is in octets: User1 counts 00, 01, 02, … so address 16
            // with length 4 gives the octets 10 11 12 13.
            TagData tag = C.Scan(true, false, false, true)[0];
            Assert.Equal(Hex(Epc1), tag.GetEpc());
            Assert.Equal(Hex("10111213"), tag.GetUserData());
            // With TID length 4, the TID read for Epc2's tag is the first four octets of Tid2, E2
            // 00 34 12.
            Assert.Equal(Hex(Tid2).Take(4), C.ReadTagTid(new TagId { TagIdType = TagDataTypeEnum.ConformantEpc, IdData = Hex(Epc2) }).GetTagId());
        }

        [Fact]
        public void AntennaEtsiAndInterfaceSettingsAreKept()
        {
            Open(Legacy);
            Bootstrap();
            C.WritePortParameters(2, new PortParameters { Def_AntPow = 27.5, CableLoss = 1.5, AntennaGain = 6, Polarization = PolarizationEnum.Circular, Beamwidth = 70 });
            PortParameters p = C.ReadPortParameters(2);
            // AntennaGain was written as the int 6 but is a double, so 6.0 is expected; a boxed
            // int 6 would not equal the boxed double.
            Assert.Equal(new object[] { 27.5, 1.5, 6.0, PolarizationEnum.Circular, 70.0 }, new object[] { p.Def_AntPow, p.CableLoss, p.AntennaGain, p.Polarization, p.Beamwidth });
            C.WriteAntennaTypeCableTypeAndRange(1, 0x1A, 3, 150);
            AntennaTypeCableTypeAndRange a = C.ReadAntennaTypeCableTypeAndRange(1);
            Assert.Equal(new[] { 0x1A, 3, 150 }, new[] { a.AntennaTypeId, a.CableTypeId, a.Range });
            // Only channels 4 and 10 are set, so the read back also proves that 7 and 13 come back
            // false and were not left on.
            C.WriteAvailableEtsiChannels(new EtsiChannels { IsChannel4Available = true, IsChannel10Available = true });
            EtsiChannels e = C.ReadAvailableEtsiChannels();
            Assert.Equal(new[] { true, false, true, false }, new[] { e.IsChannel4Available, e.IsChannel7Available, e.IsChannel10Available, e.IsChannel13Available });
            C.WriteBaudRate(38400);
            C.WriteCarrierFollowUpTime(250);
            Assert.Equal(new[] { 38400, 250 }, new[] { C.ReadBaudRate(), C.ReadCarrierFollowUpTime() });
        }

        // the reader ends its answers the new way at once; the driver keeps its CRC until it opens again
        [Fact]
        public void WrittenTerminatorHoldsFromTheNextMessage()
        {
            Open(Legacy);
            Bootstrap();
            C.WriteMessageTerminatorType(MessageTerminatorTypeEnum.LFCR);
            // The read right after the terminator write fails with protocol error code '8'.
            Assert.Equal('8', Assert.Throws<ElnovexProtocolException>(() => C.ReadFiltering()).ErrorCode);
            C.Dispose();
            // A new Controller on the same Port reaches the same still-running reader. The old C
            // was disposed first, and the base class disposes this one.
            C = new Controller(new IPEndPoint(IPAddress.Loopback, Port));
            C.Open();
            Bootstrap();
            Assert.Equal(MessageTerminatorTypeEnum.LFCR, C.ReadMessageTerminatorType());
            // Both tags in a scan show that answers ending in LFCR are now understood.
            Assert.Equal(2, C.Scan(true, false, false, false).Count);
        }

        // over IO-Link the head takes the profile number high byte first, as GetProfile reads it back; it gives the
        // temperature in centicelsius, which GetTemp turns into degrees as over the other interfaces
        [Fact]
        public void ProfileAndTemperatureOverIoLink()
        {
            // The IO-Link master listens on fixed ports 1999/2000, which is why this class shares
            // the "IolMaster" collection; no UHF reader is started, so Reader stays null.
            using (var master = new IolMasterStub.IolMaster(new[] { "param 85 0 0001", "param 132 1 00000000", "param 82 1 092E", "port 0" }))
            {
                master.Start();
                C = new Controller(new IPEndPoint(IPAddress.Loopback, 1999), new IPEndPoint(IPAddress.Loopback, 2000), 0);
                C.Open();
                C.SetProfile(0x30C02);
                Assert.Equal(0x30C02, C.GetProfile());
                Assert.Equal(23.5, C.GetTemp());
                // C is disposed here and set to null, so the base class's Dispose does not dispose
                // it a second time after the master has gone.
                C.Dispose();
                C = null;
            }
        }
    }
}
