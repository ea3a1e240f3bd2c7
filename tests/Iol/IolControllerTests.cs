/*
 * Exercises T_IOL_Controller against an in-process IolMaster whose tags, parameters, port and
 * master identity come from the Field lines plus extras each test adds. Most tests create the
 * master first and then the controller through Open. Open connects, selects port 1 and initializes
 * the job. Nested using blocks dispose the controller before the master. Expected values are
 * derived from Field, namely TIDs, EPCs and User1's bytes sliced by the lengths the calls pass.
 * Failures are checked through the X_UHF_Exception's ErrType and ErrorCode.
 */
using System;
using System.Linq;
using System.Net;
using System.Text;
using Elnovex.IOL_Driver;
using Elnovex.IOL_Driver.Communication;
using IolMasterStub;
using Xunit;

namespace Elnovex.Tests.Iol
{
    // Each test starts the IO-Link master stand-in (127.0.0.1:1999 -> 2000) in-process and drives it through
    // T_IOL_Controller as 004's Controller does; tests of this collection run one after another (fixed ports).
    [Collection("IolMaster")]
    public class IolControllerTests
    {
        /// <summary>
        /// Tid1 is 12 bytes, Tid2 is 8 bytes, and both EPCs are 12 bytes.
        /// </summary>
        const string Epc1 = "E2801160600002054C2F7A11", Tid1 = "E2801160200012345678ABCD", Epc2 = "3005FB63AC1F3681EC880468", Tid2 = "E2003412013A1700";
        /// <summary>
        /// Byte i is 3·i, at most 141, so no value wraps and any slice is easy to predict.
        /// </summary>
        static readonly byte[] User1 = Enumerable.Range(0, 48).Select(i => (byte)(i * 3)).ToArray();
        /// <summary>
        /// Param 132/4 gives the head's TID length in words, and param 19/0 is the text
        /// ReadParam(19, 0) returns. The master line gives the revisions and the vendor and device
        /// IDs that OpenReadsMasterInfoAndCloseEndsIt expects.
        /// </summary>
        static readonly string[] Field =
        {
            "tag " + Epc1 + " " + Tid1 + " " + BitConverter.ToString(User1).Replace("-", ""),
            "tag " + Epc2 + " " + Tid2 + " 00112233445566778899AABBCCDDEEFF",
            "param 85 0 0001", "param 132 4 04", "param 19 0 \"UHF-HEAD\"", "port 1",
            "station iol-master-7", "master 213 0123 0A0B0C 110",
        };

        /// <summary>
        /// Each pair of hex digits becomes one byte, and an odd trailing digit is dropped.
        /// </summary>
        static byte[] Hex(string s) { return Enumerable.Range(0, s.Length / 2).Select(i => Convert.ToByte(s.Substring(2 * i, 2), 16)).ToArray(); }

        /// <summary>
        /// Extra lines follow Field, so an override such as "param 132 4 06" must win over Field's
        /// value for ReadTidAsLongAsTheHeadsTidLength to pass.
        /// </summary>
        static IolMaster Master(params string[] extra)
        {
            IolMaster m = new IolMaster(Field.Concat(extra));
            m.Start();
            return m;
        }

        static void Connect(T_IOL_Controller c)
        {
            c.Open(new IPEndPoint(IPAddress.Loopback, 1999), new IPEndPoint(IPAddress.Loopback, 2000));
        }

        // Open as 004's Controller.Open does: open, set the head's port, init the job.
        static T_IOL_Controller Open()
        {
            T_IOL_Controller c = new T_IOL_Controller();
            Connect(c);
            // SetPort must come before InitJob, because parameter reads fail until the head's port
            // is selected.
            c.SetPort(1);
            c.InitJob();
            return c;
        }

        /// <summary>
        /// The exception is returned so the caller can inspect ErrType and ErrorCode.
        /// </summary>
        static X_UHF_Exception Fails(Action a) { return Assert.Throws<X_UHF_Exception>(a); }

