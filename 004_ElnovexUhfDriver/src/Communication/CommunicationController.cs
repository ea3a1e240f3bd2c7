/*
 * Sits between the request layer and a transport channel. SendAsync records the request's command
 * id, and a worker thread then wires the request's output and input channel stacks around this
 * controller, encodes and sends the request, and waits up to one second for a reply.
 * OnBytesReceived splits reply bytes from the transport into frames, using rules chosen from the
 * recorded command id and the static protocol flags on Controller. Each frame goes into the input
 * stack, whose last channel is this controller. The controller decodes the frame with the
 * request's encoder and raises SendCompleted, which also releases the waiting worker; errors on
 * either path are reported the same way.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using Elnovex.Uhf.Driver.Parameters;
using Elnovex.Uhf.Driver.Parameters.Normal;

namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Progress report from an input channel after a Receive call: FrameSize is the expected frame
    /// length (0 while unknown) and BufferSize the bytes buffered so far, as
    /// VariableSizeResponseBuffer fills them in.
    /// </summary>
    internal struct RecBufferState
    {
        public long FrameSize { get; set; }
        public long BufferSize { get; set; }
    }

    internal sealed class CommunicationController : IOutputChannel, IInputChannel, IDisposable
    {
        /// <summary>
        /// State returned by the last Receive into the input stack; OnBytesReceived compares its
        /// two sizes to decide whether a lone NAK byte during a CA or CS request is a frame of its
        /// own.
        /// </summary>
        private RecBufferState lastBufferState;
        /// <summary>
        /// Encoder, first output channel and first input channel of the request in flight;
        /// BuildUpChannels replaces all three on every send, and replies are decoded with whichever
        /// encoder is current when they arrive.
        /// </summary>
        private IEncoder _encoder;
        private IOutputChannel _firstOutputChannel;
        private IInputChannel _firstInputChannel;

        private ITransportChannel _transportChannel;

        public event SendCompletedEventHandler SendCompleted;
        public event EventHandler<AsyncCompletedEventArgs> Disconnected;

        private bool _disposed;

        /// <summary>
        /// Command id of the last request, or "advanced_parameter" for reader module commands; the
        /// length and framing helpers compare it against one- and two-letter ids.
        /// </summary>
        private string req_type = "";
        /// <summary>
        /// Reset before each send and set by RaiseSendCompleted, so the send worker can block until
        /// a reply or an error is reported; Dispose closes it and sets it to null, which the worker
        /// checks for.
        /// </summary>
        private ManualResetEvent WaitHandle_ComCtrl = new ManualResetEvent(false);
        /// <summary>
        /// Set on disconnect and on dispose, cleared by Open; while it is set, the stack walks in
        /// BuildUpChannels stop at the first channel instead of going to the end.
        /// </summary>
        private bool SkipCycles = false;

        public CommunicationController(ITransportChannel transportChannel)
        {
            if (null == WaitHandle_ComCtrl)
            {
                WaitHandle_ComCtrl = new ManualResetEvent(false);
            }

            // All three transport events are hooked here; Dispose removes the same three handlers.
            _transportChannel = transportChannel;
            _transportChannel.BytesReceived += OnBytesReceived;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", "CommunicationController", "", "OnBytesReceived+");
            _transportChannel.Proto_007_Detected += OnProto_007_Detected;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", "CommunicationController", "", "OnProto_007_Detected+");
            _transportChannel.Disconnected += OnDisconnected;

            Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", "CommunicationController", "", "OnDisconnected+");
        }

        /// <summary>
        /// The finalizer takes only the non-disposing path, which sets SkipCycles and closes the
        /// wait handle but leaves the transport and its event hooks alone.
        /// </summary>
        ~CommunicationController()
        {
            Dispose(disposing: false);
        }

        #region IInputChannel Members
        /// <summary>
        /// Chain links required by the channel interfaces; they can be reached only through an
        /// interface reference.
        /// </summary>
        IInputChannel IInputChannel.PreviousChannel { get; set; }
        #endregion

        #region IOutputChannel Members
        IOutputChannel IOutputChannel.NextChannel { get; set; }
        #endregion

        public void Open()
        {
            // Clearing SkipCycles lets a reopened controller walk channel stacks to their ends
            // again.
            SkipCycles = false;
            _transportChannel.Open();
        }

        public void Close()
        {
            _transportChannel.Close();
        }

        /// <summary>
        /// req_type selects the framing rules in OnBytesReceived, so it must be set before any
        /// reply arrives. Non-module requests must be a ElnovexRequest, or the cast throws
        /// InvalidCastException.
        /// </summary>
        public void SendAsync(IRequest request, bool isReaderModuleCommand)
        {
            if (false == isReaderModuleCommand)
            {
                ElnovexRequest req = (ElnovexRequest)request;
                req_type = req.CommandId;
            }
            else
            {
                req_type = "advanced_parameter";
            }
            
            // Each request gets its own thread, so SendAsync returns at once; requests sent back
            // to back run concurrently over the same encoder and channel fields.
            Thread workThread = new Thread(SendWorker);
            workThread.Start(request);
        }

        private void SendWorker(object parameter)
        {
            try
            {
                var request = parameter as IRequest;

                BuildUpChannels(request);
                if (null != WaitHandle_ComCtrl)
                {
                    // The reset comes before Send, so a reply raised before WaitOne leaves the
                    // handle set and the wait returns at once instead of missing the signal.
                    WaitHandle_ComCtrl.Reset();
                }
                else
                {
                    // A null handle means the controller was disposed, so nothing is sent.
                    return;
                }

                var buffer = _encoder.Encode(request);
                // The ASCII copy only feeds the trace; the bytes actually sent are the encoded
                // buffer.
                string outData = Encoding.ASCII.GetString(buffer, 0, buffer.Length);
                Tracer.TraceMessDateTime(TraceEventType.Information, "CommunicationController", 
                    "SendWorker", "", outData);

                // The bytes pass down the output chain; its last link is this controller, whose
                // IOutputChannel.Send hands them to the transport.
                _firstOutputChannel.Send(buffer);

                if (null != WaitHandle_ComCtrl)
                {
                    // Waits at most 1000 ms and ignores the result, so on timeout the thread
                    // simply ends.
                    WaitHandle_ComCtrl.WaitOne(1000);
                }
            }
            catch (Exception ex)
            {
                // Failures while encoding or sending reach the caller only as a SendCompleted with
                // the exception and no message, which also sets the wait handle.
                var term = "catch exception: ";
                term += ex.Message;
                Tracer.TraceMessDateTime(TraceEventType.Warning, "CommunicationController", 
                    "SendWorker", "", term);
                RaiseSendCompleted(ex, null);
            }
        }

        private void BuildUpChannels(IRequest request)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "CommunicationController", "BuildUpChannels", "");
            // The encoder comes from the request, so the reply is decoded by the same object that
            // encoded it.
            _encoder = request.GetEncoder();
            
            _firstOutputChannel = request.GetOutputChannelStack();
            // Without an output stack, the controller is the whole chain and sends straight to the
            // transport.
            if (null == _firstOutputChannel)
            {
                _firstOutputChannel = this;
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", "BuildUpChannels", "", 
                    "_firstOutputChannel: " + _firstOutputChannel.ToString());
            }
            else
            {
                // Walks the NextChannel links to the last channel and appends this controller
                // there. A channel that links to itself ends the walk, which would otherwise never
                // end; while SkipCycles is set, the walk ends at the first channel.
                var lastChannel = _firstOutputChannel;
                
                for (; null != lastChannel.NextChannel && !SkipCycles; lastChannel = lastChannel.NextChannel)
                    if (lastChannel == lastChannel.NextChannel)
                        break;
                    
                lastChannel.NextChannel = this;
            }

            // Incoming data enters the first input channel and travels back through
            // PreviousChannel links, so the controller is appended at the far end to receive the
            // finished frame; the same self-link and SkipCycles rules apply.
            _firstInputChannel = request.GetInputChannelStack();
            if (null == _firstInputChannel)
            {
                _firstInputChannel = this;
            }
            else
            {
                IInputChannel lastChannel = _firstInputChannel;
                
                for (; null != lastChannel.PreviousChannel && !SkipCycles; lastChannel = lastChannel.PreviousChannel)
                    if (lastChannel == lastChannel.PreviousChannel)
                        break;

                lastChannel.PreviousChannel = this;
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "CommunicationController", "BuildUpChannels", "");
        }

        /// <summary>
        /// Expected reply length under the 007 protocol for a frame starting at pos, chosen by
        /// req_type; 1 is kept when no rule matches or the buffer is too short. For R above 85
        /// bytes and S above 13 bytes, bytes pos+1 to pos+4 form a big-endian count plus 3, so 00
        /// 00 00 10 gives 16 + 3 = 19.
        /// </summary>
        protected int GetExpectedLength_BIS_V(int pos, byte[] buffer)
        {
            int expected_pack_length = 1;

            if ((req_type == "R" && buffer.Length > 85)
             || (req_type == "S" && buffer.Length > 13))
            {
                expected_pack_length = buffer[pos + 1] << 24;
                expected_pack_length += buffer[pos + 2] << 16;
                expected_pack_length += buffer[pos + 3] << 8;
                expected_pack_length += buffer[pos + 4];
                expected_pack_length += 3;
            }
            if (req_type == "G" && buffer.Length > 9)
            {
                // For G above 9 bytes, two ASCII digit characters at pos+3 and pos+4 give a
                // decimal count plus 10, so "12" gives 22; Int32.Parse throws on non-digits, and
                // OnBytesReceived reports that through SendCompleted.
                byte[] number = new byte[2];
                Array.Copy(buffer, pos + 3, number, 0, 2);
                expected_pack_length = Int32.Parse(Encoding.ASCII.GetString(number));
                expected_pack_length += 10;
            }
            // L always expects 2 bytes; O and y expect the whole buffer, so any chunk counts as
            // complete.
            if (req_type == "L")
            {
                expected_pack_length = 2;
            }
            if (req_type == "O"
             || req_type == "y")
            {
                expected_pack_length = buffer.Length;
            }

            return expected_pack_length;
        }

        /// <summary>
        /// Reads the length field of a legacy UHF reply header at pos, the ACK position found by
        /// OnBytesReceived. CA and CS use a 4-byte big-endian field at pos+1 to pos+4, so 00 00 01
        /// 02 gives 258; R uses a 3-byte field at pos+1 to pos+3. The value stays 1 for other types
        /// or when the buffer ends before the field.
        /// </summary>
        protected int GetExpectedLength_UHF(int pos, byte[] buffer)
        {
            int expected_pack_length = 1;

            if (req_type == "CA"
             || req_type == "CS")
            {
                if (pos + 4 < buffer.Length)
                {
                    expected_pack_length = 0;
                    expected_pack_length += buffer[pos + 1] << 24;
                    expected_pack_length += buffer[pos + 2] << 16;
                    expected_pack_length += buffer[pos + 3] << 8;
                    expected_pack_length += buffer[pos + 4];
                }
            }
            if (req_type == "R"
             && pos + 3 < buffer.Length)
            {
                expected_pack_length = 0;
                expected_pack_length += buffer[pos + 1] << 16;
                expected_pack_length += buffer[pos + 2] << 8;
                expected_pack_length += buffer[pos + 3];
            }

            return expected_pack_length; 
        }

        /// <summary>
        /// Returns where the next frame starts. For CA and CS with more than expected_pack_length +
        /// 7 bytes past pos, it scans from pos itself for the first position holding 0x06, with
        /// 0x43 five bytes on and 0x41 or 0x53 six bytes on, and returns it, or the buffer length
        /// if none is found. Every other case returns pos unchanged.
        /// </summary>
        protected int GetNextFrame_UHF(Int32 pos, Int32 expected_pack_length, byte[] buffer)
        {
            var startpos = pos;

            if (req_type == "CA"
             || req_type == "CS")
            {
                if (pos + expected_pack_length + 7 < buffer.Length)
                {
                    bool bFinish = false;
                    while (pos + 6 < buffer.Length && !bFinish)
                    {
                        if (buffer[pos] == 0x06
                         && buffer[pos + 5] == 0x43)
                        {
                            if (buffer[pos + 6] == 0x41
                             || buffer[pos + 6] == 0x53)
                            {
                                bFinish = true;
                                continue; // break from while
                            }
                        }
                        pos++;
                    }
                    if (!bFinish)
                    {
                        pos = buffer.Length;
                    }
                    startpos = pos;
                }
            }

            return startpos;
        }

        /// <summary>
        /// Splits one chunk of transport bytes into frames and feeds each one to the first input
        /// channel. In UHF_Legacy mode, a frame runs from the current start up to the next ACK
        /// byte, moved by the rules below; in any other mode, the whole chunk is one frame.
        /// </summary>
        private void OnBytesReceived(object sender, BytesReceivedEventArgs e)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "CommunicationController", "OnBytesReceived", "");

            var msg = "";
            Int32 expected_pack_length = 1;

            if (false == Controller.Is007_Protocol
            && req_type == "OS")
            {
                expected_pack_length = 5;
            }

            // A transport error skips framing and goes straight to SendCompleted.
            if (e.Error != null)
            {
                msg = "error: ";
                msg += e.Error.ToString();
                Tracer.TraceMessDateTime(TraceEventType.Warning, "CommunicationController", 
                    "OnBytesReceived", "", msg);
                RaiseSendCompleted(e.Error, null);
                return;
            }

            int startpos = 0;
            Int32 endpos = 0;
            Int32 nLength = 0;

            try
            {
                if (Controller.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
                {
                    do
                    {
                        // Each pass starts where the previous frame ended, and the ACK search
                        // begins one byte later, so the byte at startpos belongs to this frame.
                        // With req_type R and bytes ACK x y ACK z, the first pass yields the 3
                        // bytes before the second ACK; the second pass finds no ACK, so the last 2
                        // bytes form the final frame.
                        startpos = endpos;
                        endpos = Array.IndexOf(e.Data, (byte)Constants.ACK, startpos + 1);
                        string term = "search the next response frame's ACK byte startpos: "; term += startpos.ToString();
                        term += ", endpos: "; term += endpos.ToString();
                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", "OnBytesReceived", "", term);

                        // In 007 mode the chunk is not split: the expected length is stored on
                        // Controller for VariableSizeResponseBuffer, and the rest of the chunk
                        // becomes one frame.
                        if (Controller.Is007_Protocol)
                        {
                            Controller.ExpectedPackLength = GetExpectedLength_BIS_V(startpos, e.Data);
                            endpos = e.Data.Length;   
                        }
                        else
                        { 
                            if (-1 < endpos)
                            {
                                // For CA and CS, a scan header right after the found ACK, checked
                                // at endpos+5 and endpos+6, marks a complete frame that ends just
                                // before that ACK.
                                bool completeScanFrame = false;
                                if (endpos + 6 < e.Data.Length)
                                {
                                    if (req_type == "CA" || req_type == "CS")
                                    {
                                        if (e.Data[endpos + 5] == 0x43)
                                        {
                                            if (e.Data[endpos + 6] == 0x41 || e.Data[endpos + 6] == 0x53)
                                            {
                                                nLength = endpos - startpos;
                                                Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController",
                                                    "OnBytesReceived", "", "found a complete Scan_Response frame, startpos: " 
                                                  + startpos.ToString() + ", endpos: " + endpos.ToString());

                                                completeScanFrame = true;
                                            }
                                        }
                                    }
                                }

                                // Otherwise the end moves to the next scan header that
                                // GetNextFrame_UHF finds, or stays at the ACK for other request
                                // types.
                                if (!completeScanFrame)
                                {
                                    expected_pack_length = GetExpectedLength_UHF(endpos, e.Data);
                                    endpos = GetNextFrame_UHF(endpos, expected_pack_length, e.Data);
                                }
                            }
                            else
                            {
                                // With no further ACK, a NAK is searched for instead; unless the
                                // guard below applies, the rest of the chunk becomes one frame.
                                endpos = Array.IndexOf(e.Data, (byte)Constants.NAK, startpos + 1);
                                bool lastNackFrame = false;
                                // The guard applies only when the NAK directly follows startpos
                                // and the last Receive reported a buffered size equal to its frame
                                // size; the frame is then the single byte at startpos, and the
                                // next pass starts at the NAK.
                                if (req_type == "CA" || req_type == "CS")
                                {
                                    //prevent endless loop while dealing with the last NACK frame
                                    if (endpos > -1
                                     && lastBufferState.FrameSize > 0
                                     && endpos == startpos + 1
                                     && lastBufferState.BufferSize == lastBufferState.FrameSize)
                                    {
                                        string mess="detected NACK byte";
                                        mess = mess + ", startpos: " + startpos.ToString();
                                        mess = mess + ", endpos: " + endpos.ToString();
                                        mess = mess + ", expected_pack_length: " + expected_pack_length.ToString();
                                        mess = mess + ", e.Data.Length: " + e.Data.Length.ToString();
                                        mess = mess + ", lastBufferState.FrameSize: " + lastBufferState.FrameSize.ToString();
                                        mess = mess + ", lastBufferState.BufferSize: " + lastBufferState.BufferSize.ToString();
                                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController",
                                            "OnBytesReceived", "", mess);

                                        lastNackFrame = true;
                                    }
                                }

                                if (!lastNackFrame)
                                {
                                    endpos = e.Data.Length;
                                }
                            }
                        }

                        // A zero length means no progress can be made, so the loop stops.
                        nLength = endpos - startpos;
                        if (nLength == 0) break; 

                        var frame = new Byte[nLength];
                        Array.Copy(e.Data, startpos, frame, 0, nLength);
                        msg = "found startpos: ";
                        msg += startpos.ToString();
                        msg += ", endpos: ";
                        msg += endpos.ToString();
                        Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", 
                            "OnBytesReceived", "", msg);

                        // The returned sizes are kept for the NAK guard on the next pass or the
                        // next chunk.
                        lastBufferState = _firstInputChannel.Receive(frame);

                    } while (endpos < e.Data.Length);
                }
                else
                {
                    // Outside UHF_Legacy, the whole chunk goes on as one frame, and reassembly is
                    // left to the input stack.
                    endpos = e.Data.Length;
                    nLength = endpos - startpos;
                    if (nLength == 0) return; 

                    var frame = new Byte[nLength];
                    Array.Copy(e.Data, startpos, frame, 0, nLength);
                    msg = "found startpos: ";
                    msg += startpos.ToString();
                    msg += ", endpos: ";
                    msg += endpos.ToString();
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", 
                        "OnBytesReceived", "", msg);

                    lastBufferState = _firstInputChannel.Receive(frame);
                }
            }
            catch(Exception ex)
            {
                // Any failure while framing or inside the input stack, including a decode
                // exception rethrown by the encoder, becomes a SendCompleted carrying the
                // exception.
                msg = "catch exception: ";
                msg += ex.Message;
                Tracer.TraceMessDateTime(TraceEventType.Warning, "CommunicationController", 
                  "OnBytesReceived", "", msg);
                RaiseSendCompleted(ex, null);
            }

            Tracer.TraceMessDateTime(TraceEventType.Stop, "CommunicationController", "OnBytesReceived", "");
        }

        private void OnProto_007_Detected(object sender, Proto_007_Detected_EventArgs e)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "Controller", "OnProto_007_Detected", "");
            // This static flag switches framing in OnBytesReceived, decoding in Receive and length
            // handling in VariableSizeResponseBuffer; nothing here clears it.
            Controller.Is007_Protocol = true;
            Tracer.TraceMessDateTime(TraceEventType.Stop, "Controller", "OnProto_007_Detected", "");
        }

        private void OnDisconnected(object sender, AsyncCompletedEventArgs e)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "CommunicationController", "OnDisconnected", "");
            // Later stack walks stop at their first channel until Open clears the flag;
            // Disconnected is re-raised with no error and not cancelled, whatever the transport
            // reported.
            SkipCycles = true;
            if (Disconnected != null)
                Disconnected(this, new AsyncCompletedEventArgs(null, false, null));
            Tracer.TraceMessDateTime(TraceEventType.Stop, "CommunicationController", "OnDisconnected", "");
        }

        RecBufferState IInputChannel.Receive(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "CommunicationController", "IInputChannel.Receive", "");
            // The returned state is always empty (both sizes 0), so when this controller is the
            // whole input stack the NAK guard in OnBytesReceived never applies.
            var ValueList = new RecBufferState();
            object response = null;

            // While a command is being sent, replies go through the request's encoder. In 007
            // mode, a ReadTagResponse without tag data returns before SendCompleted, so the send
            // worker waits out its 1000 ms unless another frame completes it.
            if (Controller.IsCommandSending)
            {
                response = _encoder.Decode(data);

                var readTagResponse = response as ReadTagResponse;

                if (true == Controller.Is007_Protocol)
                {
                    if (null != readTagResponse)
                    {
                        if (null == readTagResponse.TagData)
                        {
                            Tracer.TraceMessDateTime(TraceEventType.Information, "Controller", 
                                "OnSyncSendCompleted", "", "Null response");
                            return ValueList;
                        }
                    }
                }
            }
            else
            {
                // Outside a command, frames arrive unsolicited; a BIS_U_61xx reader in async mode
                // under 007 sends scan records, which are read straight from the bytes with
                // ScanResponse_BIS_U6127 instead of the encoder.
                if (Controller.Is007_Protocol 
                 && Controller.IsBIS_U_61xx_Connected 
                 && Controller.IsBIS_U_61xx_AsyncMode)
                {
                    var scanResponse = new ScanResponse_BIS_U6127();
                    using (var buffer = new MemoryStream(data))
                    {
                        scanResponse.ReadBytes(buffer);
                    }
                    response = scanResponse;
                }
                else
                {
                    response = _encoder.Decode(data);
                }
            }

            RaiseSendCompleted(null, response);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "CommunicationController", "IInputChannel.Receive", "");
            return ValueList;
        }

        void IOutputChannel.Send(byte[] data)
        {
            Tracer.TraceMessDateTime(TraceEventType.Start, "CommunicationController", "IOutputChannel.Send", "");
            // As the last link of every output chain, this hands the bytes to the transport.
            _transportChannel.Send(data);
            Tracer.TraceMessDateTime(TraceEventType.Stop, "CommunicationController", "IOutputChannel.Send", "");
        }

        private void RaiseSendCompleted(Exception ex, object message)
        {
            // SendCompleted is raised only if a handler is attached, but the wait handle is set in
            // every case, so a waiting send worker always resumes.
            if (null != SendCompleted)
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController",
                     "RaiseSendCompleted", "", "OK");
                SendCompleted(this, new SendCompletedEventArgs(ex, message));
            }
            else
            {
                Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController",
                     "RaiseSendCompleted", "", "SendCompleted == null");
            }

            if (null != WaitHandle_ComCtrl)
            {
                WaitHandle_ComCtrl.Set();
            }
        }

        public void Dispose()
        {
            Dispose(disposing: true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            // The _disposed flag makes repeated calls do nothing. Disposing disposes the transport
            // and then removes the three handlers; the finalizer path only sets SkipCycles and
            // closes the wait handle.
            if (!_disposed)
            {
                SkipCycles = true;
                if (disposing)
                {
                    if (null != _transportChannel)
                    {
                        _transportChannel.Dispose();
                    }

                    _transportChannel.BytesReceived -= OnBytesReceived;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", 
                      "Dispose", "", "OnBytesReceived-");

                    _transportChannel.Proto_007_Detected -= OnProto_007_Detected;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", 
                      "Dispose", "", "OnProto_007_Detected-");

                    _transportChannel.Disconnected -= OnDisconnected;
                    Tracer.TraceMessDateTime(TraceEventType.Verbose, "CommunicationController", 
                      "Dispose", "", "OnDisconnected-");
                }
                
                if (null != WaitHandle_ComCtrl)
                {
                    WaitHandle_ComCtrl.Close();
                    // A null handle tells SendWorker and RaiseSendCompleted that the controller is
                    // gone.
                    WaitHandle_ComCtrl = null;
                }

                _disposed = true;
            }
        }
    }
}
