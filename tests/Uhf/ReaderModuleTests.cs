using System;
using Elnovex.Uhf.Driver.Parameters.Advanced;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    // the advanced options of 006 go to the reader module in 0x5A frames (legacy readers)
    [Collection("IolMaster")]
    public class ReaderModuleTests : UhfTestBase
    {
        // what the advanced options' job tests do not reach: a get the reader refuses, a negative gain, an unknown parameter ID
        [Fact]
        public void ReaderModuleSettings()
        {
            Open(Legacy);
            Bootstrap();
            Assert.Throws<InvalidOperationException>(() => C.GetPortPower(3));
            C.SetCableLossAndAntennaGain(1, 2.5, -1.25);
            CableLossAndAntennaGain c = C.GetCableLossAndAntennaGain(1);
            Assert.Equal(new[] { 2.5, -1.25 }, new[] { c.CableLoss, c.AntennaGain });
            Assert.Throws<ArgumentOutOfRangeException>(() => C.GetParameterById(0x1234));
        }

        // line noise: a start octet whose length octet is below a data frame's is dropped, not thrown out of Receive
        [Fact]
        public void FrameAssemblerDropsAStartOctetWithAShortLength()
        {
            Type assembler = typeof(Elnovex.Uhf.Driver.Controller).Assembly.GetType("Elnovex.Uhf.Driver.Communication.FrameAssembler");
            assembler.GetMethod("Receive").Invoke(Activator.CreateInstance(assembler, true), new object[] { new byte[] { 0x5A, 0x02, 0x50, 0, 0, 0 } });
        }
    }
}
