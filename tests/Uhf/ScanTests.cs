using Elnovex.Uhf.Driver;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class ScanTests : UhfTestBase
    {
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
    }
}