        [Fact]
        public void OpenReadsMasterInfoAndCloseEndsIt()
        {
            using (Master())
            using (T_IOL_Controller c = new T_IOL_Controller())
            {
                Connect(c);
                Assert.True(c.IsOpened);
                T_Result_MasterInfo info = c.GetMasterInfo();
                Assert.Equal("2.1.3/1.1.0", info.Master_Major_Revision + "." + info.Master_Minor_Revision + "." + info.Master_Build_Revision + "/" +
                    info.IOL_Stack_Major_Revision + "." + info.IOL_Stack_Minor_Revision + "." + info.IOL_Stack_Build_Revision);
                Assert.Equal(Hex("01230A0B0C"), info.VendorId_ba.Concat(info.DeviceId_ba));
                c.Close();
                Assert.False(c.IsOpened);
                // A closed controller returns null here instead of throwing.
                Assert.Null(c.GetMasterInfo());
            }
        }

        [Fact]
        public void OpenWithoutAMasterLeavesTheControllerClosed()
        {
            using (T_IOL_Controller c = new T_IOL_Controller())
            {
                Connect(c);
                // With no master listening, Open does not throw. It only leaves IsOpened false,
                // unlike the PLC case below, which raises an error.
                Assert.False(c.IsOpened);
            }
        }

        [Fact]
        public void PortConfigCarriesTheVendorAndDeviceId()
        {
            var cmd = new Elnovex.IOL_Driver.Communication.CMD.T_CMD_SetPortConfig(2) { VendorID = 0x0123, DeviceID = 0x0A0B0C };
            cmd.Create_Packet();
            // Bytes 13 to 17 hold the IDs big-endian: 0x0123 becomes 01 23 and 0x0A0B0C becomes 0A
            // 0B 0C.
            Assert.Equal(Hex("01230A0B0C"), cmd.BytesToSend.Skip(13).Take(5));
        }

        [Fact]
        public void OpenRefusesMasterHeldByPlc()
        {
            using (Master("plc"))
            using (T_IOL_Controller c = new T_IOL_Controller())
                Assert.Equal(ENum_UHF_IOL_ErrType.PLC_CONNECTION, Fails(() => Connect(c)).ErrType);
        }

