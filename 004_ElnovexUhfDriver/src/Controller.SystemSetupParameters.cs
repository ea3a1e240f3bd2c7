/*
 * Implements the system-setup side of the controller: tag commands (unselect, EPC read and write,
 * TID read) and numbered device parameters, over two transports picked by Curr_ProtocolType. One
 * transport is the request/response protocol of the two 007 types, addressed by head number. The
 * other is the IOL controller object. Multi-cycle requests resend the same request through
 * SendAndUnwrapResponse until the reply is null, a ProtocolDone flag is set, or the shared
 * DoSkipCommandCycles flag is set, and that flag is cleared before and after each loop. Settings
 * pass as raw byte arrays to ReadParameter/WriteParameter or their _IOL variants, with setters
 * range-checking through Guard and encoding strings as ASCII. Methods bracket their work with
 * Start/Stop traces, but early returns and exceptions skip the Stop trace.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

using Classless.Hasher;

using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Normal;

using Elnovex.IOL_Driver;


namespace Elnovex.Uhf.Driver
{
    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        #region ISystemSetupParameters Members

        /// <summary>
        /// Unselect tag in the field
        /// </summary>
        public void Unselect_007(int headnum)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Unselect_007", "");

            // A negative head number returns at once, before any request is built and without
            // writing the Stop trace.
            if (headnum < 0)
            {
                return;
            }

            // Only the two 007 protocol types send anything; under any other protocol the method
            // only writes its Start and Stop traces.
            if ((Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                T_REQ_Unselect reqObj = new T_REQ_Unselect(headnum);
                Ack respObj = null;


                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Unselect_007", "", reqObj.ToString());


                // Sent once, with no repeat loop; the reply is only traced, so a null reply raises
                // no error and the caller cannot tell it apart from success.
                respObj = (Ack)SendAndUnwrapResponse(reqObj, false);

                if (respObj != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Unselect_007", "", respObj.ToString());
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Unselect_007", "");

        }//Unselect_007

        /// <summary>
        /// Unselect tag in the field
        /// </summary>
        public void Unselect_IOL()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Unselect_IOL", "");


            // Under any protocol other than UHF_IOL nothing is done; under UHF_IOL a false result
            // from UnselectTag becomes a general Exception, and the Stop trace is then not
            // written.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                Boolean Rslt = CommController_IOL_obj.UnselectTag();
                if (!Rslt)
                {
                    throw new Exception("Select has failed!");
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Unselect_IOL", "");

        }//Unselect_IOL


        /// <summary>
        /// Read EPC
        /// </summary>
        public byte[] ReadEPC_007(int headnum)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadEPC_007", "");

            byte[] rslt_ba = null;

            // A negative head number returns null, the same value the caller gets when the
            // protocol matches neither 007 type or no reply arrives.
            if (headnum < 0)
            {
                return rslt_ba;
            }

            if ((Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                T_REQ_ReadEPC reqObj = new T_REQ_ReadEPC(headnum);
                T_RESP_ReadEPC respObj = null;

                // InitClass is called on the response type before the loop, and the loop then
                // polls that type's static ProtocolDone flag rather than a flag on one reply.
                T_RESP_ReadEPC.InitClass();

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadEPC_007", "", reqObj.ToString());

                // Cleared first so that a value left set by an earlier command cannot end this
                // loop after its first send.
                DoSkipCommandCycles = false;
                // Each pass resends the same request; the loop stops on a null reply, on
                // ProtocolDone, or when DoSkipCommandCycles is set outside this method. If the
                // first two replies leave ProtocolDone false and the third sets it, the request
                // goes out three times.
                do
                {
                    respObj = (T_RESP_ReadEPC)SendAndUnwrapResponse(reqObj, false);
                }
                while ((respObj != null) && !((T_RESP_ReadEPC.ProtocolDone) || (DoSkipCommandCycles)));
                // Cleared again so the next multi-cycle command starts with the flag off.
                DoSkipCommandCycles = false;


                if (respObj != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadEPC_007", "", respObj.ToString());

                    // Only the bytes of the last reply are returned; when the loop ended on a null
                    // reply the result stays null.
                    rslt_ba = respObj.ID_Bytes;
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadEPC_007", "");

            return rslt_ba;

        }//Read_EPC_007

        /// <summary>
        /// Read EPC
        /// </summary>
        public byte[] ReadEPC_IOL()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadEPC_IOL", "");

            byte[] rslt_ba = null;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // Returns whatever Read_EPC gives; under any other protocol the result is null.
                rslt_ba = CommController_IOL_obj.Read_EPC();
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadEPC_IOL", "");

            return rslt_ba;

        }//Read_EPC_IOL

        /// <summary>
        /// Write EPC
        /// </summary>
        public void WriteEPC_007(int headnum, byte[] epc_ba)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteEPC_007", "");

            if (headnum < 0)
            {
                return;
            }

            if ((Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                T_REQ_WriteEPC reqObj = new T_REQ_WriteEPC(headnum);
                // The array is attached as given; neither its length nor null is checked here.
                reqObj.EPC_ID_Bytes = epc_ba;
                Ack respObj = null;


                // InitClass is called through the instance, while the loop below polls the static
                // T_REQ_WriteEPC.ProtocolDone flag.
                reqObj.InitClass();

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteEPC_007", "", reqObj.ToString());


                DoSkipCommandCycles = false;
                do
                {
                    respObj = (Ack)SendAndUnwrapResponse(reqObj, false);
                }
                while ((respObj != null) && !((T_REQ_WriteEPC.ProtocolDone) || (DoSkipCommandCycles)));
                DoSkipCommandCycles = false;


                if (respObj != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "WriteEPC_007", "", respObj.ToString());
                }
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteEPC_007", "");

        }//WriteEPC_007

        /// <summary>
        /// Write EPC
        /// </summary>
        public void WriteEPC_IOL(byte[] epc_ba)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "WriteEPC_IOL", "");


            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // A false result is turned into a general Exception, so the Stop trace is skipped
                // on failure.
                if (!CommController_IOL_obj.Write_EPC(epc_ba))
                {
                    throw new Exception("Write EPC has failed!");
                }
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "WriteEPC_IOL", "");


        }//WriteEPC_IOL

        /// <summary>
        /// Read TID
        /// </summary>
        public byte[] ReadTID_007(int headnum)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTID_007", "");

            byte[] rslt_ba = null;

            if (headnum < 0)
            {
                return rslt_ba;
            }

            // The head-number check above applies to both branches, so a negative head returns
            // null even under UHF_IOL. This branch reads through the IOL controller with a fixed
            // length of 8, while ReadTID_IOL passes Current_TID_Length.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                rslt_ba = CommController_IOL_obj.Read_TID(8);
            }
            else
            {
                // Reached for every protocol other than UHF_IOL, not only for the two 007 types.
                T_REQ_ReadTID reqObj = new T_REQ_ReadTID(headnum);
                T_RESP_ReadTID respObj = null;

                Elnovex.Uhf.Driver.Parameters.Normal.T_RESP_ReadTID.InitClass();


                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadTID_007", "", reqObj.ToString());


                DoSkipCommandCycles = false;
                do
                {
                    respObj = (T_RESP_ReadTID)SendAndUnwrapResponse(reqObj, false);
                }
                while ((respObj != null) && !((Elnovex.Uhf.Driver.Parameters.Normal.T_RESP_ReadTID.ProtocolDone) || (DoSkipCommandCycles)));
                DoSkipCommandCycles = false;


                if (respObj != null)
                {
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "ReadTID_007", "", respObj.ToString());

                    rslt_ba = respObj.ID_Bytes;
                }

            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTID_007", "");
            return rslt_ba;

        }//ReadTID_007

        /// <summary>
        /// Read TID
        /// </summary>
        public byte[] ReadTID_IOL()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadTID_IOL", "");

            byte[] rslt_ba = null;
            // The length is taken from Current_TID_Length before the protocol check and is passed
            // as is to Read_TID.
            int LengthTID = Current_TID_Length;

            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                rslt_ba = CommController_IOL_obj.Read_TID(LengthTID);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadTID_IOL", "");

            return rslt_ba;

        }//ReadTID_IOL

        /// <summary>
        /// Checks neither protocol type nor head number; the request is built from netparams and
        /// sent under any protocol.
        /// </summary>
        public void SetNetParam_007(T_NetParams netparams)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "Set_NetParam_007", "");

            T_REQ_SetNetParam reqObj = new T_REQ_SetNetParam(netparams);
            Ack respObj = null;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Set_NetParam_007", "", reqObj.ToString());


            DoSkipCommandCycles = false;
            do
            {
                respObj = (Ack)SendAndUnwrapResponse(reqObj, false);

            }
            while ((respObj != null) && !((reqObj.ProtocolDone) || (DoSkipCommandCycles)));

            // Set to true whenever the loop ends, including when it ended on a null reply.
            IsReboot_proc = true;
            DoSkipCommandCycles = false;


            if (respObj != null)
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "Set_NetParam_007", "", respObj.ToString());
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "Set_NetParam_007", "");

        }//SetNetParam_007

        /// <summary>
        /// Reads parameter 28 and decodes it as ASCII; a null or empty reply gives an empty string,
        /// and bytes above 127 decode as '?'.
        /// </summary>
        public string GetParam_DeviceName_007()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DeviceName_007", "");

            string tmp_str = "";


            byte[] rcv_ba = ReadParameter(28, -1);

            if ((rcv_ba != null) && (rcv_ba.Length > 0))
            {
                tmp_str = System.Text.Encoding.ASCII.GetString(rcv_ba);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DeviceName_007", "");

            return tmp_str;

        }//GetParam_DeviceName_007

        public void SetParam_DeviceName_007(string devname_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DeviceName_007", "");

            // Null or empty names are rejected first, so the 0 to 63 byte range allows 1 to 63
            // characters in effect; a 64-character name fails. ASCII gives one byte per character,
            // and a non-ASCII character still counts as one byte because it is encoded as '?'.
            Guard.ArgumentNotNullOrEmpty(devname_str, "Device Name");
            Guard.ArrayArgumentLengthIsInRange(Encoding.ASCII.GetBytes(devname_str), 0, 63, "Device Name");


            // Encodes the name again; these are the same bytes whose length was just checked.
            byte[] tmp_ba = System.Text.Encoding.ASCII.GetBytes(devname_str);


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DeviceName_007", "", devname_str);


            WriteParameter(28, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DeviceName_007", "");

        }//SetParam_DeviceName_007

        public string GetParam_DeviceLocation_007()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DeviceLocation_007", "");

            string tmp_str = "";


            byte[] rcv_ba = ReadParameter(31, -1);

            if ((rcv_ba != null) && (rcv_ba.Length > 0))
            {
                tmp_str = System.Text.Encoding.ASCII.GetString(rcv_ba);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DeviceLocation_007", "");

            return tmp_str;

        }//GetParam_DeviceLocation_007

        /// <summary>
        /// No Guard here: null passes a null array to WriteParameter, and an empty string passes a
        /// zero-length array, unlike the prefix, suffix and tag-format setters, which turn empty
        /// into null.
        /// </summary>
        public void SetParam_DeviceLocation_007(string devloc_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DeviceLocation_007", "");

            byte[] tmp_ba = null;

            if (devloc_str != null)
            {
                tmp_ba = System.Text.Encoding.ASCII.GetBytes(devloc_str);
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DeviceLocation_007", "", "null");
            }


            WriteParameter(31, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DeviceLocation_007", "");

        }//SetParam_DeviceLocation_007

        public DateTime GetParam_DateTime_007()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DateTime_007", "");

            DateTime currDT = System.DateTime.Now;


            // The returned value is the one T_DateTime decodes from these bytes; it replaces the
            // local clock value set above on every call.
            byte[] rcv_ba = ReadParameter(34, -1);

            T_DateTime outDT = new T_DateTime();
            outDT.ParamBytes_ba = rcv_ba;
            currDT = outDT.Current;


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DateTime_007", "");

            return currDT;

        }//GetParam_DateTime_007

        public void SetParam_DateTime_007(DateTime curr_dt)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DateTime_007", "");

            Guard.ArgumentNotNull(curr_dt, "Date & Time");

            T_DateTime inDT = new T_DateTime(curr_dt);

            byte[] tmp_ba = inDT.ParamBytes_ba;


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DateTime_007", "", inDT.ToString());


            // Set before the write so WriteParameter runs with it on; this method never clears it.
            UseLongCommand_TimeOut = true;
            WriteParameter(34, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DateTime_007", "");

        }//SetParam_DateTime_007

        public T_TimeZone GetParam_TimeZoneName()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_TimeZoneName", "");

            T_TimeZone tzinf = new T_TimeZone();


            byte[] rcv_ba = ReadParameter(32, -1);
            // The raw bytes are handed to T_TimeZone unchecked; their decoding is left to that
            // type.
            tzinf.ParamBytes_ba = rcv_ba;


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_TimeZoneName", "");

            return tzinf;

        }//GetParam_TimeZoneName

        public void SetParam_TimeZoneName(T_TimeZone timezone_obj)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_TimeZoneName", "");

            // Both fields are checked on the caller's object before it is copied; an OffsetUTC of
            // 24 or a DST of 3 is rejected.
            Guard.ArgumentIsInRange<int>(timezone_obj.OffsetUTC, -23, +23, "OffsetUTC");
            Guard.ArgumentIsInRange<int>(timezone_obj.DST, 0, 2, "Daylight Saving");


            // The bytes come from a new T_TimeZone built from the caller's object.
            T_TimeZone req_obj = new T_TimeZone(timezone_obj);
            byte[] data_ba = req_obj.ParamBytes_ba;


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_TimeZoneName", "", req_obj.ToString());


            WriteParameter(32, data_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_TimeZoneName", "");

        }//SetParam_TimeZoneName

        public int GetParam_DefNumOfReads()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefNumOfReads", "");

            int tmp_i = 0;


            byte[] rcv_ba = ReadParameter(35, -1);

            // The first byte is read as 0 to 255; a null or empty reply makes this indexing throw.
            tmp_i = rcv_ba[0];

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefNumOfReads", "");

            return tmp_i;

        }//GetParam_DefNumOfReads

        public void SetParam_DefNumOfReads(int tmp_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefNumOfReads", "");

            // Keeps the byte cast below exact: 200 becomes the byte 0xC8, while an unchecked 300
            // would wrap to 44.
            Guard.ArgumentIsInRange<int>(tmp_i, 0, 255, "Default Number of Reads");


            byte[] data_ba = new byte[1];
            data_ba[0] = (byte)tmp_i;


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefNumOfReads", "", tmp_i.ToString());


            WriteParameter(35, data_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefNumOfReads", "");

        }//SetParam_DefNumOfReads

        public int GetParam_DefNumOfNoReads()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefNumOfNoReads", "");

            int tmp_i = 0;


            byte[] rcv_ba = ReadParameter(36, -1);

            // Same single-byte rule as the number of reads: a null or empty reply throws here.
            tmp_i = rcv_ba[0];

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefNumOfNoReads", "");

            return tmp_i;

        }//GetParam_DefNumOfNoReads

        public void SetParam_DefNumOfNoReads(int tmp_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefNumOfNoReads", "");

            // Same 0 to 255 check, so the value fits one byte.
            Guard.ArgumentIsInRange<int>(tmp_i, 0, 255, "Default Number of No Reads");


            byte[] data_ba = new byte[1];
            data_ba[0] = (byte)tmp_i;


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefNumOfNoReads", "", tmp_i.ToString());


            WriteParameter(36, data_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefNumOfNoReads", "");

        }//SetParam_DefNumOfNoReads

        public Int16 GetParam_DefWaitTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefWaitTime", "");

            Int16 tmp_i2 = 0;

            byte[] rcv_ba = ReadParameter(41, -1);

            // Needs at least two bytes, or BitConverter throws; the bytes are read in the
            // machine's byte order.
            tmp_i2 = BitConverter.ToInt16(rcv_ba, 0);

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefWaitTime", "");

            return tmp_i2;

        }//GetParam_DefWaitTime

        public void SetParam_DefWaitTime(Int16 tmp_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefWaitTime", "");

            // Checked against 0 to 1000 after widening to int; the Int16 type alone would allow up
            // to 32767.
            Guard.ArgumentIsInRange<int>((int)tmp_i, 0, 1000, "Default Wait Time ");


            // Always two bytes in the machine's byte order; on a little-endian machine 500 becomes
            // 0xF4 0x01.
            byte[] data_ba = BitConverter.GetBytes(tmp_i);


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefWaitTime", "", tmp_i.ToString());


            WriteParameter(41, data_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefWaitTime", "");

        }//SetParam_DefWaitTime

        public int GetParam_AsyncScanLoopTime()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_AsyncScanLoopTime", "");


            // -1 is returned only when the reply is null or an exception is caught.
            int tmp_i = -1;

            try
            {
                // Starts as one zero byte, so when the protocol matches none of the three branches
                // the method returns 0, not -1.
                byte[] rcv_ba = new byte[1];

                if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
                {
                    // Both 007 types read parameter 17; the two branches are identical.
                    rcv_ba = ReadParameter(17, -1);
                }
                else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                {
                    rcv_ba = ReadParameter(17, -1);
                }
                else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
                {
                    // The IOL path reads through ReadParameter_IOL with its own numbers instead of
                    // parameter 17.
                    rcv_ba = ReadParameter_IOL(132, 16, -1);
                }

                if (rcv_ba != null)
                {
                    tmp_i = rcv_ba[0];
                }
            }
            catch (Exception x)
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "GetParam_AsyncScanLoopTime", "", x.Message);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_AsyncScanLoopTime", "");

            return tmp_i;

        }//GetParam_AsyncScanLoopTime

        public void SetParam_AsyncScanLoopTime(int tmp_i)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_AsyncScanLoopTime", "");


            // There is no range check; the cast keeps the low eight bits, so 300 is sent as 44 and
            // -1 as 255.
            byte[] data_ba = new byte[1];
            data_ba[0] = (byte)tmp_i;


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefWaitTime", "", tmp_i.ToString());


            // Under a protocol matching none of the three branches nothing is written and no error
            // is raised.
            if (Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)
            {
                WriteParameter(17, data_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
            {
                WriteParameter(17, data_ba, -1);
            }
            else if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                WriteParameter_IOL(132, 16, data_ba, -1);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_AsyncScanLoopTime", "");

        }//SetParam_AsyncScanLoopTime

        public string GetParam_DefaultTagDataFormat()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefaultTagDataFormat", "");

            string tmp_str = "";


            byte[] rcv_ba = ReadParameter(37, -1);

            if ((rcv_ba != null) && (rcv_ba.Length > 0))
            {
                tmp_str = System.Text.Encoding.ASCII.GetString(rcv_ba);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefaultTagDataFormat", "");

            return tmp_str;

        }//GetParam_DefaultTagDataFormat

        public void SetParam_DefaultTagDataFormat(string tmp_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefaultTagDataFormat", "");

            byte[] tmp_ba = null;

            // Null and empty strings both send a null array; any other string goes out as ASCII
            // bytes.
            if (!string.IsNullOrEmpty(tmp_str))
            {
                tmp_ba = System.Text.Encoding.ASCII.GetBytes(tmp_str);
            }

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefaultTagDataFormat", "", tmp_str);

            WriteParameter(37, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefaultTagDataFormat", "");

        }//SetParam_DefaultTagDataFormat

        public string GetParam_DefaultPrefix()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefaultPrefix", "");

            string tmp_str = "";


            byte[] rcv_ba = ReadParameter(38, -1);

            if ((rcv_ba != null) && (rcv_ba.Length > 0))
            {
                tmp_str = System.Text.Encoding.ASCII.GetString(rcv_ba);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefaultPrefix", "");

            return tmp_str;

        }//GetParam_DefaultPrefix

        public void SetParam_DefaultPrefix(string tmp_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefaultPrefix", "");

            byte[] tmp_ba = null;

            // Same null-or-empty rule as the tag data format setter.
            if (!string.IsNullOrEmpty(tmp_str))
            {
                tmp_ba = System.Text.Encoding.ASCII.GetBytes(tmp_str);
            }


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefaultPrefix", "", tmp_str);


            WriteParameter(38, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefaultPrefix", "");

        }//SetParam_DefaultPrefix

        public string GetParam_DefaultSuffix()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefaultSuffix", "");

            string tmp_str = "";


            byte[] rcv_ba = ReadParameter(39, -1);

            if ((rcv_ba != null) && (rcv_ba.Length > 0))
            {
                tmp_str = System.Text.Encoding.ASCII.GetString(rcv_ba);
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefaultSuffix", "");

            return tmp_str;

        }//GetParam_DefaultSuffix

        public void SetParam_DefaultSuffix(string tmp_str)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefaultSuffix", "");

            byte[] tmp_ba = null;

            // Same null-or-empty rule as the tag data format setter.
            if (!string.IsNullOrEmpty(tmp_str))
            {
                tmp_ba = System.Text.Encoding.ASCII.GetBytes(tmp_str);
            }


            Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "SetParam_DefaultSuffix", "", tmp_str);


            WriteParameter(39, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefaultSuffix", "");

        }//SetParam_DefaultSuffix

        public void SetParam_UseLoopFilter(bool onoff)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_UseLoopFilter", "");

            // Writes only when both flags are true; otherwise the call does nothing and raises no
            // error.
            if ((Is007_Protocol == true) &&
                (IsBIS_U_61xx_Connected == true))
            {
                int tmp_i = 0;

                // The flag becomes a single byte, 1 for on and 0 for off, written to parameter
                // 4102.
                if (onoff == true)
                {
                    tmp_i = 1;
                }
                else
                {
                    tmp_i = 0;
                }

                byte[] tmp_ba = new byte[1];
                tmp_ba[0] = (byte)tmp_i;

                WriteParameter(4102, tmp_ba, -1);

            }//if (Is007_Protocol == true)


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_UseLoopFilter", "");

        }//SetParam_UseLoopFilter

        public T_Filter GetParam_DefStaticFilter()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "GetParam_DefStaticFilter", "");

            // Four separate reads of parameters 45 to 48, in order, fill the filter's EPC, TID,
            // minimum RSSI and maximum RSSI.
            T_Filter retFltr = new T_Filter();

            byte[] tmp_ba = ReadParameter(45, -1);
            retFltr.Set_EPC(tmp_ba);

            tmp_ba = ReadParameter(46, -1);
            retFltr.Set_TID(tmp_ba);

            tmp_ba = ReadParameter(47, -1);
            // Both RSSI limits use only the first byte of their reply; a null or empty reply
            // throws here and nothing is returned.
            retFltr.Set_RSSIMin(tmp_ba[0]);

            tmp_ba = ReadParameter(48, -1);
            retFltr.Set_RSSIMax(tmp_ba[0]);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "GetParam_DefStaticFilter", "");

            return retFltr;

        }//GetParam_DefStaticFilter

        public void SetParam_DefStaticFilter(T_Filter filter_obj)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "SetParam_DefStaticFilter", "");

            // The filter's raw EPC and TID arrays are written as they are, in the same 45 to 48
            // order as the getter reads them.
            WriteParameter(45, filter_obj.RAW_EPC_ba, -1);
            WriteParameter(46, filter_obj.RAW_TID_ba, -1);

            byte[] tmp_ba = new byte[1];
            // One one-byte buffer carries both RSSI limits: the minimum is written first, then the
            // same array is refilled with the maximum.
            tmp_ba[0] = filter_obj.RAW_RSSI_Min_b;
            WriteParameter(47, tmp_ba, -1);
            tmp_ba[0] = filter_obj.RAW_RSSI_Max_b;
            WriteParameter(48, tmp_ba, -1);


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "SetParam_DefStaticFilter", "");

        }//SetParam_DefStaticFilter

        public ENum_ComStandards Read_Comstandard_IOL()
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "ReadComstandard", "");


            ENum_ComStandards retComStandard = ENum_ComStandards.UNDEFINED;


            // Under any other protocol UNDEFINED is returned before any read, and the Stop trace
            // is skipped.
            if (Curr_ProtocolType != ENum_ProtocolType.UHF_IOL)
            {
                return retComStandard;
            }

            // Reads through the IOL controller directly, not through ReadParameter_IOL.
            byte[] rcv_ba = CommController_IOL_obj.ReadParam(0x0086, 0x0001);


            // A null or empty reply also returns UNDEFINED early, again without the Stop trace.
            if ((rcv_ba == null) || (rcv_ba.Length == 0))
            {
                return retComStandard;
            }

            // Codes 0 to 4 map to the five known standards; for example 3 gives Australia, and any
            // other byte gives UNDEFINED.
            switch (rcv_ba[0])
            {
                case 0: retComStandard = ENum_ComStandards.ETSI; break;
                case 1: retComStandard = ENum_ComStandards.FCC; break;
                case 2: retComStandard = ENum_ComStandards.Brazil; break;
                case 3: retComStandard = ENum_ComStandards.Australia; break;
                case 4: retComStandard = ENum_ComStandards.CHINA; break;
                default: retComStandard = ENum_ComStandards.UNDEFINED; break;
            }


            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "ReadComstandard", "");


            return retComStandard;

        }//Read_Comstandard_IOL

        #endregion

        #region Locks and speciall properties (singlethreaded, isconnectionalive, currentculture)

        /// <summary>
        /// Reads and writes go through Lock_ConnectionAlive; the setter is private, so only this
        /// class can change the state.
        /// </summary>
        public bool IsConnectionAlive
        {
            get
            {

                lock (Lock_ConnectionAlive)
                {
                    return _isConnectionAlive;
                }
            }

            private set
            {

                // The value is copied first and the lock covers only the assignment, so the trace
                // call runs after the lock is released.
                Boolean tmp_b = value;

                lock (Lock_ConnectionAlive)
                {
                    _isConnectionAlive = tmp_b;
                }

                Tracer.TraceMessDateTime(TraceEventType.Verbose, "Controller", "IsConnectionAlive", "", tmp_b.ToString());
            }
        }

        /// <summary>
        /// A static value shared by every Controller instance and guarded by Lock_CurrentCult.
        /// </summary>
        public static System.Globalization.CultureInfo CurrentCult
        {
            get
            {
                lock (Lock_CurrentCult)
                {
                    return _currentCult;
                }
            }

            set
            {
                lock (Lock_CurrentCult)
                {
                    _currentCult = value;
                    // Changes the culture of the calling thread only; other threads keep their
                    // own, and the getter returns the stored value, not the current thread's
                    // culture.
                    System.Threading.Thread.CurrentThread.CurrentCulture = _currentCult;
                }
            }
        }

        #endregion

    }//Controller


}//Elnovex.Uhf.Driver
