/*
 * Keeps a time-zone setting both as a parameter buffer and as decoded values. Byte 0 holds the
 * signed UTC offset, byte 1 the signed DST value, and bytes from offset 2 an ASCII name ended by a
 * zero byte. Assigning ParamBytes_ba decodes the buffer through the OffsetUTC, DST and
 * TimeZoneName setters, and each of those setters writes its value back into the buffer, so the
 * two forms stay aligned.
 */
using System;
using System.Text;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    public class T_TimeZone
    {
        /// <summary>
        /// Starts as 18 zero bytes; the name setter writes at most 16 bytes from offset 2, which
        /// reaches the end.
        /// </summary>
        private byte[] _paramBytes_ba = new byte[6 + 12];
        private int _offsetUTC;
        private int _dst;
        /// <summary>
        /// This default name is not written into the buffer, so a new instance reports "CET" while
        /// its name bytes are all zero.
        /// </summary>
        private string _timeZoneName = ("CET");

        public byte[] ParamBytes_ba
        {
            get
            {
                return (_paramBytes_ba);
            }
            set
            {
                if (Equals(_paramBytes_ba, value))
                {
                    return;
                }

                var tmp_paramBytes_ba = value;

                // The caller's array is stored itself, not copied, so the setters below and later
                // property writes change that array.
                _paramBytes_ba = tmp_paramBytes_ba;

                // A null or 1-byte buffer is stored, but nothing is decoded.
                if ((_paramBytes_ba != null) && (_paramBytes_ba.Length > 1))
                {
                    OffsetUTC = (sbyte)_paramBytes_ba[0];
                    DST = (sbyte)_paramBytes_ba[1];
                    var tmp_BufLen = _paramBytes_ba.Length;
                    var tmp_TzLen = 0;
                    // Counts name bytes up to the first zero; "CET" followed by zeros gives 3, and
                    // with no zero at all the count is capped at 18.
                    for (int idx = 2; idx < tmp_BufLen; idx++)
                    {
                        if (_paramBytes_ba[idx] == 0)
                        {
                            break;
                        }
                        else
                        {
                            tmp_TzLen++;
                        }
                    }
                    if (tmp_BufLen > 2)
                    {
                        if (tmp_TzLen > 18)
                        {
                            tmp_TzLen = 18;
                        }
                        var tmp_tz_str = new byte[tmp_TzLen];
                        Array.Copy(_paramBytes_ba, 2, tmp_tz_str, 0, tmp_TzLen);
                        // Setting TimeZoneName rewrites the name bytes and clears the rest up to
                        // offset 18.
                        TimeZoneName = System.Text.Encoding.ASCII.GetString(tmp_tz_str);
                    }
                }
            }
        }

        public int OffsetUTC
        {
            get { return _offsetUTC; }
            set
            {
                _offsetUTC = value;
                var offset_tb = BitConverter.GetBytes(_offsetUTC);
                // Only the low byte is stored: -1 becomes 0xFF, which the buffer setter reads back
                // as -1 through its sbyte cast.
                _paramBytes_ba[0] = offset_tb[0];
            }
        }

        public int DST
        {
            get { return _dst; }
            set
            {
                _dst = value;
                var dst_tb = BitConverter.GetBytes(_dst);
                _paramBytes_ba[1] = dst_tb[0];
            }
        }

        public string TimeZoneName
        {
            get { return _timeZoneName; }
            set
            {
                _timeZoneName = value;
                // A null name is stored but leaves the buffer unchanged.
                if (_timeZoneName == null)
                {
                    return;
                }

                // At most 16 name bytes are written at offset 2. Bytes after the name up to offset
                // 18 are cleared.
                var tzSize = _timeZoneName.Length;
                if (tzSize > 16)
                    tzSize = 16;
                Array.Copy(Encoding.ASCII.GetBytes(_timeZoneName), 0, _paramBytes_ba, 2, tzSize);
                // Example: "CET" in an 18-byte buffer writes bytes 2 to 4 and clears the 13 bytes
                // from 5 to 17.
                Array.Clear(_paramBytes_ba, 2 + tzSize, Math.Max(0, Math.Min(_paramBytes_ba.Length, 18) - 2 - tzSize));
            }
        }

        public T_TimeZone()
        {
            for (uint idx = 0; idx < _paramBytes_ba.Length; idx++)
            {
                _paramBytes_ba[idx] = 0;
            }
        }

        /// <summary>
        /// Encodes the source's values into a new buffer and copies its offset, DST and name
        /// into the fields here.
        /// </summary>
        public T_TimeZone(T_TimeZone tmp_obj)
        {
            for (uint idx = 0; idx < _paramBytes_ba.Length; idx++)
            {
                _paramBytes_ba[idx] = 0;
            }

            _offsetUTC = tmp_obj.OffsetUTC;
            _dst = tmp_obj.DST;
            _timeZoneName = tmp_obj.TimeZoneName;

            // Bytes come from the source's property values, not its buffer, so this copy always
            // has an 18-byte buffer.
            var tb = BitConverter.GetBytes(tmp_obj.OffsetUTC);
            _paramBytes_ba[0] = tb[0];

            tb = BitConverter.GetBytes(tmp_obj.DST);
            _paramBytes_ba[1] = tb[0];

            var tz_Len = tmp_obj.TimeZoneName.Length;
            if (tz_Len > 16)
                tz_Len = 16;
            tb = Encoding.ASCII.GetBytes(tmp_obj.TimeZoneName);

            Array.Copy(tb, 0, _paramBytes_ba, 2, tz_Len);
        }

        public override string ToString()
        {
            return ("" +
                      "TimeZone parameters: " + Tracer.ByteArrayToStringLineBreak(true, ParamBytes_ba) +
                      "| Offset to UTC: " + OffsetUTC.ToString() + "[h]" +
                      ", Daylight Saving (DST): " + DST.ToString() + "[h]" +
                      ", Name: " + TimeZoneName
                   );
        }
    }
}
