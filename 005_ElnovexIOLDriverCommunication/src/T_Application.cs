using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Threading;

using System.Runtime.InteropServices;
using System.Text;

namespace Elnovex.IOL_Driver.Communication
    {
    /// <summary>
    /// Each shared flag and each buffer has its own lock object, so the receive handlers and the
    /// methods that poll the IN frame can reach them from different threads without tearing a
    /// value.
    /// </summary>
    internal class T_Application : IDisposable
        {
        #region -=cConstants=-
        #region Cyclic Buffer
        //=============================Cyclic Buffer Length (Direction: OUTput)====================
        //********************************************************************
        //         param index  |   description                | data format    |
        //******************************************************************** 
        //  0 (2 octet) Control Bits | Status Bits                  | bitfield       |
        //  1 (2 octet) Command Code | Return Code                  | N_commands     |
        //  2 (2 octet) Start Address | high (cnt.) 0xFF or data bytes| with param data|
        //  3 (2 octet) param length | low  (cnt.) 0x00 or data bytes| with param data|
        //  4 (2 octet) 0 or param data byte |0xEE or data bytes| param data|
        //   .     .           .                  |  .  |
        //   .     .           .                |   .  |
        //   .     .           .                |   .  |
        // 28//32 (2 octet) Control Byte2/End Delimiter |Status Byte2/End Delimiter| 
        //*********************************************************** 

        internal const ushort MAX_DATA_LENGTH = 8192;
        internal const ushort MAX_PARAM_DATA_LENGTH = 1024;
        /// <summary>
        /// Upper bound for a tag ID in bytes; GetTagList and Read_EPCTID clip reported ID sizes to
        /// it, and a clipped 64-byte EPC gets its real length from its first two bytes.
        /// </summary>
        internal const ushort MAX_ID_LENGTH = 64;

        /// <summary>
        /// Class name passed to every trace call in this class.
        /// </summary>
        const string CL_Name_str = "T_Application";
        #endregion//Cyclic Buffer

        #endregion//Constants

        #region -=cFields=-
        /// <summary>
        /// Sends frames and requests and raises the BytesReceived_* events handled at the end of
        /// the class; Dispose(true) disposes it and sets it to null, after which the ?. calls and
        /// null-checked writes here do nothing.
        /// </summary>
        T_Session IOL_Session_obj;
        /// <summary>
        /// Set once by Dispose(bool); OnDisconnected checks it so that a disconnect after disposal
        /// is only traced.
        /// </summary>
        bool IsDisposed;

        /// <summary>
        /// Byte offsets in the cyclic frames. Byte 0 carries the control bits going out and the
        /// status bits coming in; SetHandshakeBit copies byte 0 into the last byte, and
        /// IsHandshakeBitSet expects the same mirror in every IN frame.
        /// </summary>
        const uint OUT_CONTROL_BITS_POSITION = 0;
        const uint OUT_COMMAND_BYTE_POSITION = 1;
        const uint OUT_STARTADDRESS_POSITION = 2;
        const uint OUT_USERDATA_POSITION = 1;

        const uint IN_CONTROL_BITS_POSITION = 0;
        const uint IN_STATUS_BYTE_POSITION = 1;
        const uint IN_DATA_POSITION = 1;

        /// <summary>
        /// Cyclic frames of CycLengthOUT and CycLengthIN bytes, guarded by lock_DataOUT and
        /// lock_DataIN; SetPort replaces both arrays when the frame length changes, and
        /// OnBytesReceived_DataIN_Buffer overwrites the IN frame with each reply.
        /// </summary>
        byte[] DataIN_Buffer;
        byte[] DataOUT_Buffer;

        //Transmission management
        bool Toggle_IN_bln = false;

        //Class members
        readonly object lock_DataOUT = new object();
        readonly object lock_DataIN = new object();


        /// <summary>
        /// Frame lengths in bytes: 32 at construction, set to 16 or 32 by SetPort from the head's
        /// reply. The payload per slice is the length minus two, since byte 0 and the last byte
        /// hold the bits: 30 bytes at 32, 14 at 16.
        /// </summary>
        uint CycLengthOUT = 32;
        uint CycLengthIN = 32;
        /// <summary>
        /// Loop conditions of the Wait* methods. Both start true and nothing in this class changes
        /// them, so each wait ends at its deadline; IsTimeOut false would keep polling past the
        /// deadline, and WaitFlag false would end the loop after one pass and throw.
        /// </summary>
        bool IsTimeOut = true;
        bool WaitFlag = true;

        readonly object lock_CurrentPort = new object();
        /// <summary>
        /// Master port used by every session call; it is 255 until SetPort or PortOff is given a
        /// value other than 0xFFFF.
        /// </summary>
        ushort _currentPort = 255;
        /// <summary>
        /// The backing fields below are read and written only through the lock-guarded properties
        /// that follow.
        /// </summary>
        readonly object lockCommand_OK = new object();
        bool _command_OK = false;
        readonly object lockSkipCycles = new object();
        bool _skipCycles = false;
        readonly object lock_IsCyclicBuff_ERR = new object();
        bool _isCyclicBuff_ERR = false;
        readonly object lock_IsJob_ERR = new object();
        bool _isJob_ERR = false;
        #endregion//Fields

        #region -=cProperties=-
        //========= Controller part of communication buffers ==========
        internal ushort CurrentPort
            {
            get
                {
                lock (lock_CurrentPort)
                    {
                    return this._currentPort;
                    }
                }
            set
                {
                lock (lock_CurrentPort)
                    {
                    this._currentPort = value;
                    }
                }
            }

        /// <summary>
        /// Confirmation flag between requests and replies: WaitForConf, or Open before sending,
        /// clears it, and every OnBytesReceived_* handler sets it to true when a reply of any kind
        /// arrives, including one that carries an error.
        /// </summary>
        internal bool Command_OK
            {
            get
                {
                lock (lockCommand_OK)
                    {
                    return this._command_OK;
                    }
                }
            set
                {
                lock (lockCommand_OK)
                    {
                    this._command_OK = value;
                    }
                }
            }

        /// <summary>
        /// When true, the slice loops of ExecuteCommand and every Wait* method stop early;
        /// OnDisconnected sets it and nothing in this class clears it, so later commands on this
        /// instance still send their frames but skip the bit waits and return NOK_ERROR.
        /// </summary>
        internal bool SkipCycles
            {
            get
                {
                lock (lockSkipCycles)
                    {
                    return this._skipCycles;
                    }
                }
            set
                {
                lock (lockSkipCycles)
                    {
                    this._skipCycles = value;
                    }
                }
            }

        /// <summary>
        /// Set by IsHandshakeBitSet when byte 0 and the last byte of the IN frame differ and
        /// cleared at the start of each ExecuteCommand; while it is set, the mismatch warning is
        /// not traced again.
        /// </summary>
        internal bool IsCyclicBuff_ERR
            {
            get
                {
                lock (lock_IsCyclicBuff_ERR)
                    {
                    return this._isCyclicBuff_ERR;
                    }
                }
            set
                {
                lock (lock_IsCyclicBuff_ERR)
                    {
                    this._isCyclicBuff_ERR = value;
                    }
                }
            }

        /// <summary>
        /// Set whenever IsHandshakeBitSet sees AF; InitJob and CancelJob clear it. The Wait*
        /// methods throw on AF on their own, without reading this flag.
        /// </summary>
        internal bool IsJob_ERR
            {
            get
                {
                lock (lock_IsJob_ERR)
                    {
                    return this._isJob_ERR;
                    }
                }
            set
                {
                lock (lock_IsJob_ERR)
                    {
                    this._isJob_ERR = value;
                    }
                }
            }

        #endregion//Properties

        //Default Failsave Settings: local values
        int TIMEOUT_RESULTREADY = 10000;//ms, used for Read/Write and Select/Unselect
        /// <summary>
        /// TIMEOUT_ACK bounds WaitForAck and WaitForToggleInvert, is also the number of 1 ms sleeps
        /// WaitForConf allows, and is the pause ResetPort makes between switching the port off and
        /// on; TIMEOUT_RESULTREADY bounds WaitForResultReady.
        /// </summary>
        int TIMEOUT_ACK = 1000;//ms, used for Read/Write and Select/Unselect
        /// <summary>
        /// Pause between polls in the Wait* loops and after each OUT slice; WAIT_PROC_STEP_DURATION
        /// is the pause before the header frame of a variable-length reply is requested.
        /// </summary>
        int WAIT_LOOP_DURATION = 100;//ms
        int WAIT_PROC_STEP_DURATION = 100;//ms

        /// <summary>
        /// Latest results stored by the receive handlers; Read_Param, Write_Param, Discovery,
        /// GetPortConfig and GetMasterInfo use whichever object is present after WaitForConf, so a
        /// reply that does not arrive in time leaves the previous result in place.
        /// </summary>
        T_Result_ISDU Curr_ISDU_obj = new T_Result_ISDU();
        T_Result_Discovery Curr_Discovery_obj = new T_Result_Discovery();
        T_Result_PortConfig Curr_PortConfig_obj = new T_Result_PortConfig();
        T_Result_MasterInfo Curr_MasterInfo_obj = new T_Result_MasterInfo();
        T_Result_Standard Curr_Standard_obj = new T_Result_Standard();

        #region -=cMethods=-
        #region IO-Link Methods
        /// <summary>
        /// Allocates 32-byte frames before any port is chosen, creates the session for the two
        /// endpoints and subscribes every reply handler; this constructor sends nothing itself.
        /// </summary>
        internal T_Application(IPEndPoint sender_endPoint, IPEndPoint listener_endpoint)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, CL_Name_str, String.Empty);
            lock (lock_DataOUT)//Init buffer
                {
                this.DataOUT_Buffer = new byte[(int)this.CycLengthOUT];//Output Buffer for exchange data
                }
            lock (lock_DataIN)//Init buffer
                {
                this.DataIN_Buffer = new byte[(int)this.CycLengthIN];//Input Buffer for exchange data
                }

            this.IOL_Session_obj = new T_Session(sender_endPoint, listener_endpoint);
            // Each subscription handles one reply type, and each handler ends by setting
            // Command_OK, which is what WaitForConf waits for.
            this.IOL_Session_obj.BytesReceived_DataIN_Buffer += this.OnBytesReceived_DataIN_Buffer;
            this.IOL_Session_obj.BytesReceived_ProcessData += this.OnBytesReceived_ProcessData;
            this.IOL_Session_obj.BytesReceived_ISDU += this.OnBytesReceived_ISDU;
            this.IOL_Session_obj.BytesReceived_Discovery += this.OnBytesReceived_Discovery;
            this.IOL_Session_obj.BytesReceived_PortConfig += this.OnBytesReceived_PortConfig;
            this.IOL_Session_obj.BytesReceived_MasterInfo += this.OnBytesReceived_MasterInfo;
            this.IOL_Session_obj.BytesReceived_Standard += this.OnBytesReceived_Standard;
            // A disconnect raises SkipCycles and is passed on through App_Disconnected_event.
            this.IOL_Session_obj.Session_Disconnected_event += this.OnDisconnected;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, CL_Name_str, String.Empty);
            }

        /// <summary>
        /// The finalizer calls Dispose(false), which only marks the instance disposed and leaves
        /// the managed session alone, following the usual dispose pattern.
        /// </summary>
        ~T_Application()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "~T_Application", String.Empty);
            // Finalizer calls Dispose(false)
            Dispose(false);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "~T_Application", String.Empty);
            }

        /// <summary>
        /// The IsDisposed check makes the body run once, so repeated calls only trace. With
        /// disposing true the session is disposed and the reference cleared; with false only the
        /// flag is set.
        /// </summary>
        private void Dispose(bool disposing)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose2", String.Empty);
            if (!IsDisposed)
                {
                if (disposing)
                    {
                    // Dispose managed resources
                    this.IOL_Session_obj.Dispose();
                    this.IOL_Session_obj = null;
                    }

                IsDisposed = true;
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose2", String.Empty);
            }

        /// <summary>
        /// GC.SuppressFinalize is not called, so the finalizer still runs later and, finding
        /// IsDisposed set, only traces; GC.Collect forces a full collection once the session is
        /// released.
        /// </summary>
        public void Dispose()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose1", String.Empty);
            this.Dispose(true);

            GC.Collect();
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose1", String.Empty);
            }

        //Set buffers zero
        private void CleanUp_CyclicBuffers()
            {
            // Zeroes both frames in place under their own locks and skips a null buffer; SetPort
            // calls it right after allocating new arrays.
            int i = 0;
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer != null)
                    {
                    for (i = 0; i < DataOUT_Buffer.Length; i++)
                        {
                        DataOUT_Buffer[i] = 0x00;
                        }
                    }
                }
            lock (lock_DataIN)
                {
                if (DataIN_Buffer != null)
                    {
                    for (i = 0; i < DataIN_Buffer.Length; i++)
                        {
                        DataIN_Buffer[i] = 0x00;
                        }
                    }
                }
            }
        #endregion //IO-Link Methods

        #region Master Commands

        //This is the common function for all commands
        //Input parameters: OUT/IN Data Buffer 
        private E_ResultCode ExecuteCommand(E_CommandCode __code, byte[] __out_data_bytes, ushort __out_data_length,
                                     byte[] __in_data_bytes, ushort __in_data_length)
            {
            // Runs one command over the cyclic frames; the caller has already written the command
            // code and its parameters into DataOUT_Buffer[1..]. Order: set the job bit and send,
            // wait for AA, send OUT data in slices gated by inversions of TO and answered by
            // inverting TI, wait for AE, read IN data in slices the same way, then clear job and
            // TI, send, and wait for AA and AE to drop. A job error or a timeout in any wait
            // throws, so callers get either an exception or a result code.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "ExecuteCommand", String.Empty);
            // Clears the mirror-error flag so that a damaged frame during this command is traced
            // once.
            this.IsCyclicBuff_ERR = false;
            int slice_cnt = 0;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, __code.ToString());
            uint bytes_sent = 0, sl_len_ui = Math.Min(__out_data_length, this.CycLengthOUT);

            // TO level from the IN frame received so far; each OUT slice waits for the opposite
            // level and then flips this copy, so that the next slice waits for the next inversion.
            bool toggleout_bln = this.Is_ToggleOUT();

            //Ack#=0
            //All data bits in the Command frame, which concern toggling, (Toggle_IN_bln, Toggle_OUT_bln) are set zero
            //New command could be activated
            //The app job state bit is automatically zero
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "start job");
            // Changes only the local frame; the write below sends the job bit together with the
            // prepared command bytes.
            this.SetJob(true);

            //Activate the already prepared command
            lock (lock_DataOUT)
                {
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                }
            // The confirmation result is not checked here; the following wait polls the status
            // bits through fresh frames itself.
            this.WaitForConf();//Command

            this.WaitForAck(true, "#1. Waiting for: E_StatusBits.AA");//Wait for device to recognize the command

            //write data slices to Controller
            if (__out_data_length > 0)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "write out data slices:, number of data bytes to write: " + __out_data_length.ToString());
                slice_cnt = 0;

                // Slice loop. With a 32-byte frame and 70 bytes to send, the slices are 30, 30 and
                // 10 bytes and bytes_sent ends at 70; a 16-byte frame gives 14-byte slices, so 70
                // bytes take 5 slices.
                while (!this.SkipCycles && (bytes_sent < __out_data_length))
                    {
                    //clear OUT cyclic bufer data before use
                    for (int i = 1; i < (this.CycLengthOUT - 1); i++)
                        {
                        // Clears payload bytes 1 to length-2 and keeps byte 0 and its mirror, so a
                        // short last slice carries zeros after its data; this also wipes the
                        // command bytes, which the first write has already sent.
                        this.DataOUT_Buffer[i] = 0x00;
                        }

                    //Toggleout_bln:  master kept toggle - to maintain communication      
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "write slice loop: " + slice_cnt.ToString());
                    // Gate for each slice: it proceeds only once TO reaches the opposite of
                    // toggleout_bln, and the local copy is flipped right after so that the next
                    // slice waits for the next change.
                    this.WaitForToggleInvert(!toggleout_bln, "#2. Waiting for: E_StatusBits.TO"); //Slave has read the data slice
                    toggleout_bln = !toggleout_bln;

                    sl_len_ui = Math.Min(__out_data_length - bytes_sent, this.CycLengthOUT - 2); //max. 30 bytes

                    //Data slice
                    lock (lock_DataOUT)
                        {
                        // Payload starts at byte 1, after the control byte; bytes_sent is the read
                        // offset into the caller's array, which must hold at least
                        // __out_data_length bytes or Array.Copy throws.
                        Array.Copy(__out_data_bytes, (int)bytes_sent, DataOUT_Buffer, 1, sl_len_ui);
                        }
                    //out buffer: 32=1(ControlBits)+len(data slice)+1(StatusBits)

                    this.Invert_ToggleIN();//Master Toggles output data -> Slave toggles with ack

                    // This write carries the new slice and the inverted TI bit together in one
                    // frame.
                    lock (lock_DataOUT)
                        {
                        if (this.IOL_Session_obj != null)
                            {
                            this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                            }
                        }
                    this.WaitForConf();//Data

                    bytes_sent += sl_len_ui;
                    ++slice_cnt;
                    // Fixed pause after every slice, so sending n slices takes at least n times
                    // WAIT_LOOP_DURATION on top of the waits.
                    Thread.Sleep(this.WAIT_LOOP_DURATION);
                    }
                }//<--write Controller

            //Result is present in the DL-Device -> OUT/IN buffer
            this.WaitForResultReady(true, "#3. Waiting for: E_StatusBits.AE");

            //read data
            if (__in_data_length > 0)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "start read data slices");

                // Only these four commands wait for one more TO inversion before their reply is
                // read; any other command reads the IN frame as it stands after AE.
                switch (__code)
                    {
                    case E_CommandCode.READ_USER_DATA:
                    case E_CommandCode.BULK_READ_USER_DATA:
                    case E_CommandCode.BULK_READ_USER_DATA_24:
                    case E_CommandCode.GET_TAGLIST: //all these functions need toggling
                        {
                        this.WaitForToggleInvert(!toggleout_bln, "#4. Waiting for: E_StatusBits.TO");
                        break;
                        }
                    default:
                        {
                        //none toggle command
                        break;
                        }
                    }


                //read (byte)tag count, tag offset, all ID byte count per tag (8,12..64),just add it for first read
                uint tmp_intag_len_ui = __in_data_length;

                // For variable-length replies the real length comes from the head: after a short
                // pause a fresh IN frame is requested and its first payload bytes are read as a
                // header. Any other command keeps the caller's __in_data_length.
                if (__code == E_CommandCode.GET_TAGLIST)
                    {
                    //Every time add 100 ms because the slower RFID heads
                    Thread.Sleep(this.WAIT_PROC_STEP_DURATION);
                    this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                    this.WaitForConf();//Data

                    uint tmp_tagcount_ui = 0, tmp_tagid_len_ui = 0;
                    lock (lock_DataIN)
                        {
                        tmp_tagcount_ui = this.DataIN_Buffer[1]; //tag count
                        tmp_tagid_len_ui = this.DataIN_Buffer[2]; //tag ID length
                        }

                    // Tag-list length is tag count times ID length plus the two header bytes,
                    // which are copied to the caller too. Example: 3 tags of 12 bytes give 3*12+2
                    // = 38 bytes, read as slices of 30 and 8 on a 32-byte frame.
                    tmp_intag_len_ui = tmp_tagcount_ui * tmp_tagid_len_ui + 2; //"2= all ID len bytes byte count per tag (8,12..64)+ tag count,

                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty,
                        "GET_TAGLIST: " + "tag count: " + tmp_tagcount_ui.ToString() + ", " +
                        "tagID length: " + tmp_tagid_len_ui.ToString() + ", " +
                        "all ID bytes count: " + tmp_intag_len_ui.ToString());

                    }
                else if (__code == E_CommandCode.BULK_READ_USER_DATA || __code == E_CommandCode.BULK_READ_USER_DATA_24)
                    {
                    //Every time add 100 ms because the slower RFID heads
                    Thread.Sleep(this.WAIT_PROC_STEP_DURATION);
                    this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                    this.WaitForConf();//Data

                    uint tmp_resp_count = 0, tmp_bytes_count = 0;
                    lock (lock_DataIN)
                        {
                        tmp_resp_count = this.DataIN_Buffer[1]; //tag count
                        tmp_bytes_count = this.DataIN_Buffer[2]; //number of bytes to read -1{0 -> 1 bytes,255 -> 256 bytes}
                        tmp_bytes_count += (((uint)this.DataIN_Buffer[3]) << 8);
                        }
                    // Restores the real per-response byte count from the count-minus-one value
                    // sent by the head.
                    ++tmp_bytes_count; //number of bytes per response 

                    String cmd_str = "BULK_READ_USER_DATA";
                    if (__code == E_CommandCode.BULK_READ_USER_DATA_24)
                        {
                        cmd_str = "BULK_READ_USER_DATA_24";
                        }

                    // Total is responses times bytes per response plus the three header bytes.
                    // Example: IN[1]=2, IN[2]=15, IN[3]=0 give 16 bytes per response and 2*16+3 =
                    // 35 bytes to read.
                    tmp_intag_len_ui = tmp_resp_count * tmp_bytes_count + 3; //data bytes + real data count byte + number of returned response

                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty,
                       cmd_str + " tag count: " + tmp_resp_count.ToString() + ", " +
                       "bytes count per Tag: " + (tmp_bytes_count - 1).ToString() + ", " +
                       "all  bytes count: " + tmp_intag_len_ui.ToString());
                    }

                else if (__code == E_CommandCode.READ_PARAM)
                    {
                    //Every time add 100 ms because the slower RFID heads
                    Thread.Sleep(this.WAIT_PROC_STEP_DURATION);
                    this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                    this.WaitForConf();//Data

                    uint tmp_resp_count = 0;
                    lock (lock_DataIN)
                        {
                        tmp_resp_count = this.DataIN_Buffer[1];
                        }

                    // The count byte is copied along with the data it counts, so IN[1]=4 means 5
                    // bytes are read, the count landing at index 0 of the caller's array.
                    tmp_intag_len_ui = tmp_resp_count + 1; //"+ 1 real data count byte + (user)data bytes
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty,
                       "READ_PARAM param bytes count: " + tmp_resp_count.ToString());
                    }
                else if (__code == E_CommandCode.READ_EPC || __code == E_CommandCode.READ_TID)
                    {
                    //Every time add 100 ms because the slower RFID heads
                    Thread.Sleep(this.WAIT_PROC_STEP_DURATION);
                    this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                    this.WaitForConf();//Data
                    lock (lock_DataIN)
                        {
                        if (__code == E_CommandCode.READ_EPC)
                            {
                            // IN[1] is the ID length and is copied too, so the caller finds the
                            // length at index 0 and the ID after it; IN[1]=12 reads 13 bytes.
                            tmp_intag_len_ui = this.DataIN_Buffer[1] + 1u; //all parameters in epc tag read
                            }
                        else if (__code == E_CommandCode.READ_TID)
                            {
                            // TID replies read one full frame payload, 30 bytes for 32-byte frames
                            // or 14 for 16-byte ones, whatever length the caller passed.
                            tmp_intag_len_ui = this.CycLengthOUT - 2; //all parameters in epc tag read
                            }
                        }
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty,
                          __code.ToString() + "_ID count: " + tmp_intag_len_ui.ToString());

                    }

                // The reported length is clipped to the destination array; a null destination
                // gives 0, so the read loop does not run.
                uint in_capacity_ui = (__in_data_bytes == null) ? 0u : (uint)__in_data_bytes.Length;
                if (tmp_intag_len_ui > in_capacity_ui)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "ExecuteCommand", String.Empty,
                        "Reported data length (" + tmp_intag_len_ui.ToString() + ") exceeds input buffer length (" + in_capacity_ui.ToString() + ")");
                    tmp_intag_len_ui = in_capacity_ui;
                    }

                // The toggle baseline for the read loop is taken fresh from the current IN frame
                // instead of the value tracked during the OUT slices.
                toggleout_bln = this.Is_ToggleOUT(); //dirty hack, it is a must
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "read in data slices, number of data bytes to read: " + tmp_intag_len_ui.ToString());

                // The first slice copies the IN frame already present, which for the
                // variable-length commands is the header frame read above; each slice takes at
                // most length-2 bytes starting at IN byte 1.
                slice_cnt = 0;
                uint offset_tmp_ui = 0, tmp_len_ui = 0;
                // out = ctl+data+status = 1 + data + 1 = 32 bytes
                while (!this.SkipCycles && (offset_tmp_ui < tmp_intag_len_ui))
                    {
                    tmp_len_ui = Math.Min(tmp_intag_len_ui - offset_tmp_ui, this.CycLengthIN - 2);
                    //in = ctl+in+status = 1+data+1 = 32 bytes
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "ExecuteCommand", String.Empty, "read slice loop: " + slice_cnt.ToString() +
                        ", offset: " + offset_tmp_ui.ToString() + ", length: " + tmp_len_ui.ToString() + ", remained: " + (tmp_intag_len_ui - offset_tmp_ui - tmp_len_ui).ToString());
                    //Read data
                    lock (lock_DataIN)
                        {
                        // The destination offset grows by each slice; since the length was clipped
                        // to the destination capacity, offset plus slice length stays inside
                        // __in_data_bytes.
                        Array.Copy(DataIN_Buffer, 1, __in_data_bytes, offset_tmp_ui, tmp_len_ui);
                        }

                    offset_tmp_ui += tmp_len_ui;

                    // Inverting TI and sending the OUT frame acknowledges the slice just copied.
                    this.Invert_ToggleIN();//Master Toggles output data -> Slave toggles with ack

                    lock (lock_DataOUT)
                        {
                        if (this.IOL_Session_obj != null)
                            {
                            this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                            }
                        }
                    this.WaitForConf();//Data

                    // After the last slice only the AE wait below runs, with no TO wait; every
                    // earlier slice waits for TO to change first.
                    if (offset_tmp_ui < tmp_intag_len_ui)
                        {
                        //If there are no more data, the device wouldn't toggle the IN
                        this.WaitForToggleInvert(!toggleout_bln, "#4. Waiting for: E_StatusBits.TO");
                        toggleout_bln = !toggleout_bln;
                        }
                    this.WaitForResultReady(true, "#3b2. Waiting for: E_StatusBits.AE"); //busy state // read the next cycle

                    ++slice_cnt;

                    }//<--read Controller
                }
            // Closing handshake: clear the job bit and TI, send once, then wait for AA and AE to
            // read false before the command counts as finished.
            this.SetJob(false);

            // TI is forced to false rather than inverted, so the frame and Toggle_IN_bln start the
            // next command from the same known level.
            this.Set_ToggleIN(false);

            lock (lock_DataOUT)
                {
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                }

            this.WaitForConf();//Data

            //Ack#=0
            //Check Acknowledge -> command finished
            this.WaitForAck(false, "#5. Waiting for: E_StatusBits.AA");
            this.WaitForResultReady(false, "#6. Waiting for: E_StatusBits.AE");

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ExecuteCommand", String.Empty);
            // A command cut short by SkipCycles returns NOK_ERROR. Other failures are reported by
            // the exceptions thrown from the wait methods.
            return this.SkipCycles ? E_ResultCode.NOK_ERROR : E_ResultCode.OK_RESULTS;
            }

        /// <summary>
        /// Select writes the ID type to byte 2, the ID length (low byte only) to byte 3 and zeros
        /// to bytes 4 to 6, and ExecuteCommand then sends the ID bytes as OUT slices. Unselect
        /// sends the command code alone. cycle_buff_len_i only feeds the trace.
        /// </summary>
        private E_ResultCode Exec_Select_UnSelect(
            bool isSelect, E_UHF_TagID_Type __tagidtype,
            byte[] __out_data_bytes, ushort __out_data_length,
            byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_Select_UnSelect", string.Empty);
            E_ResultCode result = E_ResultCode.OK;
            String func_name_str = "";
            E_CommandCode cmd_code_en = E_CommandCode.NONE;
            int cycle_buff_len_i = 0;

            // A null frame makes this method return before sending, with E_ResultCode.OK, which
            // differs from the OK_RESULTS a completed ExecuteCommand returns and which the public
            // wrappers compare against.
            lock (lock_DataIN)
                {
                if (this.DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (this.DataOUT_Buffer == null)
                    return result;
                }

            if (isSelect)
                {
                cmd_code_en = E_CommandCode.SELECT;
                func_name_str = "Exec_Select"; //Select command prepare
                }
            else
                {
                cmd_code_en = E_CommandCode.UNSELECT;
                func_name_str = "Exec_UnSelect"; //UnSelect command prepare
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                this.DataOUT_Buffer[1] = (byte)cmd_code_en;
                if (isSelect)
                    {
                    this.DataOUT_Buffer[2] = (byte)__tagidtype; //0x01 -> EPC, 0x02 -> TID, ( reserved[3,7]); 
                    this.DataOUT_Buffer[3] = (byte)__out_data_length; //0x08, 0x0C, 0x10, ..0x48

                    this.DataOUT_Buffer[4] = 0x00; //Select command ID 
                    this.DataOUT_Buffer[5] = 0x00;
                    this.DataOUT_Buffer[6] = 0x00;
                    cycle_buff_len_i = 6;
                    }
                else
                    {
                    cycle_buff_len_i = 1;
                    }
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "Exec_Select_UnSelect", string.Empty,
            func_name_str + ", command length: " + cycle_buff_len_i.ToString());//our command length

            result = this.ExecuteCommand(cmd_code_en, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_Select_UnSelect", string.Empty);
            return result;
            }

        /// <summary>
        /// WRITE_EPC puts the EPC length (low byte) in frame byte 2, and ExecuteCommand sends the
        /// EPC bytes as OUT slices; no reply data is read when __in_data_length is 0.
        /// </summary>
        private E_ResultCode Exec_Write_EPC(byte[] __out_data_bytes, ushort __out_data_length, byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_Write_EPC", String.Empty);
            E_ResultCode result = E_ResultCode.OK;
            E_CommandCode cmd_code_en = E_CommandCode.WRITE_EPC;
            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return result;
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                this.DataOUT_Buffer[1] = (byte)cmd_code_en;
                this.DataOUT_Buffer[2] = (byte)(__out_data_length);
                }
            result = this.ExecuteCommand(cmd_code_en, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_Write_EPC", String.Empty);
            return result;
            }

        /// <summary>
        /// Frame bytes 2 to 5 carry the ID type, the maximum tag count as a low byte (300 becomes
        /// 44), the subset type and a zero. The reply length comes from the head's header, clipped
        /// to __in_data_bytes, not from __in_data_length.
        /// </summary>
        private E_ResultCode Exec_GetTagList(
            E_UHF_TagID_Type __tagidtype, int __maxtagcount, E_UHF_SubSetType __subsettype,
            byte[] __out_data_bytes, ushort __out_data_length, byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_GetTagList", String.Empty);
            E_ResultCode result = E_ResultCode.OK;
            E_CommandCode cmd_code_en = E_CommandCode.GET_TAGLIST;

            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return result;
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                this.DataOUT_Buffer[1] = (byte)cmd_code_en;
                this.DataOUT_Buffer[2] = (byte)__tagidtype;
                this.DataOUT_Buffer[3] = (byte)(__maxtagcount); //max tags
                this.DataOUT_Buffer[4] = (byte)__subsettype;
                this.DataOUT_Buffer[5] = 0x00;
                }
            result = this.ExecuteCommand(cmd_code_en, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_GetTagList", String.Empty);
            return result;
            }
        /// <summary>
        /// GET_NUMOFTAGS sends 0x01 in byte 2 when isSelect is true and 0x00 otherwise;
        /// ExecuteCommand derives no length for this code, so the reply is read with the caller's
        /// length.
        /// </summary>
        private E_ResultCode Exec_GetNumOfTags(bool isSelect,
            byte[] __out_data_bytes, ushort __out_data_length,
            byte[] __in_data_bytes, ushort __in_data_length
            )
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_GetNumOfTags", string.Empty);
            E_ResultCode result = E_ResultCode.OK;
            E_CommandCode cmd_code_en = E_CommandCode.GET_NUMOFTAGS;
            byte selected_only_by = 0x00;
            if (isSelect) { selected_only_by = 0x01; }

            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return result;
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                this.DataOUT_Buffer[1] = (byte)cmd_code_en;
                this.DataOUT_Buffer[2] = selected_only_by;

                }
            result = this.ExecuteCommand(cmd_code_en, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_GetNumOfTags", String.Empty);
            return result;
            }

        //Call with READ_USER_DATA, WRITE_USER_DATA//WR READ
        private E_ResultCode Exec_ReadWrite_UData(
            E_CommandCode __code,
            ushort __userdata_startaddress_ui, ushort __user_data_length_ui,
            byte[] __out_data_bytes, ushort __out_data_length,
            byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_ReadWrite", String.Empty);
            // BitConverter follows host byte order, so on a little-endian host a start address of
            // 0x0102 gives DataOUT_Buffer[2]=0x02 and [3]=0x01, and the length is split the same
            // way into bytes 4 and 5.
            byte[] startaddress_ba = BitConverter.GetBytes(__userdata_startaddress_ui);
            byte[] datalength_ba = BitConverter.GetBytes(__user_data_length_ui);
            // Starts as NOK_ERROR, so a null frame returns a failure code from this method.
            E_ResultCode retval_en = E_ResultCode.NOK_ERROR;

            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return retval_en;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return retval_en;
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                DataOUT_Buffer[1] = (byte)__code;
                //Length on Controller: [2]-Startadr. Low, [3]-Startadr High, [4]-Data Length Low, [5]-Data Length High
                //Length on Firmware: [2]-Startadr. Low, [3]-Startadr High, [4]-Data Length LSO, [5] - Data Length MSO
                if (startaddress_ba.Length != 0)
                    DataOUT_Buffer[2] = startaddress_ba[0];
                else
                    DataOUT_Buffer[2] = 0x00;
                if (startaddress_ba.Length > 1)
                    DataOUT_Buffer[3] = startaddress_ba[1];
                else
                    DataOUT_Buffer[3] = 0x00;

                if (datalength_ba.Length != 0)
                    DataOUT_Buffer[4] = datalength_ba[0];
                else
                    DataOUT_Buffer[4] = 0x00;
                if (datalength_ba.Length > 1)
                    DataOUT_Buffer[5] = datalength_ba[1];
                else
                    DataOUT_Buffer[5] = 0x00;
                }

            retval_en = this.ExecuteCommand(__code, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_ReadWrite", String.Empty);
            return retval_en;
            }

        /// <summary>
        /// Sends READ_EPC or READ_TID with byte 2 zeroed and no OUT data; ExecuteCommand sizes the
        /// reply itself, as a length byte plus ID for EPC and as one frame payload for TID.
        /// </summary>
        private E_ResultCode Exec_Read_EPCTID(//Condition: Only selected tags! READ EPC OR TID
            bool isEPC,
            byte[] __out_data_bytes, ushort __out_data_length,
            byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_Read_EPCTID", String.Empty);
            E_ResultCode result = E_ResultCode.OK;
            String func_name_str = "";
            E_CommandCode cmd_code_en = E_CommandCode.NONE;
            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return result;
                }

            if (isEPC)
                {
                cmd_code_en = E_CommandCode.READ_EPC;
                func_name_str = "Exec_READ_EPC";
                }
            else
                {
                cmd_code_en = E_CommandCode.READ_TID;
                func_name_str = "Exec_READ_TID";
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                DataOUT_Buffer[1] = (byte)cmd_code_en;
                DataOUT_Buffer[2] = 0x00;
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "Exec_Read_EPCTID", String.Empty,
                func_name_str);
            result = this.ExecuteCommand(cmd_code_en, __out_data_bytes, __out_data_length, __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_Read_EPCTID", String.Empty);
            return result;
            }

        /// <summary>
        /// __out_data_bytes layout: [0] and [1] go to frame bytes 2 and 3; for a write, [2] is the
        /// value length n and bytes 3 to 3+n-1 are the value, so the array must hold 2 bytes for a
        /// read and 3+n for a write or indexing or Array.Copy throws. A read sends no OUT data.
        /// </summary>
        private E_ResultCode Exec_ReadWrite_Parameter(
            bool isRead,
            byte[] __out_data_bytes, ushort __out_data_length,
            byte[] __in_data_bytes, ushort __in_data_length)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Exec_ReadWrite_Parameter", String.Empty);
            E_ResultCode result = E_ResultCode.OK;
            E_CommandCode cmd_code_en = E_CommandCode.NONE;
            String func_name_str = "";
            int cycle_buff_len_i = 0;

            byte[] param_val_write_ba = null;

            if (isRead)
                {
                cmd_code_en = E_CommandCode.READ_PARAM;
                func_name_str = "READ_PARAM";
                }
            else
                {
                cmd_code_en = E_CommandCode.WRITE_PARAM;
                func_name_str = "WRITE_PARAM";
                }

            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    return result;
                }
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    return result;
                }

            //DataOUT buff prepare
            lock (lock_DataOUT)
                {
                DataOUT_Buffer[1] = (byte)cmd_code_en;
                DataOUT_Buffer[2] = __out_data_bytes[0];
                DataOUT_Buffer[3] = __out_data_bytes[1];
                cycle_buff_len_i = 3;
                int tmp_val_end_i = 0;

                if (!isRead)
                    {
                    tmp_val_end_i = __out_data_bytes[2]; //param value length
                    DataOUT_Buffer[4] = (byte)tmp_val_end_i;
                    ++cycle_buff_len_i;

                    // The value is copied out so that ExecuteCommand sends exactly n bytes; for
                    // example {0x10, 0x00, 2, 0xAA, 0xBB} announces n=2 in byte 4 and sends {0xAA,
                    // 0xBB} as one slice.
                    param_val_write_ba = new byte[tmp_val_end_i];
                    Array.Copy(__out_data_bytes, 3, param_val_write_ba, 0, tmp_val_end_i);
                    }
               }//lock_DataOUT          

            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "Exec_ReadWrite_Parameter", string.Empty,
            func_name_str + ", command length: " + cycle_buff_len_i.ToString());//our command length

            // On a write, the copied value is passed as OUT data and sent in slices by ExecuteCommand.
            result = this.ExecuteCommand(cmd_code_en, param_val_write_ba, (ushort)(param_val_write_ba == null ? 0 : param_val_write_ba.Length), __in_data_bytes, __in_data_length);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Exec_ReadWrite_Parameter", String.Empty);
            return result;
            }


        /// <summary>
        /// Check if result is ready (bit2)
        /// </summary>
        private bool IsResultReadySet(bool val_bln)
            {
            // Tests AE in the IN frame already held; nothing is requested from the session here.
            bool fl_ret = IsHandshakeBitSet(val_bln, E_StatusBits.AE);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "IsResultReadySet", string.Empty, "AE: " + fl_ret.ToString());
            return fl_ret;
            }

        /// <summary>
        /// Check if acknowledge (bit1)
        /// </summary>
        private bool IsAckSet(bool val_bln)
            {
            bool fl_ret = IsHandshakeBitSet(val_bln, E_StatusBits.AA);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "IsAckSet", string.Empty, "AA: " + fl_ret.ToString());
            return fl_ret;
            }
        /// <summary>
        /// Check if job error (bit3)
        /// </summary>
        private bool IsJobError()
            {
            // Always tests for AF being set; a true result also sets IsJob_ERR inside
            // IsHandshakeBitSet.
            bool fl_ret = IsHandshakeBitSet(true, E_StatusBits.AF);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "IsJobError", string.Empty, "AF: " + fl_ret.ToString());
            return fl_ret;
            }
        /// <summary>
        /// Check toggle state  (bit5)
        /// </summary>
        private bool Is_ToggleOUT()
            {
            // Returns the TO level itself, compared against true, not whether it changed; callers
            // compare it with a level they saved earlier.
            bool fl_ret = IsHandshakeBitSet(true, E_StatusBits.TO);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Is_ToggleOUT", string.Empty, "TO: " + fl_ret.ToString());
            return fl_ret;
            }
        /// <summary>
        /// Set toggle state  (bit6)
        /// </summary>
        private void Set_ToggleIN(bool set_bln)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Set_ToggleIN", String.Empty);
            // Toggle_IN_bln mirrors the TI bit in the OUT frame, so Invert_ToggleIN can flip it
            // without reading the frame back.
            Toggle_IN_bln = set_bln;
            SetHandshakeBit(set_bln, E_ControlBits.TI);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Set_ToggleIN", String.Empty, "Ti: " + set_bln.ToString());
            }
        /// <summary>
        /// Invert toggle state
        /// </summary>
        private void Invert_ToggleIN()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Invert_ToggleIN", String.Empty);
            Set_ToggleIN(!Toggle_IN_bln);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Invert_ToggleIN", String.Empty);
            }
        /// <summary>
        /// Set job state
        /// </summary>
        private void SetJob(bool set)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SetJob", String.Empty, "set AV: " + set.ToString());
            // Changes the OUT frame only; the caller's next Write_ProcessData sends it.
            this.SetHandshakeBit(set, E_ControlBits.AV);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SetJob", String.Empty);
            }

        /// <summary>
        /// Set the ground level for exchange data
        /// </summary>
        private void SetGround(bool set)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SetGround", String.Empty, "set GR: " + set.ToString());
            // Only CancelJob uses GR, setting it for one written frame and clearing it in the
            // next.
            SetHandshakeBit(set, E_ControlBits.GR);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SetGround", String.Empty);
            }
        //------------- HAND SHAKE ---------------

        /// <summary>
        /// Wait for result is ready
        /// </summary>
        internal bool WaitForResultReady(bool val_bln, string logmess)
            {
            // Deadline from Environment.TickCount. Returns false both when AE reaches val_bln and
            // when SkipCycles stops the wait; a job error throws X_UHF_Exception and a missed
            // deadline throws a plain Exception.
            int tout_ms = Environment.TickCount + this.TIMEOUT_RESULTREADY;

            if (this.IsResultReadySet(val_bln))
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForResultReady", string.Empty, "Successful Result Ready!");
                return false;
                }
            do
                {
                if (this.SkipCycles)
                    {
                    return false;
                    }

                // Each poll asks for a fresh IN frame and waits for its confirmation before
                // testing bits, so one pass takes the reply time plus WAIT_LOOP_DURATION.
                this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                this.WaitForConf();

                // AF is checked before the wanted bit, so within the loop an AF frame throws even
                // when the wanted bit also matches.
                if (this.IsJobError())
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WaitForResultReady", string.Empty, "Job Error! (AF==TRUE)" + logmess);
                    uint result_code_ui = 0;
                    lock (lock_DataIN)
                        {
                        // IN byte 1 of the error frame becomes the result code of the exception.
                        result_code_ui = this.DataIN_Buffer[1];
                        }
                    throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.JOB_ERR, "Job error! ", result_code_ui);
                    }

                if (this.IsResultReadySet(val_bln))
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForResultReady", string.Empty, "Successful Result Ready!");
                    return false;
                    }

                Thread.Sleep(this.WAIT_LOOP_DURATION);
                } while (this.WaitFlag && ((tout_ms > Environment.TickCount) || !this.IsTimeOut));

            // The reported time is the elapsed milliseconds: a start TickCount of 5000 with the
            // 10000 ms limit gives tout_ms 15000, and a throw at TickCount 15050 reports
            // (15050+10000)-15000 = 10050 ms.
            throw new Exception(logmess + "\nWait For Result Ready bit value: \"" + val_bln + "\", " + "timeout: " + ((Environment.TickCount + this.TIMEOUT_RESULTREADY) - tout_ms) + "[ms]");
            }

        //wait for toggle
        private bool WaitForToggleInvert(bool val_bln, string logmess)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WaitForToggleInvert", string.Empty);

            // Same polling scheme as WaitForResultReady with the shorter TIMEOUT_ACK limit;
            // success means Is_ToggleOUT equals val_bln, which callers pass as the inverse of
            // their saved level.
            int tout_ms = Environment.TickCount + this.TIMEOUT_ACK;

            if (this.Is_ToggleOUT() == val_bln)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForToggleInvert", string.Empty, "Successful Toggle Inversion!");
                return false;
                }

            do
                {
                if (this.SkipCycles)
                    {
                    return false;
                    }

                this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                this.WaitForConf();

                if (this.IsJobError())
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WaitForToggleInvert", string.Empty, "Job Error! (AF==TRUE), " + logmess);

                    uint result_code_ui = 0;
                    lock (lock_DataIN)
                        {
                        result_code_ui = this.DataIN_Buffer[1];
                        }
                    throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.JOB_ERR, "Job error! ", result_code_ui);
                    }

                if (this.Is_ToggleOUT() == val_bln)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForToggleInvert", string.Empty, "Successful Toggle Inversion!");
                    return false;
                    }

                Thread.Sleep(this.WAIT_LOOP_DURATION);
                } while (this.WaitFlag && ((tout_ms > Environment.TickCount) || !this.IsTimeOut));

            throw new Exception(logmess + "\nWait For Toggle Invert bit value: \"" + val_bln + "\", " + "timeout: " + ((Environment.TickCount + this.TIMEOUT_ACK) - tout_ms) + "[ms]");
            }

        //wait for ack
        private bool WaitForAck(bool val_bln, string logmess)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WaitForAck", string.Empty);

            // Same scheme for AA: true is awaited after the command is first sent, and false after
            // the job bit has been cleared at the end.
            int tout_ms = Environment.TickCount + this.TIMEOUT_ACK;

            if (this.IsAckSet(val_bln))
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForAck", string.Empty, "Successful Acknowledge!");
                return false;
                }

            do
                {
                if (this.SkipCycles)
                    {
                    return false;
                    }

                this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                this.WaitForConf();

                //if error
                if (this.IsJobError())
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WaitForAck", string.Empty, "Job Error! (AF==TRUE), " + logmess);
                    uint result_code_ui = 0;
                    lock (lock_DataIN)
                        {
                        result_code_ui = this.DataIN_Buffer[1];
                        }
                    throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.JOB_ERR, "Job error! ", result_code_ui);
                    }

                if (this.IsAckSet(val_bln))
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "WaitForAck", string.Empty, "Successful Acknowledge!");
                    return false;
                    }

                Thread.Sleep(this.WAIT_LOOP_DURATION);
                } while (this.WaitFlag && ((tout_ms > Environment.TickCount) || !this.IsTimeOut));

            throw new Exception(logmess + "\nWait For Ack value: \"" + val_bln + "\", " + "timeout: " + ((Environment.TickCount + this.TIMEOUT_ACK) - tout_ms) + "[ms]");
            }

        //wait for confirmation
        private bool WaitForConf(bool isReset_b = true)
            {
            // Command_OK is reset first (unless the caller has reset it before sending) and then set
            // by any receive handler. The loop counts 1 ms sleeps up to TIMEOUT_ACK, so it waits at
            // least about one second, and longer given the sleep granularity.
            bool OK = false;
            if (isReset_b)
                this.Command_OK = false;
            int i = 0;
            while (!this.Command_OK)
                {
                if (i >= this.TIMEOUT_ACK)
                    {
                    break;
                    }
                Thread.Sleep(1);
                ++i;
                }
            // The loop breaks only when i reaches TIMEOUT_ACK, so i below the limit means
            // Command_OK was seen; only Open uses the returned value, and every other caller
            // continues after a traced timeout.
            if (i < this.TIMEOUT_ACK)
                {
                OK = true;
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WaitForConf", string.Empty, "Confirmation timeout: " + i.ToString() + "[ms]");
                }
            return OK;

            }

        /// <summary>
        /// Check status bit
        /// </summary>
        private bool IsHandshakeBitSet(bool val_bln, E_StatusBits st_bit_en)
            {
            bool ret_val_bln = false;

            //Check the relative address of the status bits (beside this, the cycle buffer length is odd -> error, too)
            lock (lock_DataIN)
                {
                if (DataIN_Buffer == null)
                    {
                    return false;
                    }

                // Mirror check: a frame whose first and last bytes differ returns false whatever
                // val_bln asks, so a wait for a cleared bit keeps polling on such frames too.
                if (DataIN_Buffer[IN_CONTROL_BITS_POSITION] != DataIN_Buffer[this.CycLengthIN - 1]) //(32-1)=31
                    {
                    if (!this.IsCyclicBuff_ERR)
                        {
                        T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "IsHandshakeBitSet", string.Empty, "Cyclic Buffer ERROR!");
                        IsCyclicBuff_ERR = true;
                        }
                    return false;
                    }

                // Masks byte 0 with the enum value of the requested bit.
                ret_val_bln =
                ((DataIN_Buffer[IN_CONTROL_BITS_POSITION] & (byte)st_bit_en) != 0);
                }//-------->DataIN_Buffer
            // Side effects only: AF set marks IsJob_ERR, and HF set is traced as a warning.
            if ((st_bit_en == E_StatusBits.AF) && (ret_val_bln != false))
                {
                this.IsJob_ERR = true;
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "IsHandshakeBitSet", string.Empty, "Job error!");
                }
            else if (st_bit_en == E_StatusBits.HF)
                {
                if (ret_val_bln)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "IsHandshakeBitSet", string.Empty, "Cable break!");
                    }
                }

            // Returns whether the bit equals val_bln, so val_bln false asks whether the bit is
            // clear.
            return ret_val_bln == val_bln;
            }//---------IsHandshakeBitSet

        /// <summary>
        /// Set control bit
        /// </summary>
        private void SetHandshakeBit(bool val, E_ControlBits ctrl_bit_en)
            {
            //Check DataOUT[0] and DataOUT[31]
            lock (lock_DataOUT)
                {
                if (DataOUT_Buffer == null)
                    {
                    return;
                    }

                // Sets or clears the bits of ctrl_bit_en in byte 0 and then copies byte 0 to the
                // last byte, keeping the two in step; nothing is sent here.
                if (val == true)
                    {
                    DataOUT_Buffer[OUT_CONTROL_BITS_POSITION] =
                    (byte)(DataOUT_Buffer[OUT_CONTROL_BITS_POSITION] |
                    (byte)ctrl_bit_en);
                    }//Set bits high
                else
                    {
                    DataOUT_Buffer[OUT_CONTROL_BITS_POSITION] =
                    (byte)(DataOUT_Buffer[OUT_CONTROL_BITS_POSITION] &
                    ~(byte)ctrl_bit_en);
                    }//Set bit low

                DataOUT_Buffer[this.CycLengthOUT - 1] = DataOUT_Buffer[OUT_CONTROL_BITS_POSITION];
                }
            }// ------ SetHandshakeBit


        /// <summary>
        /// Opens communication to DL
        /// </summary>
        internal bool Open()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Open", string.Empty);
            bool retval = false;
            // Cleared before the connect command is sent, not by WaitForConf after it: a reply handled in
            // between would otherwise be lost and the open reported as failed.
            this.Command_OK = false;
            this.IOL_Session_obj.Open();
            // Returns true only if some receive handler set Command_OK within the TIMEOUT_ACK
            // count of 1 ms sleeps.
            retval = this.WaitForConf(false);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Open", String.Empty);
            return retval;
            } //Open

        internal void Close()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Open", string.Empty);
            // Forwards to the session only; frames and flags of this class are left as they are.
            this.IOL_Session_obj.Close();
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Open", String.Empty);
            return;
            }//Close


        internal void SetPort(ushort port_i = 0xFFFF)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SetPort", string.Empty, "Port: " + port_i.ToString());
            // 0xFFFF, the default, keeps CurrentPort; any other value replaces it before the port
            // is switched to IO-Link operation.
            if (port_i != 0xFFFF)
                this.CurrentPort = port_i; //Read value 
            this.IOL_Session_obj?.Set_PortConfig(this.CurrentPort, (ushort)ENum_PortMode.SM_MODE_IOLINK_OP); //IOL Interface
            // Fixed 250 ms pause after switching the port, before the first parameter read.
            Thread.Sleep(250); //Head init

            ushort headCommMode = 0; //CM1:1, CM2:2

            #region //try to determine cyclic data length (16, 32 bytes), because it is need before the first command can be called
            try
                {
                // Reads parameter index 85, subindex 0, by ISDU instead of the cyclic frames, so
                // the frame length need not be known yet.
                byte[] commmod_ba = this.Read_Param(85, 0);
                // Reversing before ToUInt16 reads the first byte as the high byte on a
                // little-endian host, so {0x00, 0x02} becomes 2; a one-byte reply makes ToUInt16
                // throw, which the catch below absorbs.
                Array.Reverse(commmod_ba);
                headCommMode = BitConverter.ToUInt16(commmod_ba, 0);
                // A value of 2 selects 16-byte frames and 1 selects 32-byte frames; any other
                // value keeps the current lengths.
                if (headCommMode == 2)
                    {
                    lock (this.lock_DataOUT)
                        {
                        this.CycLengthOUT = 16;
                        }
                    lock (this.lock_DataIN)
                        {
                        this.CycLengthIN = 16;
                        }
                    }
                else if (headCommMode == 1)
                    {
                    lock (this.lock_DataOUT)
                        {
                        this.CycLengthOUT = 32;
                        }
                    lock (this.lock_DataIN)
                        {
                        this.CycLengthIN = 32;
                        }
                    }
                }
            catch (Exception)
                {
                // Any failure in the read or the conversion is only traced, and the previous frame
                // lengths stay in force.
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "SetPort", string.Empty, "Port: " + port_i.ToString() + ", Curr. In/Out buff. length:" +
                this.CycLengthIN.ToString() + ", " + this.CycLengthOUT.ToString());
                }
            #endregion

            //cyclic buffers
            lock (this.lock_DataOUT)
                {
                // New arrays are allocated on every call, so a change of frame length takes effect
                // here.
                this.DataOUT_Buffer = new byte[this.CycLengthOUT]; //Output Buffer for exchange data
                }
            lock (this.lock_DataIN)
                {
                this.DataIN_Buffer = new byte[this.CycLengthIN]; //Input Buffer for exchange data
                }

            this.CleanUp_CyclicBuffers();//cleanup

            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "SetPort", string.Empty, 
                "Port has been set: " + port_i.ToString() + 
                ", cyc.length In/Out: " + this.CycLengthIN.ToString() + ", " + this.CycLengthOUT.ToString());
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SetPort", String.Empty);
            }//SetPort

        internal ushort GetPort()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetPort", String.Empty);
            ushort portid_ui = this.CurrentPort;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetPort", String.Empty);
            return portid_ui;
            }

        internal void PortOff(ushort head_i = 0xFFFF)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "PortOff", String.Empty);
            // Same 0xFFFF rule as SetPort; switches the port to the not-connected mode and leaves
            // the frames untouched.
            if (head_i != 0xFFFF)
                this.CurrentPort = head_i; //Read value 
            this.IOL_Session_obj?.Set_PortConfig(this.CurrentPort, (ushort)ENum_PortMode.SM_MODE_NC); //IOL Interface
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "PortOff", String.Empty);
            }//PortOff

        internal void CancelJob()
            {
            // Ends a job through the frames: refresh the IN frame, remember the TO level, clear
            // the job bit and pulse GR over two writes, invert TI once more if the saved level was
            // true, and finally send an all-zero frame. Each write and read waits for its
            // confirmation, and IsJob_ERR is cleared at the end.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "CancelJob", String.Empty);

            //job start->select tag-> disable cycle-> read/write tag-> enable cycle-> unselect tag -> job done

            //1. read all
            this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
            // A fresh IN frame first, so the TO level saved next is current.
            this.WaitForConf();
            //save pre value
            bool toggle_pre_bln = this.Is_ToggleOUT();
            //2. unset the job bit
            this.SetJob(false);
            //3. set gr-bit
            this.SetGround(true);
            //4. write out data
            lock (this.lock_DataOUT)
                {
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                }
            this.WaitForConf();//Data

            //5. read data
            this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
            this.WaitForConf();
            //6. unset gr-bit
            this.SetGround(false);
            //7. write out data
            lock (this.lock_DataOUT)
                {
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                }
            this.WaitForConf();//Data

            //8. read data
            this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
            this.WaitForConf();

            //9.
            if (toggle_pre_bln)
                {
                //ti must be inverted
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "CancelJob", String.Empty, "invert toggle bit IN!");
                // Only when TO was true before the cancel is TI inverted and sent ahead of the
                // zero frame.
                this.Invert_ToggleIN();
                //5. write out data
                lock (this.lock_DataOUT)
                    {
                    if (this.IOL_Session_obj != null)
                        {
                        this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                        }
                    }
                this.WaitForConf();//Data

                //6. read data
                this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
                this.WaitForConf();
                }

            //7 write zeros into out buff
            for (int i = 0; i < this.CycLengthOUT; i++)
                {
                // Zeroing covers byte 0 and its mirror too, so every control bit, including job
                // and TI, goes out cleared.
                this.DataOUT_Buffer[i] = 0;
                }
            this.Toggle_IN_bln = false; //TI went out with the zeros, so the next slice toggles it from false
            lock (this.lock_DataOUT)
                {
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                }
            this.WaitForConf();//Data

            //8.
            this.IOL_Session_obj?.Read_ProcessData(this.CurrentPort);
            this.WaitForConf();
            // Cleared only after the zero frame has been sent and a new IN frame requested.
            this.IsJob_ERR = false;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "CancelJob", String.Empty);
            }


        internal void InitJob()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "InitJob", String.Empty);
            // The whole OUT frame is zeroed first, so RP is the only bit set in the frame that
            // follows.
            lock (this.lock_DataOUT)
                {
                //Set buffers
                for (int i = 0; i < this.CycLengthOUT; i++)
                    {
                    this.DataOUT_Buffer[i] = 0x00;
                    }
                // RP is sent once in both mirrored control bytes, then a zeroed frame. Both writes
                // stay under the OUT lock so no command can interleave, and each waits for its
                // confirmation so that no later call takes it for its own reply.
                this.DataOUT_Buffer[0] = (byte)E_ControlBits.RP;
                this.DataOUT_Buffer[this.CycLengthOUT - 1] = (byte)E_ControlBits.RP;
                this.IOL_Session_obj?.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                this.WaitForConf();//Data

                this.DataOUT_Buffer[0] = 0x00;
                this.DataOUT_Buffer[this.CycLengthOUT - 1] = 0x00;
                if (this.IOL_Session_obj != null)
                    {
                    this.IOL_Session_obj.Write_ProcessData(this.CurrentPort, this.DataOUT_Buffer);
                    }
                this.WaitForConf();//Data
                }
            // The job error flag is cleared once both frames are sent, whatever the head returns.
            this.IsJob_ERR = false;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "InitJob", String.Empty);
            }

        internal T_Result_Discovery Discovery()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Discovery", String.Empty);

            T_Result_Discovery tmp_discovery_obj = null;
            // Uses the session's own discovery request; the result is whatever
            // OnBytesReceived_Discovery stored, which stays the earlier object when no reply
            // arrives within WaitForConf's limit.
            this.IOL_Session_obj?.Discovery();
            this.WaitForConf();

            tmp_discovery_obj = this.Curr_Discovery_obj;
            if (tmp_discovery_obj == null)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Discovery", String.Empty, this.Curr_ISDU_obj.ToString());
                throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.Discovery_ERR, "Discovery error! ", 0);
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Discovery", String.Empty);

            return tmp_discovery_obj;
            }

        internal T_Result_PortConfig GetPortConfig()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetPortConfig", String.Empty);

            T_Result_PortConfig tmp_port_obj = null;
            // Same pattern for the current port's configuration, answered through
            // OnBytesReceived_PortConfig.
            this.IOL_Session_obj?.Get_PortConfig(this.CurrentPort);
            this.WaitForConf();

            tmp_port_obj = this.Curr_PortConfig_obj;
            if (tmp_port_obj == null)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetPortConfig", String.Empty, CurrentPort.ToString());
                throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.JOB_ERR, "GetPortConfig error! ", 0);
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetPortConfig", String.Empty);

            return tmp_port_obj;
            }

        internal T_Result_MasterInfo GetMasterInfo()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "MasterInfo", String.Empty);

            T_Result_MasterInfo tmp_inf_obj = null;
            // Same pattern for master information, answered through OnBytesReceived_MasterInfo.
            this.IOL_Session_obj?.Get_MasterInfo();
            this.WaitForConf();

            tmp_inf_obj = this.Curr_MasterInfo_obj;
            if (tmp_inf_obj == null)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "MasterInfo", String.Empty, "Curr_MasterInfo_obj is null");
                throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.JOB_ERR, "GetMasterInfo error! ", 0);
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "MasterInfo", String.Empty);
            return tmp_inf_obj;
            }

        //USER DATA
        internal byte[] ReadUserData(
            ushort startaddress_ui, ushort length_ui)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "ReadUserData", String.Empty);
            // Lengths above 8192 are clipped, so a request for 10000 bytes returns 8192; with
            // 32-byte frames that takes 274 IN slices, 273 of 30 bytes and one of 2.
            if (length_ui > MAX_DATA_LENGTH)
                {
                length_ui = MAX_DATA_LENGTH; //8K OK!
                }

            // A zero length gives an empty array and skips the read phase. null means
            // ExecuteCommand returned something other than OK_RESULTS; timeouts and job errors
            // surface as exceptions instead.
            byte[] buff_ba = new byte[length_ui];
            if (this.Exec_ReadWrite_UData(E_CommandCode.READ_USER_DATA, startaddress_ui, length_ui, null,
                                    0, buff_ba, length_ui) != E_ResultCode.OK_RESULTS)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ReadUserData", String.Empty, "Not executed!");
                return null;
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ReadUserData", String.Empty);
            return buff_ba;
            }

        internal E_ResultCode WriteUserData(
            ushort startaddress_ui, byte[] write_buff_ba)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WriteUserData", String.Empty);
            E_ResultCode retval_en = E_ResultCode.NOK_ERROR;

            // Null or empty input returns NOK_ERROR without sending anything.
            if (write_buff_ba == null || write_buff_ba.Length == 0)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteUserData", String.Empty, "Empty Data!");
                return retval_en;
                }

            // The length is cast to ushort, so 65536 bytes wrap to 0 and nothing is sent; the same
            // value fills the length bytes of the frame.
            ushort len_ui = (ushort)write_buff_ba.Length;
            retval_en = this.Exec_ReadWrite_UData(E_CommandCode.WRITE_USER_DATA, startaddress_ui, len_ui, write_buff_ba,
                                             len_ui, null, 0);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "WriteUserData", String.Empty);
            return retval_en;
            }


        //read tag ids
        internal List<T_TagItem> GetTagList(
            ushort id_len_ui, bool is_epc, int max_tagcount_i, E_UHF_SubSetType subset_en, ref int full_id_size_i)
            {
            // Reads the tag list into an 8192-byte buffer whose first two bytes are the tag count
            // and the ID size, followed by the IDs back to back. full_id_size_i returns that size
            // clipped to 64; on failure it is left unchanged and the list is empty.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetTagList", String.Empty);
            List<T_TagItem> tag_lst = new List<T_TagItem>();
            int offset_i = 0;
            ushort tmp_id_len_ui = MAX_DATA_LENGTH; //Some tags have id data  8K OK?
            E_UHF_TagID_Type tag_id_type_en = E_UHF_TagID_Type.EPC;
            if (!is_epc)
                { tag_id_type_en = E_UHF_TagID_Type.TID; }

            byte[] buff_ba = new byte[tmp_id_len_ui];
            if (this.Exec_GetTagList(tag_id_type_en, max_tagcount_i, subset_en, null,
                0, buff_ba, tmp_id_len_ui) != E_ResultCode.OK_RESULTS)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetTagList", String.Empty, "Not executed!");
                return tag_lst;
                }
            //Tag count in the Read Tag List
            int tag_cnt_i = buff_ba[0];//tag count in the cyclic buffer
            if (tag_cnt_i > 255)
                tag_cnt_i = 255; //field

            int tag_len_i = 0;

            // EPC IDs use the reported size as their length, TID IDs use id_len_ui from the
            // caller; both start right after the two header bytes.
            if (is_epc)
                {
                offset_i = 2; //epc->2
                full_id_size_i = buff_ba[1]; //don't forget!
                tag_len_i = full_id_size_i; //no pad in epc tag id case
                }
            else
                {
                offset_i = 2; //tid->2
                full_id_size_i = (int)buff_ba[1]; //don't forget!
                tag_len_i = id_len_ui; //pad data is removed
                }

            if (full_id_size_i > MAX_ID_LENGTH)
                {
                full_id_size_i = MAX_ID_LENGTH; //HA HOSSZABB MINT 64 BYTES AKKOR HIBA
                }

            byte[] tag_id_ba = new byte[full_id_size_i];

            // Stops at the reported count or when the next ID would run past the buffer. Example:
            // count 3 and size 12 read IDs at offsets 2, 14 and 26; a reported size of 0 yields
            // count empty IDs.
            for (int i = 0; i < tag_cnt_i && offset_i + full_id_size_i <= buff_ba.Length; i++)
                {
                Array.Clear(tag_id_ba, 0, full_id_size_i);
                Array.Copy(buff_ba, offset_i, tag_id_ba, 0, full_id_size_i);

                //if full size read, the tag id length specified in epc (bytes 0/1-> ascii "16"/x3116)
                //epc tag handle only shortened tag id in this case (16 bytes)
                //normal len (not full) for tids: tag length equal with the full length size/max("32","64")
                //by method: generally only id len is better, so this is the best for the pad

                if (is_epc && full_id_size_i == MAX_ID_LENGTH &&
                        !Int32.TryParse(new string(new char[] { (char)tag_id_ba[0], (char)tag_id_ba[1] }), out tag_len_i))
                        tag_len_i = 0;

                // For a 64-byte EPC the length was taken from its first two bytes as ASCII decimal
                // digits, '1' and '2' giving 12, or 0 when they do not parse.
                T_TagItem tmp_tag = new T_TagItem(is_epc, tag_id_ba, tag_len_i);
                tag_lst.Add(tmp_tag);
                T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "GetTagList", String.Empty, tmp_tag.ID_str);
                offset_i += full_id_size_i; //continuous id string
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetTagList", String.Empty);
            return tag_lst;
            }

        internal int GetNumberOfTags(bool selected_only_bln)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetNumberOfTags", String.Empty);
            int tag_cnt = 0;
            // One reply byte: ExecuteCommand reads exactly __in_data_length bytes for this code,
            // so the count is IN byte 1. A failure returns 0, the same as no tags.
            ushort buff_len_ui = 1;

            byte[] buff_ba = new byte[buff_len_ui];
            if (this.Exec_GetNumOfTags(selected_only_bln, null,
                0, buff_ba, buff_len_ui) != E_ResultCode.OK_RESULTS)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetNumberOfTags", String.Empty, "Not executed!");
                return tag_cnt;
                }
            tag_cnt = buff_ba[0];//tag count in the cyclic buffer
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetNumberOfTags", String.Empty);
            return tag_cnt;
            }

        internal bool SelectTag(bool isEPC, byte[] write_buff_ba, ushort write_len_ui)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SelectTag", String.Empty);
            bool retval_bln = false;
            E_UHF_TagID_Type tag_id_type_en = E_UHF_TagID_Type.EPC;
            if (!isEPC)
                { tag_id_type_en = E_UHF_TagID_Type.TID; }

            // BitConverter.ToString throws on a null array, so write_buff_ba must not be null;
            // {0x01, 0xAB} is traced as "{ 0x01 0xAB }".
            String id_str = "{ 0x" + BitConverter.ToString(write_buff_ba).Replace("-", " 0x") + " }";
            T_TracerSlave.TraceMessDateTime(TraceEventType.Verbose, CL_Name_str, "SelectTag", String.Empty, 
                    "isEPC: " + isEPC.ToString() + ", ID: " + id_str);

            //E_ResultCode Select method ret value is not good here
            if (this.Exec_Select_UnSelect(true, tag_id_type_en, write_buff_ba, write_len_ui, null, 0) == E_ResultCode.OK_RESULTS)
                {
                // Only OK_RESULTS counts as selected; timeouts and job errors come out of
                // ExecuteCommand as exceptions rather than as false.
                retval_bln = true; //Tag(s) selected
                return retval_bln;
                }

            retval_bln = false; //NOT SELECTED!
            T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "SelectTag", String.Empty, "Not executed!");
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SelectTag", String.Empty);
            return retval_bln;
            }

        internal bool UnSelectTag()
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "UnSelectTag", String.Empty);
            bool retval_bln = false;
            //E_ResultCode Unselect method ret value is not good here
            if (this.Exec_Select_UnSelect(false, E_UHF_TagID_Type.none, null, 0, null, 0) == E_ResultCode.OK_RESULTS)
                {
                // Unselect sends no ID and reads no data; the result is true only for OK_RESULTS.
                retval_bln = true; //Tag(s) unselected
                return retval_bln;
                }

            retval_bln = false; //NOT UNSELECTED!
            T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "UnSelectTag", String.Empty, "Not executed!");
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "UnSelectTag", String.Empty);
            return retval_bln;
            }

        internal T_TagItem Read_EPCTID(
            bool isEPC, int tmp_idlen_i = 8)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_EPCTID", String.Empty);
            T_TagItem t;
            //Var: 3<=x<=64 && x % 4 == 0; EPC ->pad L0 L1, TID ->pad free


            //UId mem bank, EPC == 12 byte; pad ASCII("12") == 50 50
            //always read it as 65 + 1 byte= 66
            ushort tmp_id_len_ui = 65; //Some tags have id data
            // The reply buffer is 66 bytes, room for a length byte plus a 64-byte ID with one byte
            // to spare.
            tmp_id_len_ui += 1; //len
            byte[] buff_ba = new byte[tmp_id_len_ui];
            // ExecuteCommand clips the reported length to this buffer; for TID it reads one frame
            // payload, 30 or 14 bytes, and the rest stays zero.
            if (Exec_Read_EPCTID(isEPC, null, 0, buff_ba, tmp_id_len_ui) != E_ResultCode.OK_RESULTS)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Read_EPCTID", String.Empty, "Not executed!");
                return null;
                }
            int tag_len_i = 0;
            int offset_i = 0;
            // EPC: the length is buff_ba[0] and the ID follows at index 1. TID: no length byte
            // precedes the ID, so tmp_idlen_i from the caller (8 by default) sets the length and
            // the ID starts at index 0.
            if (isEPC)
                {
                tag_len_i = buff_ba[0]; //tag len
                offset_i = 1;
                }
            else
                {
                tag_len_i = tmp_idlen_i; //tid tag len comm from app
                offset_i = 0; //tag offs
                }
            //if tid - 64 bytes is enought
            //if epc - 66 bytes is enought
            if (tag_len_i > MAX_ID_LENGTH) //EPC mem can be 512 bit = 64 bytes 
                {
                tag_len_i = MAX_ID_LENGTH;
                }
            //Tag id array prepare
            if (tmp_idlen_i > MAX_ID_LENGTH)
                {
                // tmp_idlen_i is clipped too, because for TID it becomes the length passed to
                // T_TagItem.
                tmp_idlen_i = MAX_ID_LENGTH;
                }

            // Example: an EPC with buff_ba[0]=12 copies buff_ba[1..12] and passes 12 as the
            // length; a TID with tmp_idlen_i 32 on a 32-byte frame copies 32 bytes, of which the
            // last two were never filled by the read and are zero.
            byte[] tag_id_ba = new byte[tag_len_i];
            Array.Clear(tag_id_ba, 0, tag_len_i); //zero               
            //maximum copy bytes possible -> tag_id_epc.Length
            Array.Copy(buff_ba, offset_i, tag_id_ba, 0, tag_len_i); //max 64 bytes
                                                                    
            //pad leftover byte which is not len information byte
            if (isEPC)
                {
                //if full size read, the tag id length specified in epc
                //--1st and 2nd bytes must be ascii numbers (ex: "12"->50 50)
                if (tag_len_i == MAX_ID_LENGTH)
                    {
                    // A full 64-byte EPC gets its length from its first two ID bytes as ASCII
                    // digits, or 0 if they do not parse; a shorter EPC keeps its reported length.
                    if (!Int32.TryParse(new string(new char[] { (char)tag_id_ba[0], (char)tag_id_ba[1] }), out tmp_idlen_i))
                        tmp_idlen_i = 0;
                    }
                else
                    {
                        tmp_idlen_i = tag_len_i;
                    }
                }//epc check
            t = new T_TagItem(isEPC, tag_id_ba, tmp_idlen_i);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_EPCTID", String.Empty);
            return t;
            } //end of method

        internal E_ResultCode Write_EPC(byte[] write_buff_ba)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Write_EPC", String.Empty);
            E_ResultCode retval_en = E_ResultCode.NOK_ERROR;
            // write_buff_ba must not be null, since its Length is read directly.
            ushort len_ui = (ushort)write_buff_ba.Length;

            // Returns the ExecuteCommand result unchanged; a failure is only traced.
            retval_en = this.Exec_Write_EPC(write_buff_ba, len_ui, null, 0);
            if (retval_en != E_ResultCode.OK_RESULTS)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Write_EPC", String.Empty, "Not executed!");
                return retval_en;
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Write_EPC", String.Empty);
            return retval_en;
            }


        //Read param from device by ISDU
        internal byte[] Read_Param(
            ushort main_index_ui, ushort sub_index_ui)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_Param", string.Empty, 
                "Port: " + CurrentPort.ToString() + ", index: 0x" + main_index_ui.ToString("X4") + ", subindex: " + sub_index_ui.ToString());
            byte[] retval_ba = null;
            // Reads by ISDU through the session; the data returned is whatever
            // OnBytesReceived_ISDU stored last, so a reply that does not arrive leaves the
            // previous result.
            this.IOL_Session_obj?.Read_ISDU(this.CurrentPort, main_index_ui, sub_index_ui);
            this.WaitForConf();

            retval_ba = this.Curr_ISDU_obj.ISDU_Data_ba;
            // An empty data array throws X_UHF_Exception with the ISDU additional code instead of
            // returning an empty result.
            if (this.Curr_ISDU_obj.ISDU_Data_ba.Length == 0)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Read_Param", String.Empty, Curr_ISDU_obj.ToString());
                throw new X_UHF_Exception(ENum_UHF_IOL_ErrType.CMD_ALREADERR, "Read param. error! Additional code: ", (uint)Curr_ISDU_obj.AdditionalCode);
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_Param", String.Empty);
            return retval_ba;
            }

        internal E_ResultCode Write_Param(
            ushort main_index_ui, ushort sub_index_ui, byte[] pval_ba)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Write_Param", String.Empty);
            E_ResultCode retval_en = E_ResultCode.OK;
            this.IOL_Session_obj?.Write_ISDU(this.CurrentPort, main_index_ui, sub_index_ui, pval_ba);
            this.WaitForConf();

            // Returns the ErrCode of the latest ISDU result; a nonzero code is traced but not
            // thrown.
            retval_en = this.Curr_ISDU_obj.ErrCode;
            if ((byte)Curr_ISDU_obj.ErrCode != 0)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Write_Param", string.Empty, this.Curr_ISDU_obj.ToString());
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Write_Param", String.Empty);
            return retval_en;
            }

        internal void ResetPort() //call from changegroup if failure
            {
            // Restarts the current port: not-connected mode, a TIMEOUT_ACK pause of 1000 ms, then
            // SetPort with its default argument, which keeps CurrentPort, reads the frame length
            // again and reallocates both frames.
            PortOff();
            Thread.Sleep(TIMEOUT_ACK);
            SetPort();
            }

        #endregion //Master Commands

        /// <summary>
        /// Gets the data
        /// </summary>
        private void OnBytesReceived_DataIN_Buffer(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_DataIN_Buffer", String.Empty);
            // Error replies are traced and still set Command_OK below, so WaitForConf returns
            // without new frame data.
            if (e_obj.Error == null)
                {
                if (e_obj.Data == null || e_obj.Data.Length == 0)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "OnBytesReceived_DataIN_Buffer",
                        String.Empty, "empty data!");
                    return;
                    }

                int tmp_len_i = e_obj.Data.Length;
                uint tmp_inbuff_len_ui = this.CycLengthIN;
                // At most CycLengthIN bytes are copied, so longer data is cut off. Shorter data
                // updates only its prefix: 20 bytes into a 32-byte frame leave bytes 20 to 31 from
                // the previous frame, including the mirror byte that IsHandshakeBitSet compares.
                if ((uint)tmp_len_i < this.CycLengthIN)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_DataIN_Buffer", string.Empty,
                     "Input Data Length (" + e_obj.Data.Length.ToString() + ") is smaller then Cyclic Buffer Length (" +
                     this.CycLengthIN.ToString() + ")");
                    tmp_inbuff_len_ui = (uint)e_obj.Data.Length;//only the new data part is changed
                    }

                lock (this.lock_DataIN)
                    {
                    Array.Copy(e_obj.Data, 0, this.DataIN_Buffer, 0, tmp_inbuff_len_ui); //! Actual R/W cyclic buffer update here
                    }

                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_DataIN_Buffer", string.Empty, "ERR: " + e_obj.Error.Message);
                }
            // Set after the copy, so a waiter released by this flag already sees the new frame.
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_DataIN_Buffer", String.Empty);
            } //OnBytesReceived_DataIN_Buffer


        /// <summary>
        /// Do no touch!!!
        /// </summary>
        private void OnBytesReceived_ProcessData(object sender, EArg_BytesReceived e_obj)
            {
            // Apart from tracing an error, the only effect on this class is releasing WaitForConf;
            // a UserState of a type other than T_Result_ProcData makes the cast throw
            // InvalidCastException.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_ProcessData", String.Empty);
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    T_Result_ProcData procdata_obj = (T_Result_ProcData)e_obj.UserState;
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_ProcessData", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_ProcessData", String.Empty);
            } //--- OnBytesReceived_ProcessData

        //-------- ISDU ------
        private void OnBytesReceived_ISDU(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_ISDU", String.Empty);
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    // A UserState, when present, is taken as the parsed result; otherwise one is
                    // built from the raw bytes.
                    this.Curr_ISDU_obj = (T_Result_ISDU)e_obj.UserState;
                    }
                else
                    {
                    this.Curr_ISDU_obj = new T_Result_ISDU(e_obj.Data);
                    }
                if (this.Curr_ISDU_obj.IsErr == true)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_ISDU", string.Empty, this.Curr_ISDU_obj.ErrCode.ToString());
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_ISDU", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_ISDU", String.Empty);
            } //--- OnBytesReceived_ISDU

        //------- IOL SPEC. ---------

        private void OnBytesReceived_Discovery(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_Discovery", String.Empty);
            // Discovery, port configuration, master information and standard replies share this
            // pattern: a non-null UserState replaces the stored result, and a null one keeps the
            // previous object, whose IsErr is then checked again.
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    this.Curr_Discovery_obj = (T_Result_Discovery)e_obj.UserState;
                    }
                if (this.Curr_Discovery_obj.IsErr == true)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Discovery", string.Empty, "Error!");
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Discovery", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_Discovery", String.Empty);
            } //--- OnBytesReceived_Discovery

        private void OnBytesReceived_PortConfig(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_PortConfig", String.Empty);
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    // This is the object GetPortConfig returns after its WaitForConf.
                    this.Curr_PortConfig_obj = (T_Result_PortConfig)e_obj.UserState;
                    }
                if (this.Curr_PortConfig_obj.IsErr == true)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_PortConfig", string.Empty, "Error!");
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_PortConfig", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_PortConfig", String.Empty);
            } //--- OnBytesReceived_PortConfig

        private void OnBytesReceived_MasterInfo(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_MasterInfo", String.Empty);
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    // This is the object GetMasterInfo returns after its WaitForConf.
                    this.Curr_MasterInfo_obj = (T_Result_MasterInfo)e_obj.UserState;
                    }
                if (this.Curr_MasterInfo_obj.IsErr == true)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_MasterInfo", string.Empty, "Error!");
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_MasterInfo", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_MasterInfo", String.Empty);
            } //--- OnBytesReceived_MasterInfo

        private void OnBytesReceived_Standard(object sender, EArg_BytesReceived e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnBytesReceived_Standard", String.Empty);
            if (e_obj.Error == null)
                {
                if (e_obj.UserState != null)
                    {
                    // Stored and checked for IsErr here; the confirmation below is set as for
                    // every other reply.
                    this.Curr_Standard_obj = (T_Result_Standard)e_obj.UserState;
                    }
                if (this.Curr_Standard_obj.IsErr == true)
                    {
                    T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Standard", string.Empty, "Error!");
                    }
                }
            else
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "OnBytesReceived_Standard", string.Empty, e_obj.Error.Message);
                }
            this.Command_OK = true;
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnBytesReceived_Standard", String.Empty);
            } //--- OnBytesReceived_Standard

        /// <summary>
        /// Raised from OnDisconnected after SkipCycles is set, passing on the session's event
        /// arguments.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> App_Disconnected_event;

        private void OnDisconnected(object sender, AsyncCompletedEventArgs e_obj)
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnDisconnected", String.Empty);
            // After disposal a disconnect is only traced; SkipCycles stays as it was and the event
            // is not raised.
            if (this.IsDisposed)
                {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "OnDisconnected", string.Empty, "UDP Transport Channel is closed!");
                return;
                }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnDisconnected", String.Empty);
            // SkipCycles ends every wait and slice loop early. ExecuteCommand then falls through
            // to its end and returns NOK_ERROR.
            this.SkipCycles = true;//stop command
            // Subscribers run with SkipCycles already true, so a command in progress on another
            // thread stops at its next SkipCycles check.
            this.App_Disconnected_event?.Invoke(this, e_obj);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnDisconnected", String.Empty);
            } //OnDisconnected

        #endregion
        }
    }
