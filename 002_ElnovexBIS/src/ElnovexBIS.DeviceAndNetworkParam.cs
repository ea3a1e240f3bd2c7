/*
 * Reads the device settings and reads or writes the network settings of an Elnovex device over
 * CommObject. Each exchange runs in two phases under lock_Command. First a command with its
 * termination is sent and a short acknowledgement is collected and checked by
 * ProcessElnovex007Answer. Then an STX request is sent, and its reply carries either the settings
 * payload or, for the write, a second acknowledgement. The termination mode decides both the
 * suffix that is sent and the exact reply length expected. On failure a method records the cause
 * in _LastError and returns Exception (reads) or WriteError (write); the two parser methods decode
 * the fixed-width hex payloads into settings objects.
 */
using System;
using System.Threading;

namespace Elnovex.BIS
{
    partial class ElnovexBIS
        : Interfaces.IPort
    {
        #region GET/SET device configuration

        #region GetDeviceParam
        /// <summary>
        /// get the device parameter from device
        /// </summary>
        /// <param name="dataParam">returns the device parameter</param>
        /// <returns>Error state of function</returns>
        private Enumerations.Error GetDeviceParamImpl(
          ref   Enumerations.DeviceSettings        dataParam)
        {
            // The Stop trace at the end of the method is reached only on paths that fall out of
            // the lock block, so the early returns below leave this Start without a matching Stop.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetDeviceParamImpl", "");
            // iRc holds the result of each individual step, while iRetc is what the method
            // returns; iRetc stays Ok unless a failing step replaces it.
            Enumerations.Error iRc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            Enumerations.Error iRetc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            // The whole exchange (drain, command, acknowledgement, STX request, reply) runs under
            // lock_Command, so another command that takes the same lock cannot interleave bytes
            // between these steps.
            lock (lock_Command)
            {
                String Command = "";
                Int32 Missing;

                Int32 iNumberBytesWritten, iNumberBytesWaiting;
                uint NumberOfBytesToRead = 0;
                bool        success;
                Enumerations.RXStatus DeviceStatus = Enumerations.RXStatus.RX_Empty;

                String DataBuffer = "";

                // A default DeviceSettings is what the caller receives on every early return, and
                // it also supplies SizeOfProtocoll for the reply length in the second phase.
                dataParam = new Enumerations.DeviceSettings();

                // Waits for the input to settle: it samples Available, sleeps 50 ms and repeats
                // while the count keeps changing, for at most about 500 ms, so the flush below
                // also discards late bytes from earlier traffic.
                Int32 timeout = Environment.TickCount + 500;
                do
                {
                    iNumberBytesWaiting = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((iNumberBytesWaiting != CommObject.Available) && (timeout > Environment.TickCount));

                // Emptying the buffers here keeps leftover bytes from being read as part of the
                // acknowledgement.
                CommObject.FlushBuffers();

                // The termination decides the suffix and the acknowledgement length, e.g. CR sends
                // "T\r" and expects 2 chars, CR_E expects 3 and LFCR sends "T\n\r" and expects 4;
                // with any other termination nothing is appended and the expected length stays 0.
                Command = "T";
                if (Termination == Enumerations.Termination.BCC)
                {
                    // In BCC mode the check character is computed over the command text and
                    // appended as a single char instead of a line ending.
                    Command += ((Char)CalculateBCC(Command)).ToString();
                    NumberOfBytesToRead = (uint)2;
                }
                else if (Termination == Enumerations.Termination.CR)
                {
                    Command += "\r";
                    NumberOfBytesToRead = (uint)2;
                }
                else if (Termination == Enumerations.Termination.CR_E)
                {
                    Command += "\r";
                    NumberOfBytesToRead = (uint)3;
                }
                else if (Termination == Enumerations.Termination.LFCR)
                {

                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = (uint)4;
                }

                // The reply is expected only after the full command, including its suffix, has
                // been transmitted.
                iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten);

                if (iRc.ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    // A fresh 500 ms window starts for the acknowledgement, separate from the
                    // drain wait above.
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        // Only the count still outstanding is passed on, e.g. 3 expected minus 1
                        // already buffered asks for 2; a false result aborts with
                        // ProcessingCommand.
                        success = CheckRXStatus((uint)(NumberOfBytesToRead - DataBuffer.Length), out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }

                        // Data is pulled only when more than one char is pending or something is
                        // already buffered, so a lone first char waits for the next pass. After
                        // each chunk the accumulated text is checked, so a device error answer
                        // ends the exchange without waiting for the timeout.
                        if (Missing > 1 || (DataBuffer.Length > 0 && Missing > 0))
                        {
                            string DataPart;
                            CommObject.ReceiveData((uint)Missing, out Missing, out DataPart);
                            DataBuffer += DataPart;
                            if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                            {             // error handling
                                _LastError.Clear();
                                _LastError.Add(iRc);
                                iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                                return iRetc;
                            }
                        }

                        // The 50 ms pause paces the polling; the loop ends at RX_Ready or after
                        // the window, so a timeout falls through with whatever partial buffer was
                        // collected.
                        Thread.Sleep(50);
                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));

                    // The complete acknowledgement is checked once more, because the last pass of
                    // the loop may not have read anything.
                    if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                    {             // error handling
                        _LastError.Clear();
                        _LastError.Add(iRc);
                        iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                        return iRetc;
                    }
                }
                else
                {
                    // A failed transmit is recorded but does not return; with any of the four
                    // terminations the empty buffer then fails the length check below, which
                    // replaces this entry with DataError.
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                }

                // The acknowledgement must have exactly the expected length, e.g. a 2-char buffer
                // in CR_E mode (3 expected) fails here, and the flush drops anything still
                // arriving.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // Checked again here so that an acknowledgement that has the right length but is
                // an error answer stops the exchange before the data request.
                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // The second phase sends STX to request the payload; BCC and CR send it bare, CR_E
                // adds "\r" and LFCR adds "\n\r".
                Command = "";
                Command += "\x02";

                if (Termination == Enumerations.Termination.BCC)
                {
                    // The reply is one leading char, then SizeOfProtocoll payload chars, then the
                    // terminator; with a 9-char payload this gives 11 chars, and LFCR below gives
                    // 12 because its terminator has two chars.
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                }
                else if (Termination == Enumerations.Termination.CR)
                {
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                }
                else if (Termination == Enumerations.Termination.CR_E)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                }
                else if (Termination == Enumerations.Termination.LFCR)
                {
                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 2;
                }

                iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten);

                if (iRc.ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        // Unlike the acknowledgement loop, nothing is read while waiting; the full
                        // reply is taken in one call once the status is RX_Ready or the 500 ms
                        // window has passed.
                        success = CheckRXStatus(NumberOfBytesToRead, out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }

                        Thread.Sleep(50);
                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));

                    // ReceiveData replaces DataBuffer with the whole reply; a read error flushes
                    // the buffers and returns with that error recorded.
                    if ((iRc = CommObject.ReceiveData(NumberOfBytesToRead, out Missing, out DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(iRc);
                        iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                        return iRetc;
                    }
                }

                // A short or long reply (for example after a timeout) is rejected before any
                // parsing, so the Substring calls below always work on the expected length.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // CheckDatastreamEnd confirms the reply ends with the terminator of the current
                // _Termination mode; if it does not, the error is recorded as MissingCR.
                if (CheckDatastreamEnd(DataBuffer, _Termination) == false)
                {
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.MissingCR,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // Strips the terminator: LFCR drops 2 chars and the other modes drop 1, e.g. an
                // 11-char CR reply becomes 10 chars.
                if (_Termination == Enumerations.Termination.LFCR)
                    DataBuffer = DataBuffer.Substring(0, (int)NumberOfBytesToRead - 2);
                else
                    DataBuffer = DataBuffer.Substring(0, (int)NumberOfBytesToRead - 1);

                // Substring(1, SizeOfProtocoll) skips the leading char and hands over exactly the
                // payload. The parser shown below always returns Ok, so a payload that cannot be
                // decoded leaves dataParam at its default while iRetc stays Ok.
                iRc = ProcessElnovex_007VGetDeviceParam(DataBuffer.Substring(1, (int)dataParam.SizeOfProtocoll), ref dataParam);


            }
            // Reached only when no step returned early, so iRetc is still Ok here unless a failed
            // transmit without a return changed it.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetDeviceParamImpl", "");
            return iRetc;
        }

        /// <summary>
        /// Decodes a fixed 9-char layout. Chars 0-1 are one hex byte ("1F" gives 31) and char 2 is
        /// one hex digit. Chars 3-6 are four hex flags, any nonzero digit giving true ("A" gives
        /// true, "0" false). Chars 7 and 8 are taken as raw char codes through
        /// Convert.ToByte(char), so '5' gives 53, not 5.
        /// </summary>
        private Enumerations.Error ProcessElnovex_007VGetDeviceParam(
            String DataBuffer, ref Enumerations.DeviceSettings dataParam)
        {
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "Elnovex.BIS.ElnovexBIS", "ProcessElnovex_007VGetDeviceParam", "", DataBuffer);
            Enumerations.Error iRc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            try
            {
                // The payload is decoded only when its length equals SizeOfProtocoll; otherwise
                // dataParam keeps the value it was passed, which GetDeviceParamImpl sets to the
                // default.
                if (DataBuffer.Length == dataParam.SizeOfProtocoll)
                    dataParam = new Enumerations.DeviceSettings(
                        Convert.ToByte(DataBuffer.Substring(0, 2), 16),
                        Convert.ToByte(DataBuffer.Substring(2, 1), 16),
                        Convert.ToBoolean(Convert.ToByte(DataBuffer.Substring(3, 1), 16)),
                        Convert.ToBoolean(Convert.ToByte(DataBuffer.Substring(4, 1), 16)),
                        Convert.ToBoolean(Convert.ToByte(DataBuffer.Substring(5, 1), 16)),
                        Convert.ToBoolean(Convert.ToByte(DataBuffer.Substring(6, 1), 16)),
                        Convert.ToByte(DataBuffer[7]),
                        Convert.ToByte(DataBuffer[8]));
            }
            catch
            {
                // Any conversion error, such as a non-hex digit or a char code above 255 in the
                // last two positions, resets dataParam to the default instead of passing an
                // exception to the caller.
                dataParam = new Enumerations.DeviceSettings();
            }

            // iRc is never changed in this method, so it always returns Ok; a decode failure shows
            // only as default settings.
            return iRc;
        }

        #endregion

        #region SetNetworkParam

        /// <summary>
        /// set the Network parameter to device
        /// </summary>
        /// <param name="dataParam">the Network parameter</param>
        /// <returns>Error state of function</returns>
        private Enumerations.Error SetNetworkParamImpl(
                Enumerations.NetworkSettings        dataParam)
        {
            // Mirrors the read methods, but here the first phase carries the new settings and the
            // second phase only fetches a final acknowledgement; every failure returns WriteError.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "SetNetworkParamImpl", "");
            Enumerations.Error iRc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            Enumerations.Error iRetc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            // The lock spans both phases, so another command on the same lock cannot slip in
            // between sending the settings and requesting the confirmation.
            lock (lock_Command)
            {
                String Command = "";

                Int32 Missing;

                Int32 iNumberBytesWritten, iNumberBytesWaiting;
                uint NumberOfBytesToRead = 0;
                bool        success;
                Enumerations.RXStatus DeviceStatus = Enumerations.RXStatus.RX_Empty;

                String DataBuffer = "";


                // Same settle-and-flush step as in GetDeviceParamImpl, so no old bytes are taken
                // as this command's acknowledgement.
                Int32 timeout = Environment.TickCount + 500;
                do
                {
                    iNumberBytesWaiting = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((iNumberBytesWaiting != CommObject.Available) && (timeout > Environment.TickCount));

                CommObject.FlushBuffers();

                Command = "j";
                for (int inx = 0; inx < 4; inx++)
                    Command += String.Format("{0:X2}", dataParam.address[inx]);
                for (int inx = 0; inx < 4; inx++)
                    Command += String.Format("{0:X2}", dataParam.netmask[inx]);
                for (int inx = 0; inx < 4; inx++)
                    Command += String.Format("{0:X2}", dataParam.gateway[inx]);
                Command += ((dataParam.isStatic) ? '0' : '1');

                if (Termination == Enumerations.Termination.BCC)
                {
                    // In BCC mode the check character covers all 26 chars of the command.
                    Command += ((Char)CalculateBCC(Command)).ToString();
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR_E)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 3;
                }
                else if (Termination == Enumerations.Termination.LFCR)
                {
                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = 4;
                }

                iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten);

                if (iRc.ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    // Same incremental acknowledgement read as in GetDeviceParamImpl: ask for the
                    // outstanding count, pull chunks and check each growing answer so an error
                    // answer stops the exchange early.
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        success = CheckRXStatus((uint)(NumberOfBytesToRead - DataBuffer.Length), out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            // For this method every failure is reported as WriteError rather than
                            // Exception.
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }

                        if (Missing > 1 || (DataBuffer.Length > 0 && Missing > 0))
                        {
                            string DataPart;
                            CommObject.ReceiveData((uint)Missing, out Missing, out DataPart);
                            DataBuffer += DataPart;
                            if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                            {             // error handling
                                _LastError.Clear();
                                _LastError.Add(iRc);
                                iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                                return iRetc;
                            }
                        }

                        Thread.Sleep(50);

                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));

                }
                else
                {
                    // A failed transmit is recorded and execution continues to the checks below,
                    // which run on the still empty buffer.
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                }

                // Here the answer is checked before its length, the reverse of the order used in
                // the two read methods.
                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // The acknowledgement must match the expected 2, 3 or 4 chars exactly; the flush
                // discards anything that arrives late.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // The second phase sends STX; unlike the read methods, CR mode appends "\r" here,
                // and the expected reply is again only an acknowledgement of 2, 3 or 4 chars with
                // no payload.
                Command = "";
                Command += "\x02";

                if (Termination == Enumerations.Termination.BCC)
                {
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR_E)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 3;
                }
                else if (Termination == Enumerations.Termination.LFCR)
                {

                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = 4;
                }


                // Unlike the first phase, a failed transmit here returns at once.
                if ((iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten)).ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        // Waits without reading until RX_Ready or until the 500 ms window has
                        // passed, then takes the whole acknowledgement in one call.
                        success = CheckRXStatus(NumberOfBytesToRead, out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }
                        Thread.Sleep(50);
                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));
                    // DataBuffer is replaced by this second acknowledgement; a read error flushes
                    // the buffers and returns.
                    if ((iRc = CommObject.ReceiveData(NumberOfBytesToRead, out Missing, out DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(iRc);
                        iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                        return iRetc;
                    }
                }
                else
                {
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // Length is checked before content in this phase, so a timed-out partial reply is
                // reported as DataError.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // The final acknowledgement must be a valid answer; only then does the method
                // reach the Stop trace with iRetc still Ok.
                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.WriteError, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }
            }
            // Early returns skip this Stop trace, as in the other methods.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "SetNetworkParamImpl", "");
            return iRetc;
        }
        #endregion

        #region GetNetworkParam
        /// <summary>
        /// get the Network parameter from device
        /// </summary>
        /// <param name="dataParam">returns the Network parameter</param>
        /// <returns>Error state of function</returns>
        private Enumerations.Error GetNetworkParamImpl(
          ref   Enumerations.NetworkSettings    dataParam)
        {
            // Follows the same two-phase pattern as GetDeviceParamImpl, with the command "m" and a
            // NetworkSettings result.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, "Elnovex.BIS.ElnovexBIS", "GetNetworkParamImpl", "");
            Enumerations.Error iRc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            Enumerations.Error iRetc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            lock (lock_Command)
            {
                String Command = "";

                Int32 Missing;

                Int32 iNumberBytesWritten, iNumberBytesWaiting;
                uint NumberOfBytesToRead = 0;
                bool        success;
                Enumerations.RXStatus DeviceStatus = Enumerations.RXStatus.RX_Empty;

                String DataBuffer = "";

                // The default NetworkSettings is returned on every early failure and provides
                // SizeOfProtocoll for the length of the payload reply.
                dataParam = new Enumerations.NetworkSettings();

                // Lets incoming bytes settle and then flushes them, so the acknowledgement read
                // below starts from empty buffers.
                Int32 timeout = Environment.TickCount + 500;
                do
                {
                    iNumberBytesWaiting = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((iNumberBytesWaiting != CommObject.Available) && (timeout > Environment.TickCount));

                CommObject.FlushBuffers();

                // The suffixes and acknowledgement lengths match the device read: BCC and CR
                // expect 2 chars, CR_E 3 and LFCR 4.
                Command = "m";
                if (Termination == Enumerations.Termination.BCC)
                {
                    Command += ((Char)CalculateBCC(Command)).ToString();
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 2;
                }
                else if (Termination == Enumerations.Termination.CR_E)
                {
                    Command += "\r";
                    NumberOfBytesToRead = 3;
                }
                else if (Termination == Enumerations.Termination.LFCR)
                {

                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = 4;
                }

                iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten);

                if (iRc.ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        // Asks only for the chars still missing and reads once more than one is
                        // pending or part of the answer is already buffered, checking the growing
                        // answer after each chunk.
                        success = CheckRXStatus((uint)(NumberOfBytesToRead - DataBuffer.Length), out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }

                        if (Missing > 1 || (DataBuffer.Length > 0 && Missing > 0))
                        {
                            string DataPart;
                            CommObject.ReceiveData((uint)Missing, out Missing, out DataPart);
                            DataBuffer += DataPart;
                            if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                            {             // error handling
                                _LastError.Clear();
                                _LastError.Add(iRc);
                                iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                                return iRetc;
                            }
                        }

                        Thread.Sleep(50);

                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));

                    // Checks the complete acknowledgement after the loop, since the last pass may
                    // not have read anything.
                    if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                    {             // error handling
                        _LastError.Clear();
                        _LastError.Add(iRc);
                        iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                        return iRetc;
                    }
                }
                else
                {
                    // The transmit error is recorded without returning; with any of the four
                    // terminations the empty buffer then fails the length check below, which
                    // overwrites it with DataError.
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                }

                // The acknowledgement must have exactly the expected length before the payload is
                // requested.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // STX requests the network payload; BCC and CR send it bare, CR_E adds "\r" and
                // LFCR adds "\n\r".
                Command = "";
                Command += "\x02";

                if (Termination == Enumerations.Termination.BCC)
                    {
                    // The expected reply is one leading char, the payload and the terminator, so a
                    // 25-char payload gives 27 chars with CR and 28 with LFCR.
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                    }
                else if (Termination == Enumerations.Termination.CR)
                    {
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                    }
                else if (Termination == Enumerations.Termination.CR_E)
                    {
                    Command += "\r";
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 1;
                    }
                else if (Termination == Enumerations.Termination.LFCR)
                    {
                    Command += "\n";
                    Command += "\r";
                    NumberOfBytesToRead = 1 + dataParam.SizeOfProtocoll + 2;
                    }

                iRc = CommObject.TransmitData(Command, (uint)Command.Length, out iNumberBytesWritten);

                if (iRc.ErrorNumber == Enumerations.ErrorList.Ok)
                {
                    timeout = Environment.TickCount + 500;
                    do
                    {
                        // Only waits for RX_Ready or the end of the 500 ms window; the reply is
                        // read in one call afterwards.
                        success = CheckRXStatus(NumberOfBytesToRead, out Missing, out DeviceStatus);
                        if (success == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.ProcessingCommand,
                                                                  Enumerations.ElnovexProtocol.Elnovex_007));
                            iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                            return iRetc;
                        }

                        Thread.Sleep(50);
                    }
                    while ((DeviceStatus != Enumerations.RXStatus.RX_Ready) && (timeout > Environment.TickCount));

                    // ReceiveData replaces DataBuffer with the full reply; on a read error the
                    // buffers are flushed and the method returns.
                    if ((iRc = CommObject.ReceiveData(NumberOfBytesToRead, out Missing, out DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(iRc);
                        iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                        return iRetc;
                    }
                }

                // An exact length is required before the Substring calls below, which would
                // otherwise read past a short reply.
                if (DataBuffer.Length != (int)NumberOfBytesToRead)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.DataError,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                if ((iRc = ProcessElnovex007Answer(DataBuffer)).ErrorNumber != Enumerations.ErrorList.Ok)
                {             // error handling
                    _LastError.Clear();
                    _LastError.Add(iRc);
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // The reply must end with the terminator of the current _Termination mode; if it
                // does not, the error is recorded as MissingCR.
                if (CheckDatastreamEnd(DataBuffer, _Termination) == false)
                {
                    _LastError.Clear();
                    _LastError.Add(new Enumerations.Error(Enumerations.ErrorList.MissingCR,
                                                          Enumerations.ElnovexProtocol.Elnovex_007));
                    iRetc = new Enumerations.Error(Enumerations.ErrorList.Exception, Enumerations.ElnovexProtocol.Elnovex_007);
                    return iRetc;
                }

                // Removes the 2-char LFCR terminator or the 1-char terminator of the other modes
                // before the payload is extracted.
                if (_Termination == Enumerations.Termination.LFCR)
                        DataBuffer = DataBuffer.Substring(0, (int)NumberOfBytesToRead - 2);
                else
                        DataBuffer = DataBuffer.Substring(0, (int)NumberOfBytesToRead - 1);

                // Skips the leading char and passes exactly SizeOfProtocoll payload chars; the
                // parser always returns Ok, so a payload that cannot be decoded leaves dataParam
                // at its default.
                iRc = ProcessElnovex_007VGetNetworkParam(DataBuffer.Substring(1, (int)dataParam.SizeOfProtocoll), ref dataParam);


            }
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, "Elnovex.BIS.ElnovexBIS", "GetNetworkParamImpl", "");
            return iRetc;
        }

        /// <summary>
        /// Decodes 25 chars: address, netmask and gateway as three 8-char hex slices given to
        /// HexToByte, matching the pairs SetNetworkParamImpl writes, then one hex digit for the
        /// mode. Example: "C0A8010AFFFFFF00C0A801011" gives address slice "C0A8010A", netmask
        /// "FFFFFF00", gateway "C0A80101" and mode '1'.
        /// </summary>
        private Enumerations.Error ProcessElnovex_007VGetNetworkParam(
            String DataBuffer, ref Enumerations.NetworkSettings dataParam)
        {
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "Elnovex.BIS.ElnovexBIS", "ProcessElnovex_007VGetNetworkParam", "", DataBuffer);
            Enumerations.Error iRc = new Enumerations.Error(Enumerations.ErrorList.Ok);
            try
            {
                // A payload of the wrong length leaves dataParam as passed, which
                // GetNetworkParamImpl sets to the default.
                if (DataBuffer.Length == dataParam.SizeOfProtocoll)
                {
                    byte[] address = HexToByte(DataBuffer.Substring(0, 8));
                    byte[] netmask = HexToByte(DataBuffer.Substring(0 + 8, 8));
                    byte[] gateway = HexToByte(DataBuffer.Substring(8 + 8, 8));
                    // The flag is inverted, so '0' means static, matching the '0' that
                    // SetNetworkParamImpl sends for static; any nonzero hex digit means not
                    // static.
                    bool isStatic = !Convert.ToBoolean(Convert.ToByte(DataBuffer.Substring(24, 1), 16)); 
                    
                    dataParam = new Enumerations.NetworkSettings(address, netmask, gateway, isStatic);
                }
            }
            catch
            {
                // Any exception from HexToByte or the digit conversion resets dataParam to the
                // default instead of reaching the caller.
                dataParam = new Enumerations.NetworkSettings();
            }

            // Always Ok, because iRc is never reassigned; callers cannot tell a decode failure
            // from success except by the default settings.
            return iRc;
        }

        #endregion



        #endregion

    }
}
