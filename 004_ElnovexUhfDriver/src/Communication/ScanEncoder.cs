/*
 * Turns a Scan request into bytes, and later turns the reply bytes into a ScanResponse. Encode
 * stores the request's content flags and EPC type in fields, and Decode reads them back to know
 * how the reply is laid out. Decode must therefore follow the Encode of the matching request, and
 * one instance serves one request at a time.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    using System.IO;

    using Elnovex.Uhf.Driver.Parameters.Normal;

    internal class ScanEncoder : IEncoder
    {
        public byte[] Encode(object message)
        {
            Guard.ArgumentNotNull(message, "message");
            Guard.InstanceIsAssignable(typeof(Scan), message, "message");

            Scan scan = (Scan)message;
            byte[] data;

            using (var stream = new MemoryStream())
            {
                scan.WriteBytes(stream);
                data = stream.ToArray();
            }

            // These fields are the only link between a request and its reply. A second Encode
            // before Decode replaces them.
            this.isAsync                = scan.IsAsync;
            this.containsConformantEpc  = scan.ShouldContainConformantEpc;
            this.containsNonConformantEpc = scan.ShouldContainNonConformantEpc;
            this.containsTid            = scan.ShouldContainTid;
            this.containsUserData       = scan.ShouldContainUserData;
            this.epcType                = scan.EpcType;

            return data;
        }

        public object Decode(byte[] data)
        {
            Guard.ArgumentNotNull(data, "data");

            var response = new ScanResponse(
                this.isAsync,
                this.containsConformantEpc,
                this.containsNonConformantEpc,
                this.containsTid,
                this.containsUserData,
                this.epcType,
                this.userDataLength);

            using (var stream = new MemoryStream(data))
            {
                // The EPC type and user data length are passed again here to guide how the stream
                // is parsed.
                response.ReadBytes(stream, this.epcType, this.userDataLength);
            }
            return response;
        }

        private bool isAsync;
        private bool containsConformantEpc;
        private bool containsNonConformantEpc;
        private bool containsTid;
        private bool containsUserData;
        private EpcTypeEnum epcType;
        private int userDataLength;
    }
}
