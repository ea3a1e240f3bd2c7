/*
 * Parses a firmware version query reply into the device MAC address and a five-byte emulation
 * field, then sets a flag when that field matches a fixed signature.
 */
using System;
using System.Collections;
using System.Net;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class QueryFirmwareVersionResponse
    {
        public Boolean IsLantronixEmu { get; set; }
        
        public Byte[] MacAddress { get; set; }

        public Byte[] LantronixEmu { get; set; }

        public IPAddress IPAddress { get; set; }

        /// <summary>
        /// Test the LantronixEmu if he has correct content
        /// then it is emulatin a CP device
        /// </summary>
        public Boolean Check_IsEmu()
        {
            // Resets the flag to false first, so a null or wrongly sized field leaves it false. It
            // returns true only when all five bytes match the pattern element by element.
            Boolean ret = false;

            Byte[] src = LantronixEmu;
            Byte[] cmp = new byte[5]{0x01,0x00,0x42,0x49,0x53};

            IsLantronixEmu = false;
            if (src != null && src.Length == cmp.Length )
            {
                if (StructuralComparisons.StructuralEqualityComparer.Equals(src, cmp))
                { 
                    IsLantronixEmu = true;
                }
                ret = IsLantronixEmu;
            }

            return ret;
        }

        public void ProcessResponse(Byte[] inresp_ba)
        {
            // Bytes 24 to 29 become the MAC address and bytes 4 to 8 the emulation field. The
            // reply must hold at least 30 bytes or Array.Copy throws, and IPAddress is not set
            // here.
            MacAddress = new byte[6];
		    LantronixEmu = new byte[5];
		    Array.Copy(inresp_ba, 24, MacAddress, 0, 6);
		    Array.Copy(inresp_ba, 4, LantronixEmu, 0, 5);
            Check_IsEmu();
        }
    }
}