        [Fact]
        public void DiscoveryGivesStationAndRevision()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                T_Result_Discovery d = c.Discovery();
                // The station name comes back NUL-padded.
                Assert.Equal("iol-master-7", d.Station_Name.TrimEnd('\0'));
                Assert.Equal("213", d.Master_Major_Revision + d.Master_Minor_Revision + d.Master_Build_Revision);
            }
        }

        [Fact]
        public void SetPortSwitchesToTheHeadsPort()
        {
            using (Master())
            using (T_IOL_Controller c = new T_IOL_Controller())
            {
                Connect(c);
                // Before any SetPort the read fails. It fails again on port 2 and succeeds only on
                // port 1, the head's port in Field.
                Assert.Equal(ENum_UHF_IOL_ErrType.CMD_ALREADERR, Fails(() => c.ReadParam(19, 0)).ErrType);
                c.SetPort(2);
                Assert.Equal(2, c.GetPort());
                Fails(() => c.ReadParam(19, 0));
                c.SetPort(1);
                Assert.Equal(1, c.GetPort());
                Assert.Equal("UHF-HEAD", Encoding.ASCII.GetString(c.ReadParam(19, 0)));
            }
        }

        [Fact]
        public void InitJobLeavesNoReplyForTheNextCall()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                // A second InitJob must consume its own reply, or the following ReadParam would
                // read it.
                c.InitJob();
                Assert.Equal("UHF-HEAD", Encoding.ASCII.GetString(c.ReadParam(19, 0)));
            }
        }

        [Fact]
        public void WriteParamIsReadBackAndUnknownIndexGivesAlReadError()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                c.WriteParam(132, 4, new byte[] { 6 });
                Assert.Equal(new byte[] { 6 }, c.ReadParam(132, 4));
                X_UHF_Exception x = Fails(() => c.ReadParam(0x99, 0));
                Assert.Equal(ENum_UHF_IOL_ErrType.CMD_ALREADERR, x.ErrType);
                // An unknown index gives the AL read error with code 0x11.
                Assert.Equal(0x11u, x.ErrorCode);
            }
        }

        [Fact]
        public void GetTagListGivesTids()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                // An ID length of 8 yields Tid1's first 8 bytes, and only one entry is expected.
                Assert.Equal(new[] { Tid1.Substring(0, 16) }, c.GetTagList(8, false, 1, E_UHF_SubSetType.All).Select(t => BitConverter.ToString(t.ID_bytes).Replace("-", "")));
            }
        }

        [Fact]
        public void SelectNarrowsTheListUnselectEndsItAndUnknownTagIsAJobError()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                X_UHF_Exception x = Fails(() => c.SelectTag(true, Hex("300000000000000000000000")));
                Assert.Equal(ENum_UHF_IOL_ErrType.JOB_ERR, x.ErrType);
                // An EPC not present in Field gives a job error with code 1.
                Assert.Equal(1u, x.ErrorCode);
                byte[] id = Hex(Epc2);
                Assert.True(c.SelectTag(true, id));
                Assert.True(c.SelectTag(true, id));   // the caller's ID keeps its order for the next select
                // Only the selected Epc2 appears in the Selected subset.
                Assert.Equal(Hex(Epc2), c.GetTagList(12, true, 10, E_UHF_SubSetType.Selected).Single().ID_bytes);
                Assert.True(c.UnselectTag());
                Assert.Empty(c.GetTagList(12, true, 10, E_UHF_SubSetType.Selected));
            }
        }

        [Fact]
        public void ReadTidAsLongAsTheHeadsTidLength()
        {
            using (Master("param 132 4 06"))
            using (T_IOL_Controller c = Open())
            {
                c.SelectTag(true, Hex(Epc1));
                // The head's TID length of 6 words is 12 bytes, the whole of Tid1.
                Assert.Equal(Hex(Tid1), c.Read_TID(c.ReadParam(132, 4)[0] * 2));
            }
        }

        [Fact]
        public void WriteEpcChangesTheTag()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                c.SelectTag(true, Hex(Epc1));
                byte[] epc = Hex("111122223333444455556666");
                Assert.True(c.Write_EPC(epc));
                // The caller's EPC array must be left unchanged by the write.
                Assert.Equal(Hex("111122223333444455556666"), epc);
                Assert.Equal(Hex("111122223333444455556666"), c.Read_EPC());
            }
        }

        [Fact]
        public void UserDataIsWrittenAndReadInSlicesAndOutOfRangeIsAJobError()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                c.SelectTag(true, Hex(Epc1));
                Assert.Equal(User1.Skip(2).Take(40), c.ReadUserData(2, 40));
                byte[] data = Enumerable.Range(100, 35).Select(i => (byte)i).ToArray();
                c.WriteUserData(5, data);
                // The 35 bytes cover addresses 5 to 39, and addresses 40 to 47 keep User1's
                // values: 5 + 35 + 8 = 48.
                Assert.Equal(User1.Take(5).Concat(data).Concat(User1.Skip(40)), c.ReadUserData(0, 48));
                // Reading 9 bytes at address 40 would end at 49, past the 48-byte user memory, so
                // the job fails with code 2.
                Assert.Equal(2u, Fails(() => c.ReadUserData(40, 9)).ErrorCode);
            }
        }

        [Fact]
        public void ResetPortRestartsTheHeadWithItsNewBufferLength()
        {
            using (Master())
            using (T_IOL_Controller c = Open())
            {
                c.WriteParam(85, 0, new byte[] { 0, 2 });
                // The new param 85 value must survive the port reset, and after it two tags are
                // listed where Field's value gave one.
                c.ResetPort();
                Assert.Equal(new byte[] { 0, 2 }, c.ReadParam(85, 0));
                Assert.Equal(2, c.GetTagList(12, true, 10, E_UHF_SubSetType.All).Count);
                c.SelectTag(true, Hex(Epc1));
                Assert.Equal(User1.Take(30), c.ReadUserData(0, 30));
            }
        }
    }
}
