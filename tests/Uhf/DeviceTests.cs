using System.Linq;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    // stand-by, inputs and outputs, reset, error history
    [Collection("IolMaster")]
    public class DeviceTests : UhfTestBase
    {
        [Fact]
        public void StandByStopsTagCommandsUntilOff()
        {
            Open(Legacy);
            Bootstrap();
            Assert.Equal(StandByModeEnum.On, C.StandBy(StandByModeEnum.On));
            Assert.Equal('P', Assert.Throws<ElnovexProtocolException>(() => C.Scan(true, false, false, false)).ErrorCode);
            Assert.Equal(StandByModeEnum.Off, C.StandBy(StandByModeEnum.Off));
            Assert.Equal(2, C.Scan(true, false, false, false).Count);
        }

        [Fact]
        public void InputsOutputsAndReset()
        {
            Open(Legacy.Concat(new[] { "inputs 2" }).ToArray());
            Bootstrap();
            InputStates i = C.ReadInputStates();
            Assert.Equal(new[] { false, true }, new[] { i.Input1State, i.Input2State });
            C.SetOutputStates(IOStateChangeEnum.Set, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Invert, IOStateChangeEnum.Set);
            OutputStates o = C.SetOutputStates(IOStateChangeEnum.Invert, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Reset);
            Assert.Equal(new[] { false, false, true, false }, new[] { o.Output1State, o.Output2State, o.Output3State, o.Output4State });
            C.Reset();
            o = C.SetOutputStates(IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged, IOStateChangeEnum.Unchanged);
            Assert.False(o.Output3State);
        }

        [Fact]
        public void ErrorHistoryHoldsTheLastError()
        {
            Open(Legacy.Where(l => !l.StartsWith("tag")).ToArray());
            Bootstrap();
            Assert.Equal(Hex("3030"), C.ReadErrorHistory().ElnovexErrorCode);
            Assert.Throws<ElnovexProtocolException>(() => C.Scan(true, false, false, false));
            Assert.Equal(Hex("3031"), C.ReadErrorHistory().ElnovexErrorCode);
        }
    }
}
