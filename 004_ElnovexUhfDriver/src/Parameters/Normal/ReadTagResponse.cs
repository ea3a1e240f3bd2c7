using System;
using System.Text;
using System.Linq;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    /// <summary>
    /// Parses a read-tag reply; the field widths depend on the protocol variant, which is taken
    /// from the controller when the object is created.
    /// </summary>
    internal class ReadTagResponse
    {
        public TagData TagData { get; private set; }

        public bool IsBIS_V { get; set; }

        public ReadTagResponse()
        {
            IsBIS_V = Controller.Is007_Protocol;
        }


        public void ReadBytes(System.IO.Stream stream, int idLength, EpcTypeEnum epcType)
        {
            Byte[] data;
            stream.ReadByte();

            // A reply of two bytes or fewer holds no tag; TagData is then null rather than an
            // empty object.
            if (stream.Length <= 2) //No tag
            {
                TagData = null;
                return;
            }

            // The tag count is 4 digits in BIS_V and 3 otherwise; it is read only to advance the
            // stream.
            if (IsBIS_V)
            {
                data = Utility.ReadBytesFromStream(stream, 4);
                Int32 tagCount = Utility.ConvertToInteger(data);
            }
            else
            {
                data = Utility.ReadBytesFromStream(stream, 3);
                Int32 tagCount = Utility.ConvertToInteger(data); //Number of EPC and Tids
            }

            data = Utility.ReadBytesFromStream(stream, 1); //Don't care, Device ID (004,007 limitation).

            if (IsBIS_V)
            {
                data = Utility.ReadBytesFromStream(stream, 1); //Always E (for 007 Protocol)
            }

            data = Utility.ReadBytesFromStream(stream, 1); //Always E (for EPC96, as type differntiates it)

            if (IsBIS_V)
            {
                data = Utility.ReadBytesFromStream(stream, 64); //Always E, data size will take care of this.
            }
            else
            {
                data = Utility.ReadBytesFromStream(stream, idLength);
            }

            Boolean isEpc = false;
            Boolean isTid = false;
            Boolean isUserData = false;

            // BIS_V sends a single selector character; the other layout sends two, with the
            // user-data flag in the second.
            if (IsBIS_V)
            {
                data = Utility.ReadBytesFromStream(stream, 1);
                isEpc = data[0] == 'E' || data[0] == 'e';
                isTid = data[0] == 'T';
                isUserData = data[0] == 'U';
            }
            else
            {
                data = Utility.ReadBytesFromStream(stream, 2);

                isEpc = data[0] == 'E' || data[0] == 'e';
                isTid = data[0] == 'T';
                isUserData = data[1] == 'U';
            }

            data = Utility.ReadBytesFromStream(stream, 6);
            String userDataStartAddress = Encoding.ASCII.GetString(data);

            data = Utility.ReadBytesFromStream(stream, 6);
            Int32 userDataLength = Int32.Parse(Encoding.ASCII.GetString(data), NumberStyles.None, CultureInfo.InvariantCulture);

            byte[] epc = null;
            byte[] tid = null;
            byte[] userData = null;

            if (!IsBIS_V)
            {
                Utility.ReadBytesFromStream(stream, 2); // This is Antenna name length followed by antenna name(2+40 characters). We just need to consume, not use.
            }

            // Counted after the fixed header, so for TID this is every byte left in the stream,
            // which reaches up to the checksum.
            Int32 bytesLeft = (Int32)(stream.Length - stream.Position); // Until check sum (BCC or CRC-16)

            if (isEpc)
            {
                // Epc96 in the first layout is a fixed 12 bytes; otherwise a two-digit length
                // comes first and the 62-byte field is padded at the front, for example length 12
                // skips 50 filler bytes.
                if ((epcType == EpcTypeEnum.Epc96) && !(IsBIS_V)) // If it is non-confirmant EPC then until crc-16  need to be read, else its always EPC 96.
                {
                    epc = Utility.ReadBytesFromStream(stream, 12);
                }
                else
                {
                    data = Utility.ReadBytesFromStream(stream, 2);
                    Int32 epcLength = Int32.Parse(Encoding.ASCII.GetString(data), NumberStyles.None, CultureInfo.InvariantCulture); //Epc Data Length is read first, non-consumed characters are filler characters.
                    Utility.ReadBytesFromStream(stream, 62 - epcLength);
                    epc = Utility.ReadBytesFromStream(stream, epcLength);
                }
                // EPC and TID come in reverse byte order and are flipped back here; user data is
                // kept as received.
                Array.Reverse(epc);
            }

            if (isTid)
            {
                tid = Utility.ReadBytesFromStream(stream, isUserData ? bytesLeft - userDataLength : bytesLeft);
                Array.Reverse(tid);
            }

            if (isUserData)
            {
                userData = Utility.ReadBytesFromStream(stream, userDataLength);
            }
            TagData = new TagData(0, isEpc, isTid, isUserData, epc, tid, userData);
        }
    }
}
