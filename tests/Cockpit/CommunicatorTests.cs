/*
 * Drives BISCommunicator end to end against in-process BisReader instances. Each test starts a
 * reader with head specs, connects over TCP/IP, reads the version, then runs device jobs and
 * checks what comes back. Connect records each reader it starts and each communicator whose
 * connection succeeded. Dispose, which xUnit calls after every test, then disconnects and stops
 * them even when an assertion fails midway. Expected strings trace back to M1, VHeads or the specs
 * a test passes, because those specs decide what the reader answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using BisReaderStub;
using Elnovex.BIS.Enumerations;
using Elnovex.BISCockpit.Helpers;
using Elnovex.BISCockpit.Model.CommunicatorWrappers;
using Xunit;

namespace Elnovex.Tests.Cockpit
{
    /// <summary>
    /// The cockpit's device jobs through its communicator (App.CommunicatorObj), called as the
    /// CommandScheduler's workers call it (the workers and view models need WPF, which Mono lacks),
    /// against the BIS reader stand-in started in-process on a free 127.0.0.1 port. DriverFunctions
    /// is a singleton with one device list, so these tests run in one collection with the driver's.
    /// </summary>
    [Collection("DriverFunctions")]
    public class CommunicatorTests : IDisposable
    {
        /// <summary>
        /// Every reader started by Connect, kept so Dispose can stop it.
        /// </summary>
        readonly List<BisReader> Readers = new List<BisReader>();
        /// <summary>
        /// Only communicators whose Connect assertion passed, so Dispose disconnects nothing that
        /// never opened.
        /// </summary>
        readonly List<BISCommunicator> Connected = new List<BISCommunicator>();
        /// <summary>
        /// Head 1 of a BIS M reader: tag type code 04, UID E0040101, capacity 256, then the tag's
        /// initial bytes. Its fifth byte, 4F, is what C60R_CrcInit_ThenRead reads back unwritten.
        /// </summary>
        const string M1 = "1=M,04,E0040101,256,48454C4C4F";
        /// <summary>
        /// Two BIS V heads, one of type M with an eight-byte UID and one of type C.
        /// Parameters_SetThenGet expects them as "BIS_M BIS_C".
        /// </summary>
        static readonly string[] VHeads = { "1=M,04,E0040101AABBCCDD,256", "2=C,32,C0DE,64" };

        /// <summary>
        /// Starts a reader of the system with the given heads and connects to it as the TCP/IP
        /// tab does (serial settings are passed but not used), reading the version.
        /// </summary>
        BISCommunicator Connect(char system, BISSystem sys, params string[] specs)
        {
            // The "CR" terminator here must match Termination.CR passed to Connect below, or
            // replies would not be split where the communicator expects.
            var reader = new BisReader(system, "CR", specs);
            Readers.Add(reader);
            var com = new BISCommunicator();
            // Start(0) returns the port the reader listens on, which becomes the host:port string.
            Assert.True(com.Connect(sys, PortType.TCP_IP, Baudrates.Baud_9600, Databits._8, Stopbit.Not_set, ParitySet.Even,
                "127.0.0.1:" + reader.Start(0), Termination.CR), com.StatusMess);
            Connected.Add(com);
            // GetVersion appends the firmware line to StatusMess, which
            // Connect_PollTagIds_BisMTwoHeads_Disconnect checks.
            Assert.True(com.GetVersion(), com.ErrorString);
            return com;
        }

        /// <summary>
        /// Communicators are closed before their readers stop.
        /// </summary>
        public void Dispose()
        {
            Connected.ForEach(c => c.Disconnect());
            Readers.ForEach(r => r.Stop());
        }

        [Fact]
        public void Connect_PollTagIds_BisMTwoHeads_Disconnect()
        {
            // The "version=M 3.0" spec sets the firmware text that appears at the end of
            // StatusMess.
            BISCommunicator com = Connect('M', BISSystem.BIS_M, M1, "2=M,02,E0040202,256", "version=M 3.0");
            Assert.Equal("\n    BIS_M\nFirmware: \n    M 3.0", com.StatusMess);
            var tags = new TagUIDList();
            // ReadTagID fills the list in head order, so index 0 is head 1 and index 1 is head 2.
            Assert.True(com.ReadTagID(ref tags), com.ErrorString);
            Assert.Equal("BIS_M_1xx_04 E0040101 256|BIS_M_1xx_02 E0040202 256", string.Join("|", Enumerable.Range(0, 2)
                .Select(i => tags.At((uint)i)).Select(t => t.CodeTagType + " " + t.UID + " " + t.TagCapacity)));
            Assert.True(com.Disconnect());
            Assert.False(com.IsConnected);
        }

        /// <summary>
        /// The Read/Write tab's write worker, which C60R also takes (1 byte 5A: the value and twice its
        /// inverse), the CRC init worker (isInit) and the read worker.
        /// </summary>
        [Fact]
        public void C60R_CrcInit_ThenRead()
        {
            BISCommunicator com = Connect('M', BISSystem.BIS_M, M1);
            // 0x5A with its inverse 0xA5 (0x5A XOR 0xFF) written twice fills addresses 0 to 2.
            Assert.True(com.WriteData(0, 3, Heads.Head1, BlockSize._small, "\x5A\xA5\xA5", false), com.ErrorString);
            // With isInit true this single byte goes to address 3.
            Assert.True(com.WriteData(3, 1, Heads.Head1, BlockSize._small, "\x12", true), com.ErrorString);
            Assert.True(com.ReadData(0, 5, Heads.Head1, BlockSize._small), com.ErrorString);
            // DataString holds one char per byte. ConvertTextToHex shows the three written bytes,
            // the init byte 12, and 4F left from M1.
            Assert.Equal("5A A5 A5 12 4F", Utility.ConvertTextToHex(com.DataString));
        }

        /// <summary>The read-only label: five bytes coded to the eight L-Config bytes and decoded when read.</summary>
        [Fact]
        public void LConfig_WriteMakeReadonlyRead()
        {
            BISCommunicator com = Connect('M', BISSystem.BIS_M, M1);
            byte[] label = { 0xFF, 0x80, 0x01, 0x7F, 0x00 }, coded, decoded;
            // The label covers the edge values 00, 01, 7F, 80 and FF, so any bit lost in the
            // 5-to-8 coding would show in the compare.
            MCDecoder.Encode5bytesto8(label, out coded);
            Assert.True(com.WriteData_LConfig(Heads.Head1, new string(coded.Select(b => (char)b).ToArray())), com.ErrorString);
            Assert.True(com.MakeReadonly_LConfig(Heads.Head1), com.ErrorString);
            // Once made read-only, a second L-Config write must be refused.
            Assert.False(com.WriteData_LConfig(Heads.Head1, "12345678"));
            Assert.True(com.ReadData_LConfig(Heads.Head1), com.ErrorString);
            MCDecoder.Decode8bytesto5(com.DataString.Select(c => (byte)c).ToArray(), out decoded);
            Assert.Equal(label, decoded);
        }

        /// <summary>SetLockWorker sends the view model's payload (range code, 0, on/off, 0) as mask 00 code, action 00 on/off.</summary>
        [Fact]
        public void Lock_MaskRange_ThenUnlock()
        {
            BISCommunicator com = Connect('V', BISSystem.BIS_V, VHeads);
            Assert.True(com.SetLock(Heads.Head1, 0x00, 0x02, 0x00, 0x01), com.ErrorString);    // "Byte 0 - 7"
            // Address 7 is the last byte of the locked range, so the write fails and sets a status
            // error with a message.
            Assert.False(com.WriteData(7, 1, Heads.Head1, BlockSize._small, "a", false));
            Assert.True(com.IsStatusErr && com.ErrorString != "");
            // Address 8 is the first byte past the range and is still writable.
            Assert.True(com.WriteData(8, 1, Heads.Head1, BlockSize._small, "a", false), com.ErrorString);
            Assert.True(com.SetLock(Heads.Head1, 0x00, 0x00, 0x00, 0x00), com.ErrorString);    // "unlock"
            Assert.True(com.WriteData(0, 1, Heads.Head1, BlockSize._small, "a", false), com.ErrorString);
        }

        [Fact]
        public void Parameters_SetThenGet()
        {
            BISCommunicator com = Connect('V', BISSystem.BIS_V, VHeads);
            Assert.Equal("BIS_M BIS_C", string.Join(" ", com.BISV_Headtypes.Take(2)));
            var d = new DeviceSettings();
            // With && the Get runs only if the Set succeeded, so a failed Set cannot pass on stale
            // defaults.
            Assert.True(com.SetDeviceParam(new DeviceSettings(12, 1, true, true, false, true, 2, 3)) && com.GetDeviceParam(ref d), com.ErrorString);
            Assert.Equal("12 1 True True False True 2 3", string.Join(" ", d.deviceParam, d.portMode, d.head1Enabled, d.head2Enabled,
                d.head3Enabled, d.head4Enabled, d.reserved1, d.reserved2));

            var n = new NetworkSettings();
            Assert.True(com.SetNetworkParam(new NetworkSettings(new byte[] { 192, 168, 1, 20 }, new byte[] { 255, 255, 255, 0 },
                new byte[] { 192, 168, 1, 1 }, false)) && com.GetNetworkParam(ref n), com.ErrorString);
            Assert.Equal(new byte[] { 192, 168, 1, 20, 255, 255, 255, 0, 192, 168, 1, 1 }, n.address.Concat(n.netmask).Concat(n.gateway));
            Assert.False(n.isStatic);

            var h = new HeadSettings();
            Assert.True(com.SetHeadParam(Heads.Head2, new HeadSettings(Heads.Head2, 0x21, 30, 3, true, false, 0x100, 64, 1, 2))
                && com.GetHeadParam(Heads.Head2, ref h), com.ErrorString);
            // 0x21 prints as 33 and 0x100 as 256, and headNo prints as its enum name.
            Assert.Equal("Head2 33 30 3 True False 256 64 1 2", string.Join(" ", h.headNo, h.headMode, h.tagType, h.compareCount,
                h.tagPresentStatus, h.customCmd, h.paramStartAddress, h.paramByteLength, h.reserved1, h.reserved2));

            // The 16-byte serial is "SN-0001" followed by zero padding, and the whole buffer must
            // round-trip.
            byte[] serial = new byte[16];
            "SN-0001".Select(c => (byte)c).ToArray().CopyTo(serial, 0);
            var s = new IoLinkSettings();
            Assert.True(com.SetIoLinkParam(new IoLinkSettings(1, 20, 2, 3, 0, 1, 1, 0, 1, new byte[] { 0x01, 0xAB },
                new byte[] { 0x12, 0x34, 0x56 }, 2, 4, serial)) && com.GetIoLinkParam(ref s), com.ErrorString);
            Assert.Equal("1 20 2 3 0 1 1 0 1 2 4", string.Join(" ", s.cycleTimeBase, s.cycleTime, s.port4Func, s.port2Func, s.safeState,
                s.validationType, s.parameterServer, s.parameterUpload, s.parameterDownload, s.outputLength, s.inputLength));
            // The two-byte vendor ID and three-byte device ID are compared as one five-byte
            // sequence.
            Assert.Equal(new byte[] { 0x01, 0xAB, 0x12, 0x34, 0x56 }, s.vendorID.Concat(s.deviceID));
            Assert.Equal(serial, s.serialNumber);
        }

        [Fact]
        public void IoLinkProcessData_WriteOutputsReadInputs()
        {
            BISCommunicator com = Connect('V', BISSystem.BIS_V, VHeads);
            byte[] input = new byte[6];
            // Four bytes go to output offset 3, and six input bytes are read from offset 2. Index
            // 0 is offset 2 (zero), indices 1 to 4 are offsets 3 to 6 (1 to 4), and index 5 is
            // offset 7 (zero), so the reader is expected to echo outputs into inputs at the same
            // offsets.
            Assert.True(com.Write_IOLink_OUT_Buffer(3, 4, new byte[] { 1, 2, 3, 4 }) && com.Read_IOLink_IN_Buffer(2, 6, ref input), com.ErrorString);
            Assert.Equal(new byte[] { 0, 1, 2, 3, 4, 0 }, input);
        }
    }
}
