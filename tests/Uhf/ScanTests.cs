using System;
using System.Collections.Concurrent;
using System.Linq;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class ScanTests : UhfTestBase
    {
        [Fact]
        public void ScanGivesEpcTidAndUserData()
        {
            Open(Legacy);
            Bootstrap();
            var tags = C.Scan(true, false, false, false);
            Assert.Equal(new[] { Hex(Epc1), Hex(Epc2) }, tags.Select(t => t.GetEpc()));
            Assert.All(tags, t => Assert.True(t.ContainsEpc && !t.ContainsTid));
            // TID: as long as parameter 106 says; user data: the area of parameters 101/102
            Assert.Equal(new[] { Hex(Tid1).Take(8), Hex(Tid2).Take(8) }, C.Scan(false, false, true, false).Select(t => t.GetTagId()));
            Assert.Equal(Hex("0405060708090A0B"), C.Scan(true, false, false, true)[0].GetUserData());
        }

        [Fact]
        public void ScanWithoutTagsGivesNoTag()
        {
            Open(Legacy.Where(l => !l.StartsWith("tag")).ToArray());
            Bootstrap();
            Assert.Equal('1', Assert.Throws<ElnovexProtocolException>(() => C.Scan(true, false, false, false)).ErrorCode);
        }

        [Fact]
        public void ScanAsyncReportsComingAndGoingTagsUntilCancelled()
        {
            Open(Legacy);
            Bootstrap();
            var events = new BlockingCollection<ScanCompletedEventArgs>();
            C.ScanCompleted += (s, e) => events.Add(e);
            C.ScanAsync(true, false, false, false);
            ScanCompletedEventArgs first = Next(events);
            Assert.Equal(DirectionEnum.Coming, first.Direction);
            Assert.Equal(2, first.Tags.Count);
            Reader.Remove(Epc2);
            ScanCompletedEventArgs gone = Next(events);
            Assert.Equal(DirectionEnum.Going, gone.Direction);
            Assert.Equal(Hex(Epc2), gone.Tags.Single().GetEpc());
            C.ScanAsyncCancel();
            Assert.True(Next(events).Cancelled);
            Assert.Single(C.Scan(true, false, false, false));
        }

        // a reader still scanning asynchronously answers the handshake with NAK 'R'; Open stops the scan (QS)
        [Fact]
        public void OpenStopsAnAsyncScanLeftRunning()
        {
            Open(Legacy);
            Bootstrap();
            C.ScanAsync(true, false, false, false);
            C.Dispose();
            C = new Controller(new System.Net.IPEndPoint(System.Net.IPAddress.Loopback, Port));
            C.Open();
            Bootstrap();
            Assert.Equal(2, C.Scan(true, false, false, false).Count);
        }

        static ScanCompletedEventArgs Next(BlockingCollection<ScanCompletedEventArgs> events)
        {
            ScanCompletedEventArgs e;
            Assert.True(events.TryTake(out e, 5000), "no ScanCompleted");
            return e;
        }
    }
}
