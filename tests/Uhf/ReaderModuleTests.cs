using System;
using System.Linq;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    // the advanced options of 006 go to the reader module in 0x5A frames (legacy readers)
    [Collection("IolMaster")]
    public class ReaderModuleTests : UhfTestBase
    {
        [Fact]
        public void ReaderModuleSettings()
        {
            Open(Legacy.Concat(new[] { "module 5:1 4C", "module 15:1 04070A0D", "module 41 0100020003002A000000", "module 20 02" }).ToArray());
            Bootstrap();
            Assert.Equal(19.0, C.GetPortPower(1));
            C.SetPortPower(1, 27.25);
            Assert.Equal(27.25, C.GetPortPower(1));
            Assert.Throws<InvalidOperationException>(() => C.GetPortPower(3));
            C.SetETSIPortChannelList(2, new[] { 7, 13 });
            Assert.Equal(new[] { 4, 7, 10, 13 }, C.GetETSIPortChannelList(1));
            Assert.Equal(new[] { 7, 13 }, C.GetETSIPortChannelList(2));
            C.SetCableLossAndAntennaGain(1, 2.5, -1.25);
            CableLossAndAntennaGain c = C.GetCableLossAndAntennaGain(1);
            Assert.Equal(new[] { 2.5, -1.25 }, new[] { c.CableLoss, c.AntennaGain });
            SoftwareVersionInfo sw = C.GetSWVersion();
            Assert.Equal(new long[] { 1, 2, 3, 42 }, new long[] { sw.MajorVersionNumber, sw.MiddleVersionNumber, sw.MinorVersionNumber, sw.BuildNumber });
            C.SetProfile(5);
            Assert.Equal(5, C.GetProfile());
            Assert.Throws<ArgumentOutOfRangeException>(() => C.GetParameterById(0x1234));
            C.SetParameterById(0x1234, 70000);
            Assert.Equal(70000, C.GetParameterById(0x1234));
            C.LoadFactoryDefaults();
            Assert.Equal(new object[] { 19.0, 2 }, new object[] { C.GetPortPower(1), C.GetProfile() });
        }
    }
}
