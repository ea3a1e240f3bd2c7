using System;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Decodes the error history reply into three raw two-byte codes.
    /// </summary>
    class ErrorHistoryResponse : IByteArraySerializable
    {

        #region IByteArraySerializable Members

        public void ReadBytes(Stream stream)
        {
            // The first two bytes of the reply are skipped before the error codes.
            stream.ReadByte(); stream.ReadByte();
            // The order is fixed: device code, then RF code, then tag code, two bytes each.
            this.ElnovexErrorCode = Utility.ReadBytesFromStream(stream, 2);
            this.RfErrorCode = Utility.ReadBytesFromStream(stream, 2);
            this.TagErrorCode = Utility.ReadBytesFromStream(stream, 2);
        }

        public void WriteBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, this.GetType().Name.ToString(), "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
            throw new NotImplementedException();
        }
        #endregion

        /// <summary>The error code of the deivce.</summary>
        public byte[] ElnovexErrorCode { get; private set; }

        /// <summary>The error code related to RF.</summary>
        public byte[] RfErrorCode { get; private set; }

        /// <summary>The error code related to the Tag access.</summary>
        public byte[] TagErrorCode { get; private set; }
    }

    /// <summary>
    /// Value type holding the same three error codes; the arrays are stored as given, not copied.
    /// </summary>
    public struct ErrorInfo
    {
        public ErrorInfo(byte[] elnovexErrorCode, byte[] rfErrorCode, byte[] tagErrorCode)
            : this()
        {
            this.ElnovexErrorCode = elnovexErrorCode;
            this.RfErrorCode = rfErrorCode;
            this.TagErrorCode = tagErrorCode;
        }

        /// <summary>The error code of the deivce.</summary>
        public byte[] ElnovexErrorCode { get; private set; }

        /// <summary>The error code related to RF.</summary>
        public byte[] RfErrorCode { get; private set; }

        /// <summary>The error code related to the Tag access.</summary>
        public byte[] TagErrorCode { get; private set; }
    }
}
