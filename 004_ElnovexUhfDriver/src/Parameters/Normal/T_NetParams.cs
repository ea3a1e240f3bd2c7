/*
 * Holds ethernet settings both as a 25-byte ASCII block and as twelve octet fields plus a DHCP
 * flag, and keeps the two in step in both directions. Assigning ParamBytes_ba decodes each
 * two-character hex pair into the matching octet field and reads the flag from byte 24. Each octet
 * property setter and IsDHCP instead write their own characters back into the block at fixed
 * offsets. The constructor fills the block with '0' characters, which decodes to all-zero octets
 * and static configuration, matching the default field values. T_REQ_SetNetParam sends this block
 * as-is after its command identifier.
 */
namespace Elnovex.Uhf.Driver.Parameters.Normal
{
	using System;
	using System.Text;
	using System.Linq;
	using Elnovex.Uhf.Driver.Communication;
	using Elnovex.Uhf.Driver.Serialization;
	using System.Globalization;

	/// <summary>
	/// Parameter Set for the ethernet settings: Configuration, IP-Adress, subnet mask and gateway.
	/// </summary>
	/// <remarks>
	/// <para><note type="implementnote">
	/// Tool Numeration reference T_NetParams
	/// Byte#[0]24[ IP-Adress0 |IP-Adress1 |IP-Adress2 |IP-Adress3 |Subnet0 |Subnet1 |Subnet2 |Subnet3 |GW0 |GW1 |GW2 |GW3 |bool {0=user config [StaticNet], 1=host config [DHCP]}]
	/// </note></para>
	/// </remarks>
	public class T_NetParams
	{
		#region members

		/// <summary>
		/// Octets are kept as UInt32, but the two-character hex encoding in the block only
		/// represents 0 to 255.
		/// </summary>
		private UInt32 _address1;
		private UInt32 _address2;
		private UInt32 _address3;
		private UInt32 _address4;
		private UInt32 _netmask1;
		private UInt32 _netmask2;
		private UInt32 _netmask3;
		private UInt32 _netmask4;
		private UInt32 _gateway1;
		private UInt32 _gateway2;
		private UInt32 _gateway3;
		private UInt32 _gateway4;
		private bool _isDHCP;
		/// <summary>
		/// Holds 25 ASCII bytes, two hex characters per octet: offsets 0-7 are the four address
		/// octets, 8-15 the netmask and 16-23 the gateway. Offset 24 is the DHCP flag character.
		/// </summary>
		private byte[] _paramBytes_ba = new byte[25];
	    #endregion members

		#region properties


        /// <summary>
        /// Gets or sets a byte array representing the current parameter set.
        /// </summary>
        /// <value>All parameters saved in this class</value>
        public byte[] ParamBytes_ba
        {
            get { return _paramBytes_ba; }
            set
            {
                // Reassigning the same array instance parses it again, so edits made in place are
                // picked up.
                _paramBytes_ba = value;
                // A null block is stored without parsing, and the octet fields and IsDHCP keep
                // their previous values.
                if (_paramBytes_ba != null)
                {
                    int startpos = 0;

                    for (int x = 0; x < 12; x++)
                    {
                        // Octet x starts at byte 2*x, so x = 4 (the first netmask octet) reads
                        // bytes 8 and 9.
                        startpos = x * 2;
                        string sParamHex = Encoding.ASCII.GetString(_paramBytes_ba, startpos, 2);
                        UInt32 iParamValue = 0;
                        // Hex parsing accepts either case, so "C0" and "c0" both give 192. The
                        // return value is ignored, and a failed parse leaves iParamValue at 0, so
                        // a pair that is not hex decodes as octet 0.
                        UInt32.TryParse(sParamHex, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out iParamValue);

                        // The case order must match the offsets used by the property setters
                        // below, or decoded and written octets land in different fields.
                        switch (x)
                        {
                            case 0:
                                _address1 = iParamValue;
                                break;
                            case 1:
                                _address2 = iParamValue;
                                break;
                            case 2:
                                _address3 = iParamValue;
                                break;
                            case 3:
                                _address4 = iParamValue;
                                break;
                            case 4:
                                _netmask1 = iParamValue;
                                break;
                            case 5:
                                _netmask2 = iParamValue;
                                break;
                            case 6:
                                _netmask3 = iParamValue;
                                break;
                            case 7:
                                _netmask4 = iParamValue;
                                break;
                            case 8:
                                _gateway1 = iParamValue;
                                break;
                            case 9:
                                _gateway2 = iParamValue;
                                break;
                            case 10:
                                _gateway3 = iParamValue;
                                break;
                            case 11:
                                _gateway4 = iParamValue;
                                break;
                        }

                    }

                    // Only the lowest bit of the flag byte counts: ASCII '1' (0x31) means DHCP and
                    // '0' (0x30) means static. Going through IsDHCP rewrites that byte as exactly
                    // '0' or '1'. Because the array was just taken from the caller, the caller's
                    // array changes too.
                    if ((_paramBytes_ba[24] & 0x01) == 0x01)
                        IsDHCP = true;
                    else 
                        IsDHCP = false;
                }
            }
        }

