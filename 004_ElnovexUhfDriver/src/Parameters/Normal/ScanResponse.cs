/*
 * Decodes a scan reply into a collection of tags and a travel direction. The constructor stores
 * the content flags of the matching request and captures the controller's protocol variant and
 * head. ReadBytes then parses the header, which sets the validity flags, the EPC type and the
 * per-tag record length, and calls ReadTagData once per tag to read the records that follow.
 * ReadTagData relies on that header state, so it is only meaningful once the header part of
 * ReadBytes has run. Tags stays null until ReadBytes creates it.
 */
using System;
using System.Text;
using System.Collections.ObjectModel;
using System.IO;
using Elnovex.Uhf.Driver.Communication;
using System.Globalization;
using System.Diagnostics;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ScanResponse
    {
        private bool IsAsync;
        private bool ShouldContainConformantEpc;
        /// <summary>
        /// The Should* fields record what the request asked for, while the Is*Valid fields come
        /// from the reply header. ReadTagData uses the first set to decide which fields to read and
        /// passes the second set on to each TagData.
        /// </summary>
        private bool IsConformantEpcValid;
        private bool ShouldContainNonConformantEpc;
        private bool IsNonConformantEpcValid;
        private bool ShouldContainTid;
        private bool IsTidValid;
        private bool ShouldContainUserData;
        private bool IsUserDataValid;

        private EpcTypeEnum EPCType;

        private int UserDataLength;

        private int Resp_BIS_V_HeadNumber;

        public ScanResponse(bool isAsync, bool shouldContainConformantEpc, bool shouldContainNonConformantEpc, bool shouldContainTid, bool shouldContainUserData, EpcTypeEnum epcType, int userDataLength)
        {
            this.IsAsync = isAsync;
            this.ShouldContainConformantEpc = shouldContainConformantEpc;
            this.ShouldContainNonConformantEpc = shouldContainNonConformantEpc;
            this.ShouldContainTid = shouldContainTid;
            this.ShouldContainUserData = shouldContainUserData;
            this.EPCType = epcType;
            this.UserDataLength = userDataLength;

            this.Is007_Protocol = Controller.Is007_Protocol;
            this.BIS_V_HeadIndex = Controller.Current_UHF_Head;
        }

        public bool Is007_Protocol { get; set; }

        public int BIS_V_HeadIndex { get; set; }
        /// <summary>
        /// The byte length of each tag's TID or user-data field, as read by ReadTagData.
        /// </summary>
        public int RecordLength { get; set; }

        public Collection<TagData> Tags { get; private set; }

        public DirectionEnum Direction { get; private set; }

        public void ReadBytes(Stream stream, EpcTypeEnum epcType, int userDataLength)
        {
            string str; //To store the temporary string value in the event to convert from byte[] to string

            int normaltagCount = 0;
            this.EPCType = epcType;

            // Every reply opens with one byte and then four more, all discarded, followed by an
            // antenna field of one byte (007) or two bytes, which is also discarded.
            stream.ReadByte(); byte[] buf = Utility.ReadBytesFromStream(stream, 4);
            if (Is007_Protocol)
            {
                buf = new byte[1];  //Ant number
                stream.Read(buf, 0, buf.Length);
            }
            else
            {
                buf = new byte[2];  //Ant number
                stream.Read(buf, 0, buf.Length);
            }

            

            buf = new byte[1];
            if (Is007_Protocol)
            {
                stream.Read(buf, 0, buf.Length);
                str = Encoding.ASCII.GetString(buf);
                // The 007 reply echoes the head as one ASCII digit; a non-digit makes
                // Convert.ToInt32 throw a FormatException.
                this.Resp_BIS_V_HeadNumber = Convert.ToInt32(str);
            }


            buf = new byte[1];
            if (Is007_Protocol)
            {
                //Type
                stream.Read(buf, 0, buf.Length);
                switch (Encoding.ASCII.GetString(buf))
                {
                    case "E":
                        this.IsConformantEpcValid = true;
                        this.IsNonConformantEpcValid = false;
                        break;
                    case "e":
                        this.IsConformantEpcValid = false;
                        this.IsNonConformantEpcValid = true;
                        break;
                    // A "T" reply marks TID as valid and leaves both EPC flags as they were.
                    case "T":
                        this.IsTidValid = true;
                        break;
                    default:
                        this.IsConformantEpcValid = false;
                        this.IsNonConformantEpcValid = false;
                        break;
                }

                //Tag count
                buf = new byte[3];
                stream.Read(buf, 0, buf.Length);
                str = Encoding.ASCII.GetString(buf);
                // The tag count is three ASCII digits, so "005" gives 5 tags.
                normaltagCount = Convert.ToInt32(str);

                //ID format
                buf = new byte[2];
                stream.Read(buf, 0, buf.Length);


                // The ID format overrides the epcType argument. "12" selects the 96-bit EPC and
                // "64" the 496-bit form; any other text falls back to 96-bit without setting
                // RecordLength.
                switch (Encoding.ASCII.GetString(buf))
                {
                    case "12":
                        this.EPCType = EpcTypeEnum.Epc96;
                        this.RecordLength = 12;
                        break;
                    case "64":
                        this.RecordLength = 64;
                        this.EPCType = EpcTypeEnum.Epc496;
                        break;
                    default:
                        this.EPCType = EpcTypeEnum.Epc96;
                        break;
                }
                this.Direction = DirectionEnum.Undefined;


                // A count of zero is reported as the no-tag protocol error before any record is
                // read.
                if (normaltagCount == 0)
                {
                    throw new ElnovexProtocolException(true, (byte)ElnovexErrorType_BISV.ElnovexErrorNoTag);
                }


                //Calc how much data to read
                int readLength = (int)(stream.Length - stream.Position);

                // If no bytes remain after the header, Tags is never created and stays null.
                if (readLength > 0)
                {

                    // The remaining bytes are split evenly over the tags, and 2 bytes are removed
                    // for the antenna and RSSI bytes at the start of each record. For example, 70
                    // bytes over 5 tags give 14 per tag and a RecordLength of 12. Integer division
                    // drops any remainder, and this value replaces the one set from the ID format.
                    readLength = readLength / normaltagCount;

                    this.RecordLength = readLength - 2;
                    this.UserDataLength = this.RecordLength;

                    this.Tags = new Collection<TagData>();
                    for (int i = 0; i < normaltagCount; i++)
                    {
                        TagData tag = this.ReadTagData(stream);
                        this.Tags.Add(tag);
                    }
                }
            }
            else
            {
                //BIS X
                //Type
                stream.Read(buf, 0, buf.Length);
                switch (Encoding.ASCII.GetString(buf))
                {
                    case "E":
                        this.IsConformantEpcValid = true;
                        this.IsNonConformantEpcValid = false;
                        break;
                    case "e":
                        this.IsConformantEpcValid = false;
                        this.IsNonConformantEpcValid = true;
                        break;
                    default:
                        this.IsConformantEpcValid = false;
                        this.IsNonConformantEpcValid = false;
                        break;
                }

                //Is Tid Valid?
                buf = new byte[1];
                stream.Read(buf, 0, buf.Length);
                str = Encoding.ASCII.GetString(buf);
                // The TID and user-data letters are separate fields here, each counted as valid
                // only when it is exactly "T" or "U".
                this.IsTidValid = str == "T";

                //Is User Data Valid?
                buf = new byte[1];
                stream.Read(buf, 0, buf.Length);
                str = Encoding.ASCII.GetString(buf);
                this.IsUserDataValid = str == "U";


                //With vs without Epc
                if (this.IsTidValid)
                {
                    // TID takes priority over user data when both are flagged, and the length then
                    // comes from configuration; with neither flagged the length is 0.
                    this.RecordLength = Configuration.Instance.TidLength;
                }
                else if (this.IsUserDataValid)
                {
                    this.RecordLength = Configuration.Instance.UserDataLength;
                }
                else
                {
                    this.RecordLength = 0;
                }


                //Tag count
                buf = new byte[3];
                stream.Read(buf, 0, buf.Length);
                // A count of "012" gives 12 tags. Unlike the 007 path, a count of zero here
                // produces an empty Tags collection rather than an exception.
                normaltagCount = int.Parse(Encoding.ASCII.GetString(buf), CultureInfo.InvariantCulture);

                //Direction
                buf = new byte[1];
                buf = Utility.ReadBytesFromStream(stream, 1);
                // ASCII '0' (0x30) means Going and '1' (0x31) means Coming. Any other byte leaves
                // the direction Undefined, which is also the value the 007 path always sets.
                switch (buf[0])
                {
                    case 0x30:
                        this.Direction = DirectionEnum.Going;
                        break;
                    case 0x31:
                        this.Direction = DirectionEnum.Coming;
                        break;
                    default:
                        this.Direction = DirectionEnum.Undefined;
                        break;
                }

                //reserved
                buf = new byte[2];
                // The two reserved bytes are skipped so that the first tag record starts at the
                // correct offset.
                stream.Read(buf, 0, buf.Length);


                this.Tags = new Collection<TagData>();
                for (int i = 0; i < normaltagCount; i++)
                {
                    TagData tag = this.ReadTagData(stream);
                    this.Tags.Add(tag);
                }
            }

            
        }

        /// <summary>
        /// Reads one tag record from the current stream position: antenna, RSSI, an optional EPC,
        /// and then either TID or user data, each sized from the header state. Fields are read in
        /// sequence without markers, so the stream must already be at the start of a record.
        /// </summary>
        private TagData ReadTagData(Stream stream)
        {
            int antennaPort;
            byte[] epc = null;
            byte[] tid = null;
            byte[] userData = null;
            int rssi;
            byte[] buf = new byte[1];

            //Antenna port
            stream.Read(buf, 0, buf.Length);
            // The antenna port is a raw byte in one variant and a single ASCII hex digit in the other, e.g.
            // "A" gives 10.
            if (Controller.Is007_Protocol)
            {
                antennaPort = buf[0];
            }
            else
            {
                antennaPort = int.Parse(Encoding.ASCII.GetString(buf), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture);
            }

            //RSSI
            buf = new byte[1];
            
            stream.Read(buf, 0, buf.Length);
            // The RSSI byte is read as signed, so 0xFF gives -1.
            rssi = (sbyte)buf[0];

            // EPC parsing follows the flags requested in the constructor, except when a
            // short-header reply is flagged as TID only.
            if ((this.ShouldContainConformantEpc || this.ShouldContainNonConformantEpc) && !(this.Is007_Protocol && this.IsTidValid))
            {
                // A 96-bit EPC is a fixed 12 bytes. Any EPC type other than the two handled here
                // throws InvalidOperationException after a trace warning.
                switch (this.EPCType)
                {
                    case EpcTypeEnum.Epc96:
                        epc = new byte[12];
                        stream.Read(epc, 0, epc.Length);
                        break;
                    case EpcTypeEnum.Epc496:
                        {
                            // The long form is a two-digit ASCII length followed by a 62-byte area
                            // whose last len bytes hold the EPC. With "20", 42 padding bytes are
                            // skipped and 20 are read, 64 bytes in total.
                            byte[] count = Utility.ReadBytesFromStream(stream, 2);
                            int len = int.Parse(Encoding.ASCII.GetString(count), NumberStyles.None, CultureInfo.InvariantCulture);


                            Utility.ReadBytesFromStream(stream, 62 - len);
                            epc = Utility.ReadBytesFromStream(stream, len);
                        }
                        break;
                    default:
                        {
                            string str = "throw InvalidOperationException(wrong EPCType)";
                            Tracer.TraceMessDateTime(TraceEventType.Warning, "ScanResponse", "ReadTagData", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
                            throw new InvalidOperationException();
                        }
                }
                // The EPC is stored in reverse of wire order, so the last byte received becomes
                // index 0.
                Array.Reverse(epc);
            }

            // This branch follows the request flag rather than IsTidValid and reads RecordLength
            // bytes; user data is read only when no TID was requested.
            if (this.ShouldContainTid)
            {
                tid = Utility.ReadBytesFromStream(stream, this.RecordLength);
                Array.Reverse(tid);
                // Truncation runs after the reversal, so it keeps the last bytes received. A
                // 12-byte field with a TidLength of 8 keeps wire bytes 5 to 12, in reverse order.
                if (Configuration.Instance.TidLength < tid.Length)
                {
                    Array.Resize(ref tid, Configuration.Instance.TidLength);
                }
            }
            else if (this.ShouldContainUserData)
            {
                // User data is kept in wire order, unlike the EPC and the TID.
                userData = Utility.ReadBytesFromStream(stream, this.RecordLength);
            }

            // The two EPC validity flags are merged into one, so TagData only sees whether either
            // kind of EPC was valid; RSSI is set afterwards through the initializer.
            return new TagData(antennaPort, this.IsConformantEpcValid | this.IsNonConformantEpcValid, this.IsTidValid, this.IsUserDataValid, epc, tid, userData)
            {
                RSSI = rssi
            };
        }
    }
}
