/*
 * Parses the reply to a parameter read into a parameter number and the raw value bytes. The layout
 * depends on IsBIS_V, which is copied from the controller's protocol flag at construction. The
 * length, the number and the value are each decoded differently in the two variants.
 * GetParameterValue returns the stored array itself, which is null before parsing and after an
 * empty BIS_V reply.
 */
using System;
using System.Text;
using Elnovex.Uhf.Driver.Serialization;
using System.IO;
using System.Globalization;

namespace Elnovex.Uhf.Driver.Parameters.Normal
{
    class ReadParameterResponse : IByteArraySerializable
    {
        private byte[] parameterValue;

        public ReadParameterResponse()
        {
            this.IsBIS_V = Controller.Is007_Protocol;
        }
        public bool IsBIS_V { get; set; }
        public int ParameterNumber { get; set; }

        public byte[] GetParameterValue()
        {
            return this.parameterValue;
        }
        #region IByteArraySerializable Members
        public void ReadBytes(Stream stream)
        {
            byte[] parambyte = null;
            stream.ReadByte(); stream.ReadByte();

            // The BIS_V reply has one extra byte here, which is read and discarded before the
            // length field.
            if (this.IsBIS_V)
            {
                parambyte = Utility.ReadBytesFromStream(stream, 1);
            }

            int parameterLength = 0;
            parambyte = Utility.ReadBytesFromStream(stream, 2);
            if (!this.IsBIS_V)
            {
                // The two length bytes are converted as binary in one variant and read as two
                // ASCII decimal digits in the other, where "05" gives 5.
                parameterLength = Utility.ConvertToInteger(parambyte);
            }
            else
            {
                parameterLength = int.Parse(System.Text.Encoding.ASCII.GetString(parambyte), NumberStyles.None, CultureInfo.InvariantCulture) ;
            }

            parambyte = new byte[4];
            stream.Read(parambyte, 0, 4);
            if (!this.IsBIS_V)
            {
                // The non-BIS_V number is "V" plus three decimal digits, so "V026" gives 26. The
                // BIS_V number is four hex digits, so "001a" also gives 26.
                this.ParameterNumber = int.Parse(System.Text.Encoding.ASCII.GetString(parambyte).Substring(1), CultureInfo.InvariantCulture);
            }
            else
            {
                string ascStr = System.Text.Encoding.ASCII.GetString(parambyte);
                this.ParameterNumber = Convert.ToInt32(ascStr, 16);
            }

            if (!this.IsBIS_V)
            {
                // In this variant the length also counts six framing bytes (1 + 1 + 2 + 2), so a
                // length of 10 leaves a 4-byte value.
                parambyte = new byte[parameterLength - 1 - 1 - 2 - 2];
                stream.Read(parambyte, 0, parameterLength - 1 - 1 - 2 - 2);
                this.parameterValue = parambyte;
            }
            else
            {
                // In BIS_V the length is the size of the value itself, and a length of 0 leaves
                // the value null rather than empty.
                if (parameterLength > 0)
                {
                    parambyte = new byte[parameterLength];
                    stream.Read(parambyte, 0, parameterLength);
                    this.parameterValue = parambyte;
                }
                else
                {
                    this.parameterValue = null;       
                }
            }
            

        }

        public void WriteBytes(Stream stream)
        {
            string str = "throw NotImplementedException()";
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, "ReadParameterResponse", "WriteBytes", System.Reflection.MethodBase.GetCurrentMethod().ToString(), str);
            throw new NotImplementedException();
        }
        #endregion
    }
}