		public UInt32 Address1
		{
			get { return _address1; }
			set{_address1 = value;
             // x2 gives two lowercase hex digits, so 10 becomes "0a". Only the first two
             // characters are copied, so values must stay within 0-255 to survive a round trip
             // through the block.
             string convert_Str = _address1.ToString("x2");
             // Writes straight into the current block, which may be an array the caller assigned
             // to ParamBytes_ba, so that array sees the change.
             Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 0, 2);

            }
            }
		public UInt32 Address2
		{
			get { return _address2; }
            set
            {
                _address2 = value;
                string convert_Str = _address2.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 2, 2);

            }
        }
		public UInt32 Address3
		{
			get { return _address3; }
            set
            {
                _address3 = value;
                // Uppercase hex here ("0A" rather than "0a"); the parser accepts both, so the
                // decoded value is the same.
                string convert_Str = _address3.ToString("X2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 4, 2);

            }
        }
		public UInt32 Address4
		{
			get { return _address4; }
            set
            {
                _address4 = value;
                string convert_Str = _address4.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 6, 2);

            }
        }
		public UInt32 Netmask1
		{
			get { return _netmask1; }
            set
            {
                _netmask1 = value;
                string convert_Str = _netmask1.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 8, 2);

            }
        }
		public UInt32 Netmask2
		{
			get { return _netmask2; }
            set
            {
                _netmask2 = value;
                string convert_Str = _netmask2.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 10, 2);

            }
        }
		public UInt32 Netmask3
		{
			get { return _netmask3; }
            set
            {
                _netmask3 = value;
                string convert_Str = _netmask3.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 12, 2);

            }
        }
		public UInt32 Netmask4
		{
			get { return _netmask4; }
            set
            {
                _netmask4 = value;
                string convert_Str = _netmask4.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 14, 2);

            }
        }
		public UInt32 Gateway1
		{
			get { return _gateway1; }
            set
            {
                _gateway1 = value;
                string convert_Str = _gateway1.ToString("x2");
                // Gateway octets occupy bytes 16-23 in order, ending just before the DHCP flag at
                // offset 24.
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 16, 2);

            }
        }
		public UInt32 Gateway2
		{
			get { return _gateway2; }
            set
            {
                _gateway2 = value;
                string convert_Str = _gateway2.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 18, 2);

            }
        }
		public UInt32 Gateway3
		{
			get { return _gateway3; }
            set
            {
                _gateway3 = value;
                string convert_Str = _gateway3.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 20, 2);

            }
        }
		public UInt32 Gateway4
		{
			get { return _gateway4; }
            set
            {
                _gateway4 = value;
                string convert_Str = _gateway4.ToString("x2");
                Array.Copy(Encoding.ASCII.GetBytes(convert_Str), 0, _paramBytes_ba, 22, 2);

            }
        }
        public bool IsDHCP
        {
            get { return _isDHCP; }
            set
            {
                _isDHCP = value;

                // The flag byte is written as the ASCII character '0' or '1', which is what the
                // block parser tests through its lowest bit.
                if (!_isDHCP)
                {
                    _paramBytes_ba[24] = (byte) '0';
                    return; // False bzw. user configuration
                }
                    _paramBytes_ba[24] = (byte) '1';
                return; // True bzw. host configuration
              
            }
        }
		#endregion properties
       
		#region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="T_NetParams"/> class.
        /// </summary>
		public T_NetParams()
		{
		    // Setup byte array to be filled from hardware
            // IP-Address;Subnet;GW 3*4 ASCII signs; IP-Conf *1 ASCII sign
            for (uint x = 0; x < _paramBytes_ba.Length; x++)
                _paramBytes_ba[x] = (byte)'0';
        }
		#endregion Constructor

	    /// <summary>
	    /// Prints the raw block, then each group as dotted decimal from the octet fields (octet
	    /// 0xC0 appears as 192), then the configuration mode.
	    /// </summary>
	    public override string ToString()
	    {
            string ret = "";
	        ret += "Net parameters: " + Tracer.ByteArrayToStringLineBreak(true, ParamBytes_ba);
	        ret += "| IP Address: "+Address1.ToString()+"."+Address2.ToString()+"."+Address3.ToString()+"."+Address4.ToString();
			ret += ", Net Mask: "+Netmask1.ToString()+"."+Netmask2.ToString()+"."+Netmask3.ToString()+"."+Netmask4.ToString();
			ret += ", Gateway: "+Gateway1.ToString()+"."+Gateway2.ToString()+"."+Gateway3.ToString()+"."+Gateway4.ToString();
			if (IsDHCP) ret += "| IP config : DHCP";
			else ret += "| IP config : Static";
	        return ret;
	    }

	    }
}
