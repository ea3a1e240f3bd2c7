/*
 * Holds a tag identifier and its kind, and writes it into read requests as one header character
 * followed by a fixed-size data block, right-aligned and zero-filled. WriteBytes serves the
 * default request layout and picks a formatter by TagIdType; the EPC type sets the block size, 16
 * bytes for Epc96 and 64 for Epc496. WriteBytes_BIS_V always uses a 64-byte block that starts with
 * a two-digit ASCII length. Every formatter works on a clone of IdData, so the stored bytes are
 * not reordered.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class TagId
    {
        public TagDataTypeEnum TagIdType { get; set; }

        /// <summary>
        /// Must be set before writing, because each formatter clones it. EPC and TID bytes are
        /// written in reverse order, and user data in stored order.
        /// </summary>
        public Byte[] IdData { get; set; }

        /// <summary>
        /// Reverses a copy of the ID and right-aligns it in the block. For Epc96, a 12-byte ID
        /// lands in bytes 4 to 15 with zeros before it. For Epc496, the first two bytes also carry
        /// the length as ASCII digits, e.g. a length of 12 puts '1' and '2' in bytes 0 and 1 and
        /// the ID in bytes 52 to 63. An ID longer than the block makes the copy offset negative,
        /// and CopyTo throws.
        /// </summary>
        private Byte[] GetFormattedEpcIdData(EpcTypeEnum epcType)
        {
            Byte[] result;

            Byte[] data = (Byte[])IdData.Clone();
            Array.Reverse(data);

            switch (epcType)
            {
                case EpcTypeEnum.Epc96:
                    result = new Byte[16];
                    data.CopyTo(result, 16 - data.Length);
                    break;

                case EpcTypeEnum.Epc496:
                    result = new Byte[64];
                    Encoding.ASCII.GetBytes(data.Length.ToString("D2")).CopyTo(result, 0);
                    data.CopyTo(result, 64 - data.Length);
                    break;

                default:
                    {
                        string message = "throw InvalidOperationException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "GetFormattedEpcIdData", "", message });
                        throw new InvalidOperationException();
                    }
            }

            return (result);
        }

        /// <summary>
        /// Uses the same reversal and right alignment as the EPC block, but the 64-byte block
        /// carries no length prefix, only leading zeros.
        /// </summary>
        private Byte[] GetFormattedTidIdData(EpcTypeEnum epcType)
        {
            Byte[] result;

            Byte[] data = (Byte[])IdData.Clone();
            Array.Reverse(data);

            switch (epcType)
            {
                case EpcTypeEnum.Epc96:
                    result = new Byte[16];
                    data.CopyTo(result, 16 - data.Length);
                    break;

                case EpcTypeEnum.Epc496:
                    result = new Byte[64];
                    data.CopyTo(result, 64 - data.Length);
                    break;

                default:
                    {
                        string message = "throw InvalidOperationException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "GetFormattedTidIdData", "", message });
                        throw new InvalidOperationException();
                    }
            }

            return (result);
        }

        /// <summary>
        /// The copy is not reversed here, so user data keeps its stored order. It is still
        /// right-aligned with leading zeros in a 16- or 64-byte block.
        /// </summary>
        private Byte[] GetFormattedUserIdData(EpcTypeEnum epcType)
        {
            Byte[] result;

            Byte[] data = (Byte[])IdData.Clone();

            switch (epcType)
            {
                case EpcTypeEnum.Epc96:
                    result = new Byte[16];
                    data.CopyTo(result, 16 - data.Length);
                    break;

                case EpcTypeEnum.Epc496:
                    result = new Byte[64];
                    data.CopyTo(result, 64 - data.Length);
                    break;

                default:
                    {
                        string message = "throw InvalidOperationException()";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "GetFormattedUserIdData", "", message });
                        throw new InvalidOperationException();
                    }
            }

            return (result);
        }

        /// <summary>
        /// Writes one header character, then the formatted block: E for conformant EPC, e for
        /// non-conformant EPC, T for TID and U for user data. The output is 17 bytes for Epc96 and
        /// 65 for Epc496. An unknown TagIdType is traced and throws before anything is written.
        /// </summary>
        internal void WriteBytes(Stream stream, EpcTypeEnum epcType)
        {
            string headerText = "";

            switch (TagIdType)
            {
                case TagDataTypeEnum.ConformantEpc:
                    headerText = "E";
                    break;

                case TagDataTypeEnum.NonConformantEpc:
                    headerText = "e";
                    break;

                case TagDataTypeEnum.Tid:
                    headerText = "T";
                    break;

                case TagDataTypeEnum.User:
                    headerText = "U";
                    break;

                default:
                    {
                        string message = "throw InvalidOperationException(TagIdType: ";
                        message += TagIdType.ToString();
                        message += ")";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "WriteBytes", "", message });
                        throw new InvalidOperationException();
                    }
            }

            Byte[] headerBytes;
            headerBytes = Encoding.ASCII.GetBytes(headerText);
            stream.Write(headerBytes, 0, headerText.Length);

            Byte[] data;

            // An epcType other than Epc96 or Epc496 throws from the formatter after the header
            // byte has already been written.
            switch (TagIdType)
            {
                case TagDataTypeEnum.ConformantEpc:
                case TagDataTypeEnum.NonConformantEpc:
                    data = GetFormattedEpcIdData(epcType);
                    break;

                case TagDataTypeEnum.Tid:
                    data = GetFormattedTidIdData(epcType);
                    break;

                case TagDataTypeEnum.User:
                    data = GetFormattedUserIdData(epcType);
                    break;

                default:
                    {
                        string message = "throw 2InvalidOperationException(TagIdType: ";
                        message += TagIdType.ToString();
                        message += ")";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "WriteBytes", "", message });
                        throw new InvalidOperationException();
                    }
            }

            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Both EPC kinds send the header E and TID sends T; User and any other type are traced and
        /// throw before anything is written. Every accepted type uses the same 64-byte block,
        /// whatever the epcType, so the output is always 65 bytes.
        /// </summary>
        internal void WriteBytes_BIS_V(Stream stream, EpcTypeEnum epcType)
        {
            string headerText = "";

            switch (TagIdType)
            {
                case TagDataTypeEnum.ConformantEpc:
                    headerText = "E";
                    break;

                case TagDataTypeEnum.NonConformantEpc:
                    headerText = "E";
                    break;

                case TagDataTypeEnum.Tid:
                    headerText = "T";
                    break;

                default:
                    {
                        string message = "throw InvalidOperationException(TagIdType: ";
                        message += TagIdType.ToString();
                        message += ")";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "WriteBytes", "", message });
                        throw new InvalidOperationException();
                    }
            }

            Byte[] headerBytes;
            headerBytes = Encoding.ASCII.GetBytes(headerText);
            stream.Write(headerBytes, 0, headerText.Length);

            Byte[] data;

            switch (TagIdType)
            {
                case TagDataTypeEnum.ConformantEpc:
                case TagDataTypeEnum.NonConformantEpc:
                    data = GetFormattedEpcTID_IdData_BIS_V();
                    break;

                case TagDataTypeEnum.Tid:
                    data = GetFormattedEpcTID_IdData_BIS_V();
                    break;

                default:
                    {
                        string message = "throw 2InvalidOperationException(TagIdType: ";
                        message += TagIdType.ToString();
                        message += ")";
                        Tracer.TraceMessDateTime(TraceEventType.Warning, new String[] { "TagId", "WriteBytes", "", message });
                        throw new InvalidOperationException();
                    }
            }

            stream.Write(data, 0, data.Length);
        }

        /// <summary>
        /// Builds the 64-byte block from a reversed copy of the ID: the length as two ASCII digits
        /// in bytes 0 and 1, the ID right-aligned at the end and zeros between. E.g. a 12-byte ID
        /// gives '1' and '2', then 50 zero bytes, then the 12 reversed bytes.
        /// </summary>
        private Byte[] GetFormattedEpcTID_IdData_BIS_V()
        {
            Byte[] result;

            Byte[] data = (Byte[])IdData.Clone();
            Array.Reverse(data);
            Byte[] temp = null;

            result = new Byte[64];
            temp = Encoding.ASCII.GetBytes(data.Length.ToString("D2"));
            // A one-character length text gets a leading '0', so the prefix always fills two
            // bytes.
            if (temp.Length == 1)
            {
                result[0] = (byte)'0';
                result[1] = temp[0];
            }
            else if (temp.Length == 2)
            {
                result[0] = temp[0];
                result[1] = temp[1];
            }
            data.CopyTo(result, 64 - data.Length);

            return (result);
        }
    }
}
