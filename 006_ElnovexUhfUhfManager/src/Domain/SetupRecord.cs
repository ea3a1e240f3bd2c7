/*
 * Holds a 120-byte device setup record and converts between it and network and serial line
 * settings. The second constructor builds the record from IP, mask, gateway and line settings and
 * writes the line mode and baud rate into two sections. The first constructor wraps bytes supplied
 * by the caller. Accessors read and write the IP address at bytes 0 to 3, the subnet as a bit
 * count at byte 6 and the gateway at bytes 12 to 15. Two methods build outgoing command arrays:
 * one embeds the record, and the other is built from the flag properties alone.
 */
using System;
using System.Net;
using System.IO.Ports;
using System.Diagnostics;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public class SetupRecord
    {
        /// <summary>
        /// Record in its byte layout; GetSetConfigurationCommand copies 0x78 bytes from it, so it
        /// must hold at least that many.
        /// </summary>
        private byte[] binarySerialized;

        /// <summary>
        /// Set by the second constructor and written into byte 1 of both command arrays; the other
        /// three flags are read only by GetSetConfigurationCommand7.
        /// </summary>
        public bool nodeReset { get; set; }

        public bool linkStatus { get; set; }

        public bool transEnabled { get; set; }

        public bool userIO { get; set; }

        public SetupRecord(byte[] binarySerialized)
        {

            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "SetupRecord", "SetupRecord_constructor1", "" });
            // Stores the caller's array itself, so later changes through either reference are seen
            // by both, and nodeReset keeps its default false.
            this.binarySerialized = binarySerialized;
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "SetupRecord", "SetupRecord_constructor1", "" });
        }

        public SetupRecord(IPAddress ipAddress, IPAddress subnetMask, IPAddress defaultGateway, Int32 dataBits, Parity parity, StopBits stopBits, Int32 baudRate, Boolean NodeReset)
        {
            string mesage = "";
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "SetupRecord", "SetupRecord_constructor2", "" });
            
            // Zero-filled, so every byte not written below stays 0x00.
            binarySerialized = new Byte[0x78];
            nodeReset        = NodeReset;
            if (nodeReset)
            {
                binarySerialized[1] = 0x00; //NodeReset
            }
            else
            {
                 binarySerialized[1] = 0x01; //NoReset
            }
            
            binarySerialized[7] = 0x2D;
            //Ethernet
            binarySerialized[16] = GetEncodedLineInterfaceMode(dataBits, parity, stopBits);
            // The same line mode and baud encodings are written at offset 16/17 and again at
            // 64/65.
            binarySerialized[17] = GetEncodedBaudRate(baudRate);
            binarySerialized[20] = 0x11; //Reader 0m IncomingHeartbeat100ms
            binarySerialized[21] = 0x27; //Reader IncomingHeartbeat1s
            binarySerialized[28] = 0xC0;
            //Serial
            binarySerialized[64] = GetEncodedLineInterfaceMode(dataBits, parity, stopBits);
            binarySerialized[65] = GetEncodedBaudRate(baudRate);
            binarySerialized[68] = 0x12; //Reader 1m IncomingHeartbeat100ms
            binarySerialized[69] = 0x27; //Reader IncomingHeartbeat1s
            binarySerialized[76] = 0xC0;
            SetIPAddress(ipAddress);
            SetSubnetMask(subnetMask);
            SetDefaultGateway(defaultGateway);
            mesage += "ipAddress: ";
            if (ipAddress != null) mesage += ipAddress.ToString();
            else mesage += "null";
            mesage += ", subnetMask: ";
            if (subnetMask != null) mesage += subnetMask.ToString();
            else mesage += "null";
            mesage += ", defaultGateway: ";
            if (defaultGateway != null) mesage += defaultGateway.ToString();
            else mesage += "null";
            mesage += ", dataBits: ";
            mesage += dataBits.ToString();
            mesage += ", parity: ";
            mesage += parity.ToString();
            mesage += ", stopBits: ";
            mesage += stopBits.ToString();
            mesage += ", baudRate: ";
            mesage += baudRate.ToString();
            mesage += ", NodeReset: ";
            mesage += NodeReset.ToString();
            mesage += ", SetupRecord hexa: ";
            // Each byte is padded to two hex digits, so 0x2D is logged as "0x2D, " and 5 as "0x05,
            // ".
            foreach (byte dataByte in binarySerialized)
            {
                mesage += "0x" + dataByte.ToString("X").PadLeft(2, '0') + ", ";
            }
            Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "SetupRecord", "SetupRecord_constructor2", "", mesage });
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "SetupRecord", "SetupRecord_constructor2", "" });
        }

        /// <summary>
        /// Adds independent bit fields for data bits (bits 2-3), parity (bits 4-5) and stop bits
        /// (bits 6-7); for example, 8, None and One give 0x0C + 0 + 0x40 = 0x4C, and 7, Even and
        /// Two give 0x08 + 0x30 + 0xC0 = 0xF8.
        /// </summary>
        private Byte GetEncodedLineInterfaceMode(Int32 dataBits, Parity parity, StopBits stopBits)
        {
            Byte encodedBits = 0;

            switch(dataBits)
            {
                case 7  : encodedBits = (Byte)(encodedBits + (Byte)(1 << 3));  //binary 0000 1000

                          break;
                case 8  : encodedBits = (Byte)(encodedBits + (Byte)(1 << 3)
                                                           + (Byte)(1 << 2));  //binary 0000 1100

                          break;
                default : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetEncodedLineInterfaceMode", "", "throw - ArgumentOutOfRangeException(dataBits)" });
                          throw new ArgumentOutOfRangeException("dataBits");
            }

            // Mark and Space parity fall to the default branch and throw.
            switch(parity)
            {
                case Parity.Even: encodedBits = (Byte)(encodedBits + (Byte)(1 << 5)
                                                                   + (Byte)(1 << 4)); //binary 0011 0000

                                  break;
                case Parity.None: encodedBits = (Byte)(encodedBits + 0); //no parity bits
                                    
                                  break;
                case Parity.Odd : encodedBits = (Byte)(encodedBits + (Byte)(1 << 4)); //binary 0001 0000

                                  break;
                default         : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetEncodedLineInterfaceMode", "", "throw - ArgumentOutOfRangeException(parity)" });
                                  throw new ArgumentOutOfRangeException("parity");
            }

            // StopBits.None and OnePointFive fall to the default branch and throw.
            switch(stopBits)
            {
                case StopBits.One: encodedBits = (Byte)(encodedBits + (Byte)(1 << 6)); //binary 0100 0000

                                   break;
                case StopBits.Two: encodedBits = (Byte)(encodedBits + (Byte)(1 << 7)
                                                                    + (Byte)(1 << 6)); //binary 1100 0000

                                   break;
                default          : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetEncodedLineInterfaceMode", "", "throw - ArgumentOutOfRangeException(stopBits)" });
                                   throw new ArgumentOutOfRangeException("stopBits");
            }

            return encodedBits;
        }

        /// <summary>
        /// Maps each supported rate to a code from 0x00 to 0x0C; for example, 115200 gives 0x08,
        /// and any unlisted rate throws.
        /// </summary>
        private Byte GetEncodedBaudRate(Int32 baudRate)
        {
            switch(baudRate)
            {
                case 38400 : return 0x00; //binary 0000 0000
                case 19200 : return 0x01; //binary 0000 0001
                case 9600  : return 0x02; //binary 0000 0010
                case 4800  : return 0x03; //binary 0000 0011
                case 2400  : return 0x04; //binary 0000 0100
                case 1200  : return 0x05; //binary 0000 0101
                case 600   : return 0x06; //binary 0000 0110
                case 300   : return 0x07; //binary 0000 0111
                case 115200: return 0x08; //binary 0000 1000
                case 57600 : return 0x09; //binary 0000 1001
                case 230400: return 0x0A; //binary 0000 1010
                case 460800: return 0x0B; //binary 0000 1011
                case 921600: return 0x0C; //binary 0000 1100
                default    : Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetEncodedBaudRate", "", "throw - ArgumentOutOfRangeException(baudRate)" });
                             throw new ArgumentOutOfRangeException("baudRate");
            } 
        }

        public IPAddress GetIPAddress()
        {
            Byte[] ip = new Byte[4];

            Array.Copy(binarySerialized, 0, ip, 0, 4);

            return new IPAddress(ip);
        }

        public void SetIPAddress(IPAddress ip)
        {
            
            // Copies only the first four address bytes.
            Array.Copy(ip.GetAddressBytes(), 0, binarySerialized, 0, 4);
            
        }
        public IPAddress GetSubnetMask()
        {
            // Byte 6 holds the count of zero bits written by SetSubnetMask.
            Byte subnetBits = binarySerialized[0x06];
            
            if(subnetBits == 0)
            {
                Byte[] classA = new Byte[4];

                Array.Copy(binarySerialized, 0, classA, 0, 4);

                if(classA[0] >= 1 && classA[0] <= 127)
                {
                    return IPAddress.Parse("255.0.0.0");
                }
                else if(classA[0] >= 128 && classA[0] <= 191)
                {
                    return IPAddress.Parse("255.255.0.0");
                }
                else if(classA[0] >= 192 && classA[0] <= 223)
                {
                    return IPAddress.Parse("255.255.255.0");    
                }
                else
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetSubnetMask", "", "throw - 2ArgumentException()" });
                    throw new ArgumentException();
                }
            }
            else if(subnetBits < 32)
            {
                Byte[] netMask = { 0xFF, 0xFF, 0xFF, 0xFF };
                int currentByte = 3;
                
                // Clears whole bytes from the last one while more than 8 bits remain; for example,
                // 12 clears byte 3 and leaves 4 bits for byte 2.
                while(subnetBits > 8)
                {
                    netMask[currentByte] = 0x00;
                    subnetBits -= 8;
                    currentByte--;
                }
                if(subnetBits > 0)
                {
                    netMask[currentByte] = Convert.ToByte((Convert.ToDouble(netMask[currentByte]) - (Math.Pow(2, subnetBits) - 1)));
                }
                
                return new IPAddress(netMask);
            }
            else
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new string[] { "SetupRecord", "GetSubnetMask", "", "throw - ArgumentException()" });
                throw new ArgumentException();
            }
        }
        public void SetSubnetMask(IPAddress mask)
        {
            string message;
            Program.TraceMessDateTime(TraceEventType.Start, new string[] { "SetupRecord", "SetSubnetMask", "" });
            Byte[] maskInBytes = mask.GetAddressBytes();
            int numberOfBits = 0;
            
            for(int currentByte = 3; currentByte >= 0; currentByte--)
            {
                for(int currentBit = 0; currentBit < 8; currentBit++)
                {
                    // Adds 1 when the lowest bit is 0, then shifts it away, so eight passes test
                    // every bit of the byte.
                    numberOfBits += (1 - (maskInBytes[currentByte] & 0x01));
                    maskInBytes[currentByte] = (byte)(maskInBytes[currentByte] >> 1);

                }
            }
            binarySerialized[0x06] = Convert.ToByte(numberOfBits);
            message = "0x" + binarySerialized[0x06].ToString("X").PadLeft(2, '0');
            Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "SetupRecord", "SetSubnetMask", "", message  });
            Program.TraceMessDateTime(TraceEventType.Stop, new string[] { "SetupRecord", "SetSubnetMask", "" });
        }
        public IPAddress GetDefaultGateway()
        {
            Byte[] gateway  = new Byte[4];

            Array.Copy(binarySerialized, 0x0C, gateway, 0, 4);

            return new IPAddress(gateway);
           
        }

        public void SetDefaultGateway(IPAddress gateway)
        {
            Byte[] gatewayValue = null;

            // A null gateway becomes four zero bytes, which is 0.0.0.0.
            if(gateway == null)
            {
                gatewayValue = new byte[4];
            }
            else
            {
                gatewayValue = gateway.GetAddressBytes();
            }

            Array.Copy(gatewayValue, 0, binarySerialized, 12, 4);
        }

        /// <summary>
        /// Builds a 124-byte command: a 4-byte header with the reset flag in byte 1, followed by
        /// the 120-byte record at offset 4.
        /// </summary>
        public Byte[] GetSetConfigurationCommand()
        {
            Byte[] amount   = new Byte[0x7C];
            amount[0x00] = 0x00;
            // Byte 1 of the record also holds the reset flag, and it is copied to byte 5 of the
            // command.
            if (nodeReset)
            {
                amount[0x01] = 0x00; //NodeReset
            }
            else
            {
                amount[0x01] = 0x01; //NoReset
            }
            amount[0x02] = 0x00;
            amount[0x03] = 0xFD;
            Array.Copy(binarySerialized, 0, amount, 0x04, 0x78);
            string mesage = "SetupRecord0 hexa: ";
            foreach (byte dataByte in binarySerialized)
            {
                mesage += "0x" + dataByte.ToString("X").PadLeft(2, '0') + ", ";
            }
            Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "SetupRecord", "GetSetConfigurationCommand", "", mesage });
            return amount;
        }

        /// <summary>
        /// Builds a 130-byte command that does not embed the record: a fixed header, the reset flag
        /// in byte 1, and the three flags as 0 or 1 in the last three bytes.
        /// </summary>
        public Byte[] GetSetConfigurationCommand7()
        {
            Byte[] amount = new Byte[0x82];
            if (nodeReset)
            {
                amount[0x01] = 0x00; //NodeReset
            }
            else
            {
                amount[0x01] = 0x01; //NoReset
            }
            amount[0x03] = 0xC7;
            amount[0x04] = 0x0A;
            amount[0x05] = 0x06;
            amount[0x06] = 0x0D;
            if (linkStatus)
            {
                amount[0x7F] = 0x01;
            }
            else
            {
                amount[0x7F] = 0x00;
            }
            if (transEnabled)
            {
                amount[0x80] = 0x01;
            }
            else
            {
                amount[0x80] = 0x00;
            }
            if (userIO)
            {
                amount[0x81] = 0x01;
            }
            else
            {
                amount[0x81] = 0x00;
            }
            // The trace lists the stored record's bytes, not the bytes returned here.
            string mesage = "SetupRecord7 hexa: ";
            foreach (byte dataByte in binarySerialized)
            {
                mesage += "0x" + dataByte.ToString("X").PadLeft(2, '0') + ", ";
            }
            Program.TraceMessDateTime(TraceEventType.Verbose, new string[] { "SetupRecord", "GetSetConfigurationCommand7", "", mesage });
            return amount;
        }
    }
}
