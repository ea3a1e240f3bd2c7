/*
 * A TcpListener that accepts connections but never answers stands in for a reader. Controller.Open
 * is expected to throw InvalidOperationException when its handshake gets no reply.
 */
using System;
using System.Net;
using System.Net.Sockets;
using Elnovex.Uhf.Driver;
using Xunit;

namespace Elnovex.Tests.Uhf
{
    [Collection("IolMaster")]
    public class ConnectTests : UhfTestBase
    {
        [Fact]
        public void OpenFailsWhenNothingAnswersTheHandshake()
        {
            var silent = new TcpListener(IPAddress.Loopback, 0);
            silent.Start();
            try
            {
                C = new Controller(new IPEndPoint(IPAddress.Loopback, ((IPEndPoint)silent.LocalEndpoint).Port));
                Assert.Throws<InvalidOperationException>(() => C.Open());
            }
            finally { silent.Stop(); }
        }
    }
}
