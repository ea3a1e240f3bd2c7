/*
 * Builds a request that writes one configuration parameter, picked by numeric ID, and encodes
 * itself by hand through IByteArraySerializable rather than through serialization attributes. The
 * constructor overload fixes how many value bytes go out: byte gives 1, int gives 2 and long gives
 * 4. WriteBytes sends the command id in 2 bytes, the ID in 4 bytes and then that many value bytes,
 * all low byte first. ReadBytes does not decode anything.
 */
using System;
using System.Diagnostics;
using System.Reflection;

namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using System;
    using System.IO;

    using Serialization;

    /// <summary>
    ///     Set a configuration parameter by the ID in EEPROM
    /// </summary>
    internal class SetParameterById : ReaderModuleRequest, IByteArraySerializable
    {
        /// <summary>
        /// Only the low 4 bytes of this ID are written.
        /// </summary>
        long parameterID;

        long parameterValue;

        /// <summary>
        /// Stays 0 with the parameterless constructor, so WriteBytes then sends no value bytes.
        /// </summary>
        byte significantBytesOfValue;

        public override string Name
        {
            get
            {
                return "SetParameterById";
            }
        }

        public SetParameterById()
        {
        }

        public SetParameterById(long parameterID, byte parameterValue)
        {
            this.parameterID = parameterID;
            this.significantBytesOfValue = 1;
            this.parameterValue = parameterValue;
        }

        /// <summary>
        /// An int literal picks this overload, so SetParameterById(id, 5) sends 2 value bytes. Cast
        /// the value to byte to send 1.
        /// </summary>
        public SetParameterById(long parameterID, int parameterValue)
        {
            this.parameterID = parameterID;
            this.significantBytesOfValue = 2;
            this.parameterValue = parameterValue;
        }

        public SetParameterById(long parameterID, long parameterValue)
        {
            this.parameterID = parameterID;
            this.significantBytesOfValue = 4;
            this.parameterValue = parameterValue;
        }

        public override int CommandId
        {
            get
            {
                return 33;
            }
        }

        /// <summary>
        /// This request is only ever written: the method logs a warning trace and then throws
        /// NotSupportedException.
        /// </summary>
        public void ReadBytes(Stream stream)
        {
            string message = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(TraceEventType.Warning, new string[]
            {
                "SetParameterById",
                "ReadBytes",
                MethodBase.GetCurrentMethod().ToString(),
                message
            });
            throw new NotSupportedException();
        }

        public void WriteBytes(Stream stream)
        {
            byte[] bytes = BitConverter.GetBytes(CommandId);
            // Reversing the bytes on big-endian hosts keeps the low byte first, so taking the
            // leading bytes always yields the low-order ones.
            if(!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            stream.Write(bytes, 0, 2);
            bytes = BitConverter.GetBytes(parameterID);
            if(!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            stream.Write(bytes, 0, 4);
            bytes = BitConverter.GetBytes(parameterValue);
            if(!BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
            // Example: ID 5 with int value 300 gives 21 00, then 05 00 00 00, then 2C 01. Value
            // bytes above the kept width are not sent.
            int num = 0;
            while(num < significantBytesOfValue)
            {
                stream.WriteByte(bytes[num++]);
            }
        }
    }
}
