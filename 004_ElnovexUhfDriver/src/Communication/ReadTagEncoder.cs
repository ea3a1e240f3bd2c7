/*
 * Serializes a read-tag request and then parses the reader's reply, and the two halves share
 * state. Encode must run before Decode, because Decode parses with the ID length and EPC type
 * recorded by the last Encode. One instance therefore serves one request/response pair at a time.
 */
using System.IO;

using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver.Communication
{
    internal class ReadTagEncoder : IEncoder
    {
        int idLength;
        EpcTypeEnum epcType;

        #region IEncoder Members

        public byte[] Encode(object message)
        {
            Guard.ArgumentNotNull(message, "message");
            Guard.InstanceIsAssignable(typeof(ReadTag), message, "message");

            ReadTag x = (ReadTag)message;
            byte[] data;

            using (MemoryStream stream = new MemoryStream())
            {
                x.WriteBytes(stream);
                data = stream.ToArray();
            }

            // Remembered for Decode. An Epc96 request makes replies parse with an ID length of 16,
            // and every other EPC type uses 64.
            epcType = x.EpcType;

            if (epcType == EpcTypeEnum.Epc96)
            {
                idLength = 16;
            }
            else
            {
                idLength = 64;
            }

            return data;
        }

        public object Decode(byte[] data)
        {
            Guard.ArgumentNotNull(data, "data");

            ReadTagResponse x = new ReadTagResponse();

            using (MemoryStream stream = new MemoryStream(data))
            {
                // Before any Encode, idLength is 0 and epcType holds its enum default.
                x.ReadBytes(stream, idLength, epcType);
            }

            return x;
        }

        #endregion
    }
}
