/*
 * Holds a data block both as bytes and as text of space-separated two-digit hex values, and each
 * setter rebuilds the other form. Only the text form, Data, goes into XML, so reading it back
 * restores the bytes through the Data setter.
 */
using System;
using System.Xml.Serialization;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    [Serializable()]
    [XmlRoot("BISCockpitUserData")]
    public class DataSerialization
    {
        [XmlIgnore()]
        public byte[] DataByteArray
        {
            get
            {
                return this._dataByteArray;
            }
            set
            {
                if (this._dataByteArray == value) return;
                this._dataByteArray = value;
                this._data = "";
                foreach (byte newByte in this._dataByteArray)
                {
                    // Each byte adds a leading space, so {0x0A, 0xFF} gives " 0A FF".
                    this._data += " " + newByte.ToString("X2");
                }
            }
        }

        public string Data
        {
            get
            {
                return this._data;
            }
            set
            {
                if (this._data == value) return;
                this._data = value;
                string[] tmpString = this._data.Split(' ');
                
                if (tmpString.Length == 0) return;
                
                // The array is sized to the token count, then trimmed to the bytes parsed, because
                // empty tokens from leading or doubled spaces are skipped: " 0A FF" gives 3 tokens
                // and 2 bytes.
                Array.Resize<byte>(ref this._dataByteArray, tmpString.Length);
                int i = 0;
                foreach (string newByte in tmpString)
                {
                    if(newByte == null || newByte == "") continue;
                    this._dataByteArray[i] = Convert.ToByte(newByte, 16);
                    i++;
                }
                Array.Resize<byte>(ref this._dataByteArray, i);
            }
        }

        public int Start_Address = 0;
        public int Byte_Length = 0;

        private byte[]  _dataByteArray = new byte[0x00];
        private string _data = "";
    }
}
