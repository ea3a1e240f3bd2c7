/*
 * Holds one IPv4 configuration (address, subnet mask and gateway, four octets each, plus a
 * static/DHCP mode) in two forms that are kept in step: typed uint fields and a 25-byte ASCII
 * buffer. The buffer stores the twelve octets as two hex characters each, in the order address,
 * netmask, gateway (bytes 0-23), followed by a mode byte at index 24. Each octet setter updates
 * its field and rewrites its own two-byte slice. Assigning ParamBytes_ba parses every slice back
 * into the fields, so either side can be written and the other follows. XML serialization uses
 * only the octet and DHCP properties; the buffer and the 4-byte views are ignored.
 */
using System;
using System.Text;
using System.Xml.Serialization;
using System.Threading;
using Elnovex.BISCockpit.Helpers;
using System.Windows;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// XmlSerializer creates the object through the parameterless constructor and then calls the
    /// DHCP and octet setters, which rebuild the buffer slice by slice. Because each setter writes
    /// only its own slice, the order of elements in the XML does not matter.
    /// </summary>
    [Serializable]
    [XmlType("Network")]
    public class SharedParamNetParams
    {
        /// <summary>
        /// Returns the live buffer itself, not a copy. The octet and mode setters write straight
        /// into whatever array was last assigned here, including an array the caller still holds.
        /// </summary>
        [XmlIgnore]
        public byte[] ParamBytes_ba
        {
            get
            {
                return _paramBytes_ba;
            }
            set
            {
                // Object.Equals compares arrays by reference. Assigning the same array again skips
                // reparsing even if its contents changed in the meantime, while a different array
                // with equal contents is still parsed.
                if (Object.Equals(_paramBytes_ba, value))
                    return;

                // The array is adopted as it is and needs at least 25 bytes, because parsing reads
                // indices 0 to 24. A null value is stored without parsing, and the fields and mode
                // keep their previous values.
                _paramBytes_ba = value;


                if (_paramBytes_ba != null)
                {
                    string helpString = "";
                    int i = 0;

                    //Convert byte data to u32
                    for (int j = 0; j < 12; j++)
                    {
                        // Field j occupies bytes 2j and 2j+1; for example, j = 5 (the second
                        // netmask octet) reads bytes 10-11.
                        i = j * 2;
                        helpString = ASCIIEncoding.ASCII.GetString(_paramBytes_ba, i, 2);
                        uint result = 0;
                        // The parse reads hex in either case, so 'c0' and 'C0' both give 192. If
                        // the two characters are not valid hex, TryParse fails and result stays 0,
                        // so the field silently becomes 0.
                        UInt32.TryParse(helpString, System.Globalization.NumberStyles.HexNumber,
                            System.Globalization.CultureInfo.InvariantCulture, out result);

                        // Assigns the private fields rather than the properties, so the parsed
                        // values are not written back as text into the buffer being read.
                        switch (j)
                        {
                            case 0:
                                _address1 = result;
                                break;
                            case 1:
                                _address2 = result;
                                break;
                            case 2:
                                _address3 = result;
                                break;
                            case 3:
                                _address4 = result;
                                break;
                            case 4:
                                _netmask1 = result;
                                break;
                            case 5:
                                _netmask2 = result;
                                break;
                            case 6:
                                _netmask3 = result;
                                break;
                            case 7:
                                _netmask4 = result;
                                break;
                            case 8:
                                _gateway1 = result;
                                break;
                            case 9:
                                _gateway2 = result;
                                break;
                            case 10:
                                _gateway3 = result;
                                break;
                            case 11:
                                _gateway4 = result;
                                break;
                            default:
                                break;
                        }
                    }

                    /// class parameters - has DHCP
                    if ((_paramBytes_ba[24] & 0x01) != 0)
                    {
                        // Only bit 0 of the mode byte is tested: ASCII '1' (0x31) means DHCP and
                        // ASCII '0' (0x30) means static. Setting the property rewrites byte 24 as
                        // '0' or '1', so a byte such as 0x03 is normalized to '1'.
                        IsStatic_bool = false;      //DHCP
                    }
                    else
                    {
                        IsStatic_bool = true;       //statička
                    }
                }
            }
        }

        /// <summary>
        /// This array starts as zero bytes, not ASCII '0'. The parameterless constructor fills it
        /// with '0' characters, and the other two constructors overwrite it through the setters.
        /// </summary>
        private byte[] _paramBytes_ba = new byte[25];

        ///============================
        ///modify data
        ///============================
        [XmlIgnore]
        public bool IsStatic_bool
        {
            get
            {
                return _isStatic_bool;
            }

            set
            {
                // Writes the mode byte as ASCII '0' for static or '1' for DHCP, which is the form
                // the ParamBytes_ba parser reads back through bit 0.
                _isStatic_bool = value;

                if (_isStatic_bool)
                    _paramBytes_ba[24] = Convert.ToByte('0');   //static
                else
                    _paramBytes_ba[24] = Convert.ToByte('1');   //DHCP
            }
        }

        private bool _isStatic_bool = false;

        /// <summary>
        /// This is the only XML form of the mode. It reads the same backing field as IsStatic_bool,
        /// inverted, so the two are always opposite, and its setter goes through IsStatic_bool so
        /// that the mode byte is updated too.
        /// </summary>
        [XmlElement("DHCP")]
        public bool IsDHCP_bool
        {
            get
            {
                return !_isStatic_bool;
            }
            set
            {
                IsStatic_bool = !value;
            }
        }



        private uint _address1 = 0;
        [XmlElement("IPv4_Address_Part1")]
        public uint Address1
        {
            get
            {
                return _address1;
            }
            set
            {
                _address1 = value;
                // Formats as lowercase hex with at least two digits, so 192 gives 'c0' and 5 gives
                // '05'. Values from 0 to 255 produce exactly two characters, and only the first
                // two characters are copied, here to offset 0.
                string help = _address1.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 0, 2);
            }
        }

        private uint _address2 = 0;
        [XmlElement("IPv4_Address_Part2")]
        public uint Address2
        {
            get
            {
                return _address2;
            }
            set
            {
                _address2 = value;
                string help = _address2.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                // The second address octet lands in bytes 2-3; for example, 168 writes 'a8'.
                Array.Copy(help_ba, 0, _paramBytes_ba, 2, 2);
            }
        }

        private uint _address3 = 0;
        [XmlElement("IPv4_Address_Part3")]
        public uint Address3
        {
            get
            {
                return _address3;
            }
            set
            {
                _address3 = value;
                // Writes uppercase digits, so 192 gives 'C0'. The buffer parser accepts either
                // case, so a round trip returns the same value.
                string help = _address3.ToString("X2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 4, 2);
            }
        }

        private uint _address4 = 0;
        [XmlElement("IPv4_Address_Part4")]
        public uint Address4
        {
            get
            {
                return _address4;
            }
            set
            {
                _address4 = value;
                string help = _address4.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 6, 2);
            }
        }
        
        /// <summary>
        /// Builds a new 4-byte array from the fields on every call. Convert.ToByte throws
        /// OverflowException if any octet is above 255.
        /// </summary>
        [XmlIgnore]
        public byte[] Address
        {
            get
            {
                byte[] help_ba = new byte[4];
                help_ba[0] = Convert.ToByte(_address1);
                help_ba[1] = Convert.ToByte(_address2);
                help_ba[2] = Convert.ToByte(_address3);
                help_ba[3] = Convert.ToByte(_address4);
                return help_ba;
            }
        }

        private uint _netmask1 = 0;
        [XmlElement("IPv4_Subnetmask_Part1")]
        public uint Netmask1
        {
            get
            {
                return _netmask1;
            }
            set
            {
                _netmask1 = value;
                // Netmask octets fill bytes 8-15; for example, 255 writes 'ff' at bytes 8-9.
                string help = _netmask1.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 8, 2);
            }
        }

        private uint _netmask2 = 0;
        [XmlElement("IPv4_Subnetmask_Part2")]
        public uint Netmask2
        {
            get
            {
                return _netmask2;
            }
            set
            {
                _netmask2 = value;
                string help = _netmask2.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 10, 2);
            }
        }

        private uint _netmask3 = 0;
        [XmlElement("IPv4_Subnetmask_Part3")]
        public uint Netmask3
        {
            get
            {
                return _netmask3;
            }
            set
            {
                _netmask3 = value;
                string help = _netmask3.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 12, 2);
            }
        }

        private uint _netmask4 = 0;
        [XmlElement("IPv4_Subnetmask_Part4")]
        public uint Netmask4
        {
            get
            {
                return _netmask4;
            }
            set
            {
                _netmask4 = value;
                string help = _netmask4.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 14, 2);
            }
        }

        /// <summary>
        /// Uses the same packing as Address but for the netmask fields, with the same
        /// OverflowException above 255.
        /// </summary>
        [XmlIgnore]
        public byte[] Netmask
        {
            get
            {
                byte[] help_ba = new byte[4];
                help_ba[0] = Convert.ToByte(_netmask1);
                help_ba[1] = Convert.ToByte(_netmask2);
                help_ba[2] = Convert.ToByte(_netmask3);
                help_ba[3] = Convert.ToByte(_netmask4);
                return help_ba;
            }
        }

        private uint _gateway1 = 0;
        [XmlElement("IPv4_Gateway_Part1")]
        public uint Gateway1
        {
            get
            {
                return _gateway1;
            }
            set
            {
                _gateway1 = value;
                // Gateway octets fill bytes 16-23, directly before the mode byte at index 24.
                string help = _gateway1.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 16, 2);
            }
        }

        private uint _gateway2 = 0;
        [XmlElement("IPv4_Gateway_Part2")]
        public uint Gateway2
        {
            get
            {
                return _gateway2;
            }
            set
            {
                _gateway2 = value;
                string help = _gateway2.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 18, 2);
            }
        }

        private uint _gateway3 = 0;
        [XmlElement("IPv4_Gateway_Part3")]
        public uint Gateway3
        {
            get
            {
                return _gateway3;
            }
            set
            {
                _gateway3 = value;
                string help = _gateway3.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 20, 2);
            }
        }

        private uint _gateway4 = 0;
        [XmlElement("IPv4_Gateway_Part4")]
        public uint Gateway4
        {
            get
            {
                return _gateway4;
            }
            set
            {
                _gateway4 = value;
                string help = _gateway4.ToString("x2");
                byte[] help_ba = System.Text.ASCIIEncoding.ASCII.GetBytes(help);
                Array.Copy(help_ba, 0, _paramBytes_ba, 22, 2);
            }
        }

        /// <summary>
        /// Uses the same packing as Address but for the gateway fields.
        /// </summary>
        [XmlIgnore]
        public byte[] Gateway
        {
            get
            {
                byte[] help_ba = new byte[4];
                help_ba[0] = Convert.ToByte(_gateway1);
                help_ba[1] = Convert.ToByte(_gateway2);
                help_ba[2] = Convert.ToByte(_gateway3);
                help_ba[3] = Convert.ToByte(_gateway4);
                return help_ba;
            }
        }


        /// <summary>
        /// Fills every byte with ASCII '0', so each hex slice parses as 0 and bit 0 of the mode
        /// byte is clear.
        /// </summary>
        public SharedParamNetParams()
        {
            for (uint i = 0; i < _paramBytes_ba.Length; i++)
                _paramBytes_ba[i] = Convert.ToByte('0');
        }

        /// <summary>
        /// Copies through the setters, so this instance keeps its own buffer rebuilt from the
        /// source's values instead of sharing the source's array. With octets from 0 to 255, the
        /// twelve octet setters cover bytes 0-23 and IsStatic_bool writes byte 24.
        /// </summary>
        public SharedParamNetParams(SharedParamNetParams newData)
        {
            Address1 = newData.Address1;
            Address2 = newData.Address2;
            Address3 = newData.Address3;
            Address4 = newData.Address4;
            Netmask1 = newData.Netmask1;
            Netmask2 = newData.Netmask2;
            Netmask3 = newData.Netmask3;
            Netmask4 = newData.Netmask4;
            Gateway1 = newData.Gateway1;
            Gateway2 = newData.Gateway2;
            Gateway3 = newData.Gateway3;
            Gateway4 = newData.Gateway4;
            IsStatic_bool = newData.IsStatic_bool;
        }

        /// <summary>
        /// Each array needs at least four elements, and index 0 is the first octet. For example,
        /// address {192,168,1,10} sets Address1 to 192 and Address4 to 10, and writes 'c0a8010a'
        /// into bytes 0-7.
        /// </summary>
        public SharedParamNetParams(byte[] address, byte[] netmask, byte[] gateway, bool isStatic)
        {
            Address1 = Convert.ToUInt32(address[0]);
            Address2 = Convert.ToUInt32(address[1]);
            Address3 = Convert.ToUInt32(address[2]);
            Address4 = Convert.ToUInt32(address[3]);
            Netmask1 = Convert.ToUInt32(netmask[0]);
            Netmask2 = Convert.ToUInt32(netmask[1]);
            Netmask3 = Convert.ToUInt32(netmask[2]);
            Netmask4 = Convert.ToUInt32(netmask[3]);
            Gateway1 = Convert.ToUInt32(gateway[0]);
            Gateway2 = Convert.ToUInt32(gateway[1]);
            Gateway3 = Convert.ToUInt32(gateway[2]);
            Gateway4 = Convert.ToUInt32(gateway[3]);
            IsStatic_bool = isStatic;
        }

        public override string ToString()
        {
            string response = "";
            response += "Net parameters: " + Helpers.Utility.ConvertBytesToHEXString(false, this.ParamBytes_ba);
            response += "| IP Address: " + this.Address1.ToString() + "." + this.Address2.ToString() + "." + this.Address3.ToString() + "." + this.Address4.ToString();
            response += ", Net Mask: " + this.Netmask1.ToString() + "." + this.Netmask2.ToString() + "." + this.Netmask3.ToString() + "." + this.Netmask4.ToString();
            response += ", Gateway: " + this.Gateway1.ToString() + "." + this.Gateway2.ToString() + "." + this.Gateway3.ToString() + "." + this.Gateway4.ToString();
            if (this.IsStatic_bool) response += "| IP config : Static";
            else response += "| IP config : DHCP";
            return response;
        }


        /// <summary>
        /// Call this from GUI to get context
        /// </summary>
        [XmlIgnore]
        public SynchronizationContext Context
        {
            get
            {
                lock (lockContext)
                {
                    return _docontext;
                }
            }
            set
            {
                lock (lockContext)
                {
                    _docontext = value;
                }
            }
        }



        /// <summary>
        /// The context is static, so a context set through any instance is seen by every instance
        /// of this class. lockContext serializes each get and set.
        /// </summary>
        private static SynchronizationContext _docontext = null;
        private static object lockContext = new object();

    }
}
