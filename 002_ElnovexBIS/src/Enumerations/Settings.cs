/*
 * Plain parameter holders for device, network, head and IO-Link settings and for the serial line
 * found by a port search. Each is filled either field by field or through its full constructor,
 * and each carries a fixed SizeOfProtocoll. The classes share no state and need no call order. The
 * using brings in StopBits and Parity for SerialSettings.
 */
using System.IO.Ports;

namespace Elnovex.BIS.Enumerations
{
    /// <summary>Device parameters (telegrams "f" and "T"); SizeOfProtocoll is the length of the read payload.</summary>
    public class DeviceSettings
    {
        /// <summary>
        /// The parameterless constructor leaves every byte at 0 and every head flag false.
        /// </summary>
        public byte deviceParam, portMode, reserved1, reserved2;
        public bool head1Enabled, head2Enabled, head3Enabled, head4Enabled;
        public uint SizeOfProtocoll { get { return 9; } }

        public DeviceSettings() { }

        public DeviceSettings(byte deviceParam, byte portMode, bool head1Enabled, bool head2Enabled, bool head3Enabled, bool head4Enabled, byte reserved1, byte reserved2)
        {
            this.deviceParam = deviceParam; this.portMode = portMode;
            this.head1Enabled = head1Enabled; this.head2Enabled = head2Enabled; this.head3Enabled = head3Enabled; this.head4Enabled = head4Enabled;
            this.reserved1 = reserved1; this.reserved2 = reserved2;
        }
    }

    /// <summary>Network parameters (telegrams "j" and "m"): three 4-byte addresses and the static flag.</summary>
    public class NetworkSettings
    {
        /// <summary>
        /// The parameterless object has three 4-byte arrays of zeros; the full constructor stores
        /// the caller's arrays as given, so their lengths are not checked and later changes to
        /// those arrays show up here.
        /// </summary>
        public byte[] address = new byte[4], netmask = new byte[4], gateway = new byte[4];
        public bool isStatic;
        /// <summary>
        /// Fixed at 25, whatever the three arrays actually hold.
        /// </summary>
        public uint SizeOfProtocoll { get { return 25; } }

        public NetworkSettings() { }

        public NetworkSettings(byte[] address, byte[] netmask, byte[] gateway, bool isStatic)
        {
            this.address = address; this.netmask = netmask; this.gateway = gateway; this.isStatic = isStatic;
        }
    }

    /// <summary>Parameters of one head (telegrams "g" and "h").</summary>
    public class HeadSettings
    {
        /// <summary>
        /// Heads values are the characters '1' to '4', so the default 0 left by the parameterless
        /// constructor matches none of the named heads.
        /// </summary>
        public Heads headNo;
        public byte headMode, tagType, compareCount, reserved1, reserved2;
        public bool tagPresentStatus, customCmd;
        public uint paramStartAddress;
        public ushort paramByteLength;
        public uint SizeOfProtocoll { get { return 21; } }

        public HeadSettings() { }

        public HeadSettings(Heads headNo, byte headMode, byte tagType, byte compareCount, bool tagPresentStatus, bool customCmd,
            uint paramStartAddress, ushort paramByteLength, byte reserved1, byte reserved2)
        {
            this.headNo = headNo; this.headMode = headMode; this.tagType = tagType; this.compareCount = compareCount;
            this.tagPresentStatus = tagPresentStatus; this.customCmd = customCmd;
            this.paramStartAddress = paramStartAddress; this.paramByteLength = paramByteLength;
            this.reserved1 = reserved1; this.reserved2 = reserved2;
        }
    }

    /// <summary>IO-Link parameters (telegrams "$" and "#").</summary>
    public class IoLinkSettings
    {
        public byte cycleTimeBase, cycleTime, port4Func, port2Func, safeState, validationType,
            parameterServer, parameterUpload, parameterDownload, outputLength, inputLength;
        /// <summary>
        /// The default arrays are 2, 3 and 16 bytes long; the full constructor replaces them with
        /// the references it is given, without copying.
        /// </summary>
        public byte[] vendorID = new byte[2], deviceID = new byte[3], serialNumber = new byte[16];
        /// <summary>
        /// Fixed at 40, independent of the lengths of the arrays held.
        /// </summary>
        public uint SizeOfProtocoll { get { return 40; } }

        public IoLinkSettings() { }

        public IoLinkSettings(byte cycleTimeBase, byte cycleTime, byte port4Func, byte port2Func, byte safeState, byte validationType,
            byte parameterServer, byte parameterUpload, byte parameterDownload, byte[] vendorID, byte[] deviceID,
            byte outputLength, byte inputLength, byte[] serialNumber)
        {
            this.cycleTimeBase = cycleTimeBase; this.cycleTime = cycleTime; this.port4Func = port4Func; this.port2Func = port2Func;
            this.safeState = safeState; this.validationType = validationType; this.parameterServer = parameterServer;
            this.parameterUpload = parameterUpload; this.parameterDownload = parameterDownload;
            this.vendorID = vendorID; this.deviceID = deviceID; this.outputLength = outputLength; this.inputLength = inputLength;
            this.serialNumber = serialNumber;
        }

        /// <summary>
        /// Copies every byte field and clones the three arrays, so changing the copy's arrays
        /// leaves Other's untouched; Other and its three arrays must not be null, as Clone is
        /// called on each.
        /// </summary>
        public IoLinkSettings(IoLinkSettings Other)
            : this(Other.cycleTimeBase, Other.cycleTime, Other.port4Func, Other.port2Func, Other.safeState, Other.validationType,
                  Other.parameterServer, Other.parameterUpload, Other.parameterDownload, (byte[])Other.vendorID.Clone(),
                  (byte[])Other.deviceID.Clone(), Other.outputLength, Other.inputLength, (byte[])Other.serialNumber.Clone()) { }
    }

    /// <summary>Serial line settings found by the port search.</summary>
    public class SerialSettings
    {
        /// <summary>
        /// A plain int, so for example (int)Baudrates.Baud_9600 gives 9600.
        /// </summary>
        public int Baudrate;
        public StopBits StopBits;
        public Parity Parity;

        public SerialSettings() { }

        public SerialSettings(int Baudrate, StopBits StopBits, Parity Parity)
        {
            this.Baudrate = Baudrate; this.StopBits = StopBits; this.Parity = Parity;
        }
    }
}
