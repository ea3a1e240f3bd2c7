/*
 * Holds an EPC filter, a TID filter and an RSSI window, each kept both as raw bytes and as decoded
 * values. An EPC or TID raw buffer starts with a 4-byte header, a 16-bit bit address and then a
 * 16-bit bit length in the machine's byte order via BitConverter, followed by the data bytes. Raw
 * buffers and RSSI bytes are set privately through the four-argument constructor or the Set_
 * methods, which decode them into the fields. The public decoded setters write their values back
 * into the raw buffers, so either side stays in step with the other.
 */
using System;


namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class T_Filter
    {
        /// <summary>
        /// ID_LEN is the largest number of data bytes kept, BUFF_HDR_LEN is the header size, and
        /// BUFF_FULL_LEN is their sum, 4 + 62 = 66.
        /// </summary>
        const int ID_LEN = 62;
        const int BUFF_HDR_LEN = 4;
        const int BUFF_FULL_LEN = 66;

        private byte[] _rAW_EPC_ba = new byte[BUFF_FULL_LEN];            // this is the configuration in bytes...we need it for reference later...
        private byte[] _rAW_TID_ba = new byte[BUFF_FULL_LEN];
        /// <summary>
        /// RSSI bounds are held here as raw bytes and in _rSSI_Min/_rSSI_Max as signed ints.
        /// </summary>
        private byte _rAW_RSSI_Min_b;
        private byte _rAW_RSSI_Max_b;
        private int _ePC_BitAddress;
        private int _ePC_BitLen;
        /// <summary>
        /// The default state matches a zeroed 66-byte raw buffer: address 0, bit length 0 and 62
        /// zero data bytes.
        /// </summary>
        private byte[] _ePC_Data = new byte[ID_LEN];
        private int _tID_BitAddress;
        private int _tID_BitLen;
        private byte[] _tID_Data = new byte[ID_LEN];
        private int _rSSI_Min;
        private int _rSSI_Max;

        public byte[] RAW_EPC_ba
        {
            // Returns the internal buffer itself, so writing into it changes the raw bytes without
            // updating the decoded fields.
            get { return (_rAW_EPC_ba); }
            private set
            {
                // Equals here compares array references, so only assigning the very same array is
                // skipped; an equal copy is decoded again.
                if (Equals(_rAW_EPC_ba, value))
                {
                    return;
                }

                var tmp_rAW_EPC_ba = value;

                // Null, empty or shorter-than-header input throws; exactly 4 bytes is accepted and
                // leaves the data null.
                if ((tmp_rAW_EPC_ba == null) || (tmp_rAW_EPC_ba.Length == 0))
                {
                    throw new Exception("zero length EPC filter bytes!");
                }
                else if (tmp_rAW_EPC_ba.Length < 4)
                {
                    throw new Exception("EPC filter bytes length too short! Length: " + tmp_rAW_EPC_ba.Length.ToString());
                }

                var baLen = tmp_rAW_EPC_ba.Length;
                var ePC_DataLen = baLen - BUFF_HDR_LEN;

                // The input is copied into a new array of the same length, so later changes to the
                // caller's array do not reach this filter.
                _rAW_EPC_ba = new byte[baLen];

                if (baLen > BUFF_HDR_LEN)
                {
                    _ePC_Data = new byte[ePC_DataLen];
                }
                else
                {
                    _ePC_Data = null;
                    ePC_DataLen = 0;
                }

                // copy input array to filter array... the arrays can have different length, but only the data part is kept for both
                for (int idx = 0; (idx < _rAW_EPC_ba.Length) && (idx < tmp_rAW_EPC_ba.Length); idx++)
                {
                    _rAW_EPC_ba[idx] = tmp_rAW_EPC_ba[idx]; // copy epc filter into internal buffer
                }

                var adr_tba = new byte[2];
                var len_tba = new byte[2];

                adr_tba[0] = _rAW_EPC_ba[0];
                adr_tba[1] = _rAW_EPC_ba[1];

                len_tba[0] = _rAW_EPC_ba[2];
                len_tba[1] = _rAW_EPC_ba[3];

                // ToInt16 is signed: with header bytes 20 00 60 00 on a little-endian machine the
                // address is 32 and the bit length 96, while a length word of 0x8000 or above
                // reads as negative.
                _ePC_BitAddress = BitConverter.ToInt16(adr_tba, 0);
                _ePC_BitLen = BitConverter.ToInt16(len_tba, 0);

                // Bit length is clamped to 0..(62 * 8) bits even though the data part may be longer.
                if (_ePC_BitLen < 0)
                    _ePC_BitLen = 0;
                if (_ePC_BitLen > ID_LEN * 8)
                    _ePC_BitLen = ID_LEN * 8;

                // The data array was sized to exactly baLen - 4, so this copy fills it completely.
                if (ePC_DataLen > 0)
                {
                    Array.Copy(_rAW_EPC_ba, BUFF_HDR_LEN, _ePC_Data, 0, ePC_DataLen);
                }
            }
        }

        public byte[] RAW_TID_ba
        {
            get { return (_rAW_TID_ba); }
            private set
            {
                // Uses the same reference check, validation and header decoding as RAW_EPC_ba,
                // applied to the TID buffer and fields.
                if (Equals(_rAW_TID_ba, value))
                {
                    return;
                }

                var tmp_rAW_TID_ba = value;

                if ((tmp_rAW_TID_ba == null) || (tmp_rAW_TID_ba.Length == 0))
                {
                    throw new Exception("zero length TID filter bytes!");
                }
                else if (tmp_rAW_TID_ba.Length < BUFF_HDR_LEN)
                {
                    throw new Exception("TID filter bytes length too short! Length: " + tmp_rAW_TID_ba.Length.ToString());
                }

                var baLen = tmp_rAW_TID_ba.Length;
                var tID_DataLen = baLen - BUFF_HDR_LEN;

                _rAW_TID_ba = new byte[baLen];

                if (baLen > BUFF_HDR_LEN)
                {
                    _tID_Data = new byte[tID_DataLen];
                }
                else
                {
                    _tID_Data = null;
                    tID_DataLen = 0;
                }

                for (int idx = 0; (idx < _rAW_TID_ba.Length) && (idx < tmp_rAW_TID_ba.Length); idx++)
                {
                    _rAW_TID_ba[idx] = tmp_rAW_TID_ba[idx];
                }

                var adr_tba = new byte[2];
                var len_tba = new byte[2];

                adr_tba[0] = _rAW_TID_ba[0];
                adr_tba[1] = _rAW_TID_ba[1];

                len_tba[0] = _rAW_TID_ba[2];
                len_tba[1] = _rAW_TID_ba[3];

                _tID_BitAddress = BitConverter.ToInt16(adr_tba, 0);
                _tID_BitLen = BitConverter.ToInt16(len_tba, 0);

                // Clamped to 0..(62 * 8) bits as for EPC.
                if (_tID_BitLen < 0)
                    _tID_BitLen = 0;
                if (_tID_BitLen > ID_LEN * 8)
                    _tID_BitLen = ID_LEN * 8;

                if (tID_DataLen > 0)
                {
                    Array.Copy(_rAW_TID_ba, BUFF_HDR_LEN, _tID_Data, 0, tID_DataLen);
                }
            }
        }

        public byte RAW_RSSI_Min_b
        {
            get
            {
                return _rAW_RSSI_Min_b;
            }
            private set
            {
                // Only a change of the raw byte updates RSSI_Min; e.g. after RSSI_Min = 200 the
                // raw byte is 0xC8, so Set_RSSIMin(0xC8) returns early and RSSI_Min stays 200
                // rather than -56.
                if (_rAW_RSSI_Min_b == value)
                {
                    return;
                }
                _rAW_RSSI_Min_b = value;

                // The raw byte is read as signed: 0xC8 gives -56, and 0x7F gives 127.
                _rSSI_Min = (sbyte)_rAW_RSSI_Min_b;
            }
        }

        public byte RAW_RSSI_Max_b
        {
            get
            {
                return _rAW_RSSI_Max_b;
            }
            private set
            {
                if (_rAW_RSSI_Max_b == value)
                {
                    return;
                }
                _rAW_RSSI_Max_b = value;

                _rSSI_Max = (sbyte)_rAW_RSSI_Max_b;
            }
        }

        public int EPC_BitAddress
        {
            get
            {
                return (_ePC_BitAddress);
            }
            set
            {
                if (_ePC_BitAddress == value)
                {
                    return;
                }
                _ePC_BitAddress = value;
                // Only the low two bytes of the int go into the header, so on a little-endian
                // machine 70000 (0x11170) is stored as 0x1170 = 4464 in the raw buffer, while this
                // property keeps 70000.
                var adr_ba = BitConverter.GetBytes(_ePC_BitAddress);
                _rAW_EPC_ba[0] = adr_ba[0];
                if (adr_ba.Length > 1)
                {
                    _rAW_EPC_ba[1] = adr_ba[1];
                }
            }
        }

        public int EPC_BitLen
        {
            get
            {
                return (_ePC_BitLen);
            }
            set
            {
                if (_ePC_BitLen == value)
                {
                    return;
                }
                _ePC_BitLen = value;
                // Writes the unclamped value; the clamp to 62 * 8 bits applies only when the raw buffer is
                // parsed.
                var len_ba = BitConverter.GetBytes(_ePC_BitLen);
                _rAW_EPC_ba[2] = len_ba[0];
                if (len_ba.Length > 1)
                {
                    _rAW_EPC_ba[3] = len_ba[1];
                }
            }
        }

        public byte[] EPC_Data
        {
            get
            {
                // Returns the internal array itself; writing into it changes the decoded data but
                // not the raw buffer.
                return (_ePC_Data);
            }
            set
            {
                if (Equals(_ePC_Data, value))
                {
                    return;
                }

                var tmp_ePC_Data = value;
                var tmp_ePC_Len = 0;
                // The 4 header bytes are saved first because a non-empty value replaces the raw
                // buffer with a new one of 4 + value length bytes.
                var ed_ba = new byte[BUFF_HDR_LEN];

                for (int idx = 0; (idx < _rAW_EPC_ba.Length) && (idx < BUFF_HDR_LEN); idx++)
                {
                    ed_ba[idx] = _rAW_EPC_ba[idx];
                }

                // Null or empty input only nulls the decoded data; the raw buffer keeps its
                // previous length and data bytes.
                if ((tmp_ePC_Data == null) || (tmp_ePC_Data.Length == 0))
                {
                    _ePC_Data = null;
                }
                else
                {
                    tmp_ePC_Len = tmp_ePC_Data.Length;
                    _ePC_Data = new byte[tmp_ePC_Len];
                    _rAW_EPC_ba = new byte[BUFF_HDR_LEN + tmp_ePC_Len];
                }

                // copy header data back into EPC filter:
                for (int idx = 0; (idx < _rAW_EPC_ba.Length) && (idx < BUFF_HDR_LEN); idx++)
                {
                    // The address and length fields are not touched here, so the restored header
                    // still matches them; the bit length is not adjusted to the new data size.
                    _rAW_EPC_ba[idx] = ed_ba[idx];
                }

                // copy input array to filter array... the arrays can have different length, but only the data part is kept for both
                for (int idx = 0; (idx < ID_LEN) && (idx < tmp_ePC_Len); idx++)
                {
                    // With a 70-byte value both arrays are sized for 70 data bytes, but the loop
                    // stops at 62, so the last 8 stay zero.
                    _ePC_Data[idx] = tmp_ePC_Data[idx];
                    _rAW_EPC_ba[idx + BUFF_HDR_LEN] = tmp_ePC_Data[idx];
                }
            }
        }

        public int TID_BitAddress
        {
            get
            {
                return (_tID_BitAddress);
            }
            set
            {
                if (_tID_BitAddress == value)
                {
                    return;
                }
                _tID_BitAddress = value;
                // Writes the low two bytes into the TID header, as EPC_BitAddress does for EPC.
                var adr_ba = BitConverter.GetBytes(_tID_BitAddress);
                _rAW_TID_ba[0] = adr_ba[0];
                if (adr_ba.Length > 1)
                {
                    _rAW_TID_ba[1] = adr_ba[1];
                }
            }
        }

        public int TID_BitLen
        {
            get
            {
                return (_tID_BitLen);
            }
            set
            {
                if (_tID_BitLen == value)
                {
                    return;
                }
                _tID_BitLen = value;
                // Written unclamped into the TID header, as EPC_BitLen does.
                var len_ba = BitConverter.GetBytes(_tID_BitLen);
                _rAW_TID_ba[2] = len_ba[0];
                if (len_ba.Length > 1)
                {
                    _rAW_TID_ba[3] = len_ba[1];
                }
            }
        }

        public byte[] TID_Data
        {
            get
            {
                return (_tID_Data);
            }
            set
            {
                // Uses the same header-preserving replacement as EPC_Data, including the 62-byte
                // copy limit and the untouched raw buffer on null or empty input.
                if (Equals(_tID_Data, value))
                {
                    return;
                }

                var tmp_tID_Data = value;
                var tmp_tID_Len = 0;
                var td_ba = new byte[BUFF_HDR_LEN];

                for (int idx = 0; (idx < _rAW_TID_ba.Length) && (idx < BUFF_HDR_LEN); idx++)
                {
                    td_ba[idx] = _rAW_TID_ba[idx];
                }

                if ((tmp_tID_Data == null) || (tmp_tID_Data.Length == 0))
                {
                    _tID_Data = null;
                }
                else
                {
                    tmp_tID_Len = tmp_tID_Data.Length;
                    _tID_Data = new byte[tmp_tID_Len];
                    _rAW_TID_ba = new byte[BUFF_HDR_LEN + tmp_tID_Len];
                }

                // copy header data back into TID filter:
                for (int idx = 0; (idx < _rAW_TID_ba.Length) && (idx < BUFF_HDR_LEN); idx++)
                {
                    _rAW_TID_ba[idx] = td_ba[idx];
                }

                // copy input array to filter array... the arrays can have different length, but only the data part is kept for both
                for (int idx = 0; (idx < ID_LEN) && (idx < tmp_tID_Len); idx++)
                {
                    _tID_Data[idx] = tmp_tID_Data[idx];
                    _rAW_TID_ba[idx + BUFF_HDR_LEN] = tmp_tID_Data[idx];
                }
            }
        }

        public int RSSI_Min
        {
            get
            {
                return _rSSI_Min;
            }
            set
            {
                if (_rSSI_Min == value)
                {
                    return;
                }
                _rSSI_Min = value;
                // Only the low byte is kept: -56 and 200 both store 0xC8, and decoding 0xC8 later
                // through RAW_RSSI_Min_b yields -56.
                var rSSI_Min_ba = BitConverter.GetBytes(_rSSI_Min);
                _rAW_RSSI_Min_b = rSSI_Min_ba[0];
            }
        }

        public int RSSI_Max
        {
            get
            {
                return _rSSI_Max;
            }
            set
            {
                if (_rSSI_Max == value)
                {
                    return;
                }
                _rSSI_Max = value;
                // Keeps the low byte only, as for RSSI_Min.
                var rSSI_Max_ba = BitConverter.GetBytes(_rSSI_Max);
                _rAW_RSSI_Max_b = rSSI_Max_ba[0];
            }
        }

        /// <summary>
        /// Leaves all defaults: 66-byte zero raw buffers, 62-byte zero data and RSSI 0.
        /// </summary>
        public T_Filter()
        {
        }

        /// <summary>
        /// Raw setters run for EPC, then TID, then RSSI; a null or too-short EPC or TID buffer
        /// throws before the later values are set.
        /// </summary>
        public T_Filter(byte[] epc_ba, byte[] tid_ba, byte rssi_min_b, byte rssi_max_b)
        {
            RAW_EPC_ba = epc_ba;
            RAW_TID_ba = tid_ba;
            RAW_RSSI_Min_b = rssi_min_b;
            RAW_RSSI_Max_b = rssi_max_b;
        }

        public T_Filter(T_Filter tmp_obj)
        {
        }

        /// <summary>
        /// Public route to the private raw setter; the same validation and decoding apply.
        /// </summary>
        public void Set_EPC(byte[] epc_ba)
        {
            RAW_EPC_ba = epc_ba;
        }

        public void Set_TID(byte[] tid_ba)
        {
            RAW_TID_ba = tid_ba;
        }

        public void Set_RSSIMin(byte rssi_min_b)
        {
            RAW_RSSI_Min_b = rssi_min_b;
        }

        public void Set_RSSIMax(byte rssi_max_b)
        {
            RAW_RSSI_Max_b = rssi_max_b;
        }

        /// <summary>
        /// Reports the decoded fields, not the raw buffers.
        /// </summary>
        public override string ToString()
        {
            var str = "";

            // print static Filters:
            str += ("Default static filters: ");
            str = str + ("| EPC bit address: " + EPC_BitAddress.ToString() + ", bit length: " + EPC_BitLen.ToString());
            str = str + (", EPC:" + Tracer.ByteArrayToStringLineBreak(true, EPC_Data));
            str = str + ("| TID bit address: " + TID_BitAddress.ToString() + ", bit length: " + TID_BitLen.ToString());
            str = str + (", TID:" + Tracer.ByteArrayToStringLineBreak(true, TID_Data));
            str = str + ("| RRSI Min: " + RSSI_Min.ToString() + ", RSSI Max: " + RSSI_Max.ToString());

            return (str);
        }
    }
}
