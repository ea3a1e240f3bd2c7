using System;
using Elnovex.BIS.Enumerations;
using Elnovex.BIS.Interfaces;
using System.Threading;

namespace Elnovex.BIS
{
    partial class ElnovexBIS : IPort
    {
        /// <summary>
        /// Alle Elnovex Daten-Schreibkommandos abpacken
        /// </summary>
        /// <param name="Address">Block - Adresse zw. 0000 und 9999</param>
        /// <param name="Length">Block - Größe zw. 8 und 9999</param>
        /// <param name="Head">Welcher Schreib/Lesekopf?</param>
        /// <param name="DataBuffer">Puffer für die abzulegenden Daten</param>
        private Error WriteDataImpl_LConfig(uint Address, uint Length, Heads Head, string DataBuffer)
        {
            // A Start trace is written on entry, but the matching Stop trace is only written when
            // the method reaches its end. Every early return inside the lock skips it.
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Start,
                "Elnovex.BIS.ElnovexBIS",
                "WriteDataImpl_LConfig",
                "");
            // RVal receives the result of each intermediate call so its details can be copied into
            // _LastError, while rval is what the method returns. Both start as NO_ERROR, so an
            // exchange that passes every check returns NO_ERROR.
            Error RVal = new Error(ErrorCode.NO_ERROR);
            Error rval = new Error(ErrorCode.NO_ERROR);

            // All four methods lock the same lock_Command object, so two of them cannot interleave
            // telegrams or steal each other's answers on the shared CommObject.
            lock (lock_Command)
            {
                string TXBuffer = "", RXBuffer = "";
                int T_O = 0;
                int BytesRead, BytesAvailable;
                UInt32 TermSize = 0; //Länge der erwarteten Antwort.
                RXStatus Status = RXStatus.RX_Empty;  //Zustand des EMpfangsbuffers bei Ende des Kommandos

                // Block length must be at least 8, and DataBuffer must hold at least Length
                // characters. Only the first Length characters of DataBuffer are sent later.
                if (Length < 8 || DataBuffer.Length < Length)
                {
                    // _LastError is cleared first so it holds only this cause, while the caller
                    // gets COMMUNICATION_ERROR. Example: Length 5 is rejected, and so is Length 8
                    // with a DataBuffer of only 6 characters.
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.BUFFER_LEN_ERROR));
                    RVal = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return RVal;
                }

                //Receive buffer leermachen...
                T_O = Environment.TickCount + 1500;
                // Samples CommObject.Available, waits 50 ms and repeats while the count keeps
                // changing, for at most about 1500 ms. Example: 3 bytes, then still 3 bytes 50 ms
                // later, ends the loop. Stale data from an earlier command is thus allowed to
                // finish arriving before it is flushed.
                do
                {

                    BytesAvailable = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((BytesAvailable != CommObject.Available) && (T_O > Environment.TickCount));
                // Discards whatever arrived before this command, so the answer parsed below can
                // only come from the telegram sent next.
                CommObject.FlushBuffers();


                //Paket schnüren, absetzen, empfangen
                int m= 0;
                // Maps the head to the digit sent in the telegram: Head1 to Head4 give 1 to 4, and
                // any other Heads value leaves m at 0.
                switch (Head)
                {
                    case Heads.Head1:
                        m = 1;
                        break;
                    case Heads.Head2:
                        m = 2;
                        break;
                    case Heads.Head3:
                        m = 3;
                        break;
                    case Heads.Head4:
                        m = 4;
                        break;
                }
                // The d4 format gives at least four digits, padded with zeros, and a fixed "1"
                // follows the head digit. Example: Address 12, Length 64, Head2 gives
                // "Y0012006421". A value above 9999 would produce a wider field.
                TXBuffer = string.Format("Y{0:d4}{1:d4}{2}1", Address, Length, m);
                // Chooses the terminator and the expected answer length. BCC appends one checksum
                // character and expects 2 characters. CR appends \r and expects 2. CR_E also
                // appends \r but expects 3. LFCR appends \n then \r and expects 4.
                if (Termination == Termination.BCC)
                {
                    // The checksum is computed over the telegram before it is appended, so it
                    // covers the letter and all digits but not itself.
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }

                // The TransmitData result is kept in RVal so that, on a failed send, its exact
                // error can be placed into _LastError.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // The answer deadline depends on the block length and head through
                    // GetAdaptiveTimeout and is added to the current tick count.
                    T_O = Environment.TickCount + GetAdaptiveTimeout(Length, Head);

                    do
                    {
                        // Only the characters still missing are requested. Example: TermSize 2
                        // with one character already in RXBuffer asks for 1 more. A false result
                        // aborts as COMMUNICATION_TIMEOUT.
                        if (CheckRXStatus((uint)(TermSize - RXBuffer.Length), out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                            return rval;
                        }

                        // A chunk is read when at least 2 bytes are waiting, or when part of the
                        // answer is already in RXBuffer and any further byte has arrived. A single
                        // first byte therefore waits until a second one arrives. ReceiveData
                        // overwrites BytesAvailable with the count actually read.
                        if (BytesAvailable >= 2 || (RXBuffer.Length > 0 && BytesAvailable > 0))
                        {
                            string RXBufferPart;
                            CommObject.ReceiveData((uint)BytesAvailable, out BytesAvailable, out RXBufferPart);
                            RXBuffer += RXBufferPart;
                            // The accumulated answer is checked after every chunk, so an error
                            // reply from the reader ends the exchange at once instead of waiting
                            // for the deadline.
                            if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                            {
                                _LastError.Clear();
                                _LastError.Add(RVal);
                                rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                                return rval;
                            }
                        }

                        // The 50 ms pause keeps the loop from polling CheckRXStatus continuously.
                        Thread.Sleep(50);
                    }
                    // Reaching the deadline does not raise an error by itself. An incomplete
                    // answer is caught afterwards by the content and length checks.
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                    // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    // The send error itself goes into _LastError while the method's result becomes
                    // COMMUNICATION_ERROR.
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                }

                // This check runs even when nothing was received inside the loop, so an empty
                // RXBuffer must also pass through ProcessElnovex007Answer here.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // The answer must be exactly TermSize characters long. Example: with CR
                // termination, 1 or 3 received characters fail. On a mismatch the buffers are
                // flushed so leftovers cannot be mistaken for the next command's answer.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }



                //Daten schreiben
                TXBuffer = "";
                // The data telegram starts with the STX control character, followed by exactly the
                // first Length characters of DataBuffer.
                TXBuffer += "\u0002";
                // The earlier check guarantees DataBuffer.Length >= Length, so this Substring
                // stays in range.
                TXBuffer += DataBuffer.Substring(0, (int)Length);
                // The terminator is chosen again for the data telegram. With BCC the checksum now
                // covers STX plus all data characters.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }
                // Example with CR termination and Length 8: the telegram is STX, 8 data characters
                // and \r, so 10 characters in one TransmitData call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // A fresh deadline is computed because writing the data can take longer than
                    // acknowledging the header.
                    T_O = Environment.TickCount + GetAdaptiveTimeout(Length, Head);

                    do
                    {
                        // Unlike the header phase, nothing is read inside this loop. CheckRXStatus
                        // is asked for the full TermSize, and the answer is fetched in one
                        // ReceiveData call after the loop.
                        if (CheckRXStatus(TermSize, out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                            return rval;
                        }
                        // Same 50 ms polling interval as the header phase.
                        Thread.Sleep(50);
                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                        // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));


                    //Da auf den Host-Buffer zugegriffen wird ist das Ergebnis noch zu empfangen.
                    if ((RVal = CommObject.ReceiveData(TermSize, out BytesAvailable, out RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                    {
                        // A failed receive flushes the port so a late answer cannot be read by the
                        // next command, and the receive error is reported through _LastError.
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(RVal);
                        rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                        return rval;
                    }
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    // A failed data send ends the method immediately with COMMUNICATION_ERROR. The
                    // header has already been accepted by the reader at this point.
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // In this phase the length is checked before the content, the reverse of the order
                // used after the header.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // Final content check of the reader's answer to the data telegram. Passing it lets
                // the method fall through to the Stop trace and return NO_ERROR.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

            }
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Stop,
                "Elnovex.BIS.ElnovexBIS",
                "WriteDataImpl_LConfig",
                "");
            // rval still holds NO_ERROR here unless a branch that did not return changed it.
            return rval;
        }




        /// <summary>
        /// Schreibt ein Datenmuster in den Transponder
        /// </summary>
        /// <param name="Address">Block Adresse 0000 byz 9999</param>
        /// <param name="Length">Block Länge reicht von 1 bis 9999</param>
        /// <param name="Head">Schreibkopf</param>
        /// <param name="BlockS">Blockumpacktechnologie, 8 byte oder 32 byte</param>
        /// <param name="Pattern">Das Ashcii Zeichen welches im Transponder abgelegt werden soll</param>
        private Error WritePatternImpl(uint Address, uint Length, Heads Head, BlockSize BlockS, char Pattern)
        {
            // Follows the same header-then-payload sequence as WriteDataImpl, but the payload is a
            // single pattern character, not a full block.
            TraceClient.TraceMessDateTime(
               System.Diagnostics.TraceEventType.Start,
               "Elnovex.BIS.ElnovexBIS",
               "WritePatternImpl",
               "");
            // As in the other methods, RVal carries intermediate results and rval the returned
            // code.
            Error RVal = new Error(ErrorCode.NO_ERROR);
            Error rval = new Error(ErrorCode.NO_ERROR);


            // Held across both telegrams so the pattern character cannot be interleaved with
            // another command's traffic.
            lock (lock_Command)
            {
                string TXBuffer = "", RXBuffer = "";
                int T_O = 0;
                int BytesRead, BytesAvailable;
                UInt32 TermSize = 0; //Länge der erwarteten Antwort.
                RXStatus Status = RXStatus.RX_Empty;  //Zustand des Empfangsbuffers bei Ende des Kommandos

                // Only a zero length is rejected. Length is sent in the header, while a single
                // Pattern character is transmitted regardless of Length.
                if (Length < 1)
                {
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.BUFFER_LEN_ERROR));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                //Receive buffer leermachen...
                T_O = Environment.TickCount + 1500;
                // Same settle-then-flush sequence as WriteDataImpl, with the same 1500 ms bound.
                do
                {
                    BytesAvailable = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((BytesAvailable != CommObject.Available) && (T_O > Environment.TickCount));
                // Discards stale input before the header is sent.
                CommObject.FlushBuffers();


                //Paket schnüren, absetzen, empfangen
                TXBuffer = string.Format("C{0:d4}{1:d4}{2}{3}", Address, Length, (char)Head, (char)BlockS);
                // Same terminator selection as the other telegrams, with TermSize 2, 2, 3 or 4.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }


                // The whole header telegram goes out in one TransmitData call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // The header answer gets a fixed 500 ms deadline here, not the adaptive one.
                    T_O = Environment.TickCount + 500;

                    // This loop has no sleep, so CheckRXStatus is polled continuously until it
                    // reports RX_Ready or the 500 ms pass.
                    do
                    {
                        if (CheckRXStatus(TermSize, out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                            return rval;
                        }

                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                        // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));

                    // The complete answer is read in one call of exactly TermSize characters after
                    // polling ends.
                    if ((RVal = CommObject.ReceiveData(TermSize, out BytesAvailable, out RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(RVal);
                        rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                        return rval;
                    }
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    // This branch records the send error in _LastError and sets rval to
                    // COMMUNICATION_SEND_ERROR.
                    rval = new Error(ErrorCode.COMMUNICATION_SEND_ERROR);
                }

                // The answer must be exactly TermSize characters. A mismatch flushes the port and
                // reports TERMINATION.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }


                // Only after the reader accepts the header is the pattern telegram sent.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }


                //Schreiben
                TXBuffer = "";
                // The pattern telegram starts with the same STX control character as the data
                // telegrams.
                TXBuffer += "\u0002";
                // Only the one Pattern character follows STX; the number of characters to fill was
                // already given in the header's Length field.
                TXBuffer += Pattern.ToString();
                // With BCC the checksum covers STX and the pattern character.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }
                // 1 Zeichen schreiben
                for (int countchar = 0; countchar < TXBuffer.Length; countchar++)
                {
                    // TransmitData Timing einhalten
                    Thread.Sleep(2);
                    // new string(char[], start, 1) takes the single character at countchar. A
                    // failed send is reported as SEND_CHAR_ERROR, not the transport's own error.
                    if (CommObject.TransmitData((new string(TXBuffer.ToCharArray(), countchar, 1)), 1, out BytesRead).ErrorNumber != ErrorCode.NO_ERROR)
                    {
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorCode.SEND_CHAR_ERROR));
                        rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                        return rval;
                    }
                }

                // The deadline for the fill uses Length, since Length characters are filled even
                // though only one was sent.
                T_O = Environment.TickCount + GetAdaptiveTimeout(Length, Head);

                // Polls without a pause, like the header phase of this method.
                do
                {
                    if (CheckRXStatus(TermSize, out BytesAvailable, out Status) == false)
                    {
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                        rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                        return rval;
                    }
                }
                while ((Status != RXStatus.RX_Ready)
                    // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                    // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                    // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                    && (T_O > Environment.TickCount));

                // A failed receive flushes the port before reporting the receive error.
                if ((RVal = CommObject.ReceiveData(TermSize, out BytesAvailable, out RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // The answer to the pattern telegram must also be exactly TermSize characters.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }
                // Content check of the final answer. Passing it leads to the Stop trace and the
                // return value set above.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

            }
            TraceClient.TraceMessDateTime(
               System.Diagnostics.TraceEventType.Stop,
               "Elnovex.BIS.ElnovexBIS",
               "WritePatternImpl",
               "");
            // Returns NO_ERROR after a full successful exchange.
            return rval;
        }


        /// <summary>
        /// Overwrites data blocks in memory
        /// </summary>
        private Error InitDataCarrierImpl(uint Length, Heads Head, BlockSize BlockS)
        {
            // Overwrites Length characters starting at address 0 with '\0' characters, using a Z
            // header and then a data telegram. Every failure in this method is returned as
            // COMMUNICATION_PREPARE_ERROR.
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Start,
                "Elnovex.BIS.ElnovexBIS",
                "InitDataCarrierImpl",
                "");
            // RVal collects each intermediate result and rval is the returned code, both starting
            // as NO_ERROR.
            Error RVal = new Error(ErrorCode.NO_ERROR);
            Error rval = new Error(ErrorCode.NO_ERROR);

            // The lock covers both telegrams of the initialisation.
            lock (lock_Command)
            {
                string TXBuffer = "";
                string DataBuffer;
                int T_O = 0;
                int BytesRead, BytesAvailable;
                // TermSize is a byte here. Its values of 2 to 4 fit, and the subtraction below is
                // done in int before the cast to uint.
                byte TermSize = 0;
                RXStatus Status = RXStatus.RX_Empty;  //Zustand des Empfangsbuffers bei Ende des Kommandos

                // Collects the header answer chunk by chunk, and is later replaced by the answer
                // to the data telegram.
                string RXBuffer = "";  //Antwortpuffer

                // A zero length is rejected before anything is sent.
                if (Length < 1)
                {
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.BUFFER_LEN_ERROR));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                //Receive buffer leermachen...
                T_O = Environment.TickCount + 1500;
                // Same settle-then-flush loop as the other methods, bounded by 1500 ms.
                do
                {
                    BytesAvailable = CommObject.Available;
                    Thread.Sleep(50);

                }
                while ((BytesAvailable != CommObject.Available) && (T_O > Environment.TickCount));
                // Stale input is discarded before the Z header goes out.
                CommObject.FlushBuffers();


                //Paket schnüren, absetzen, empfangen
                if (Protocol == ElnovexProtocol.Elnovex_007V)
                {
                    // The Elnovex_007V protocol uses six-digit address and length fields, and
                    // other protocols use four. Example: Length 64 gives "Z000000000064" followed
                    // by the head and block size characters under 007V, and "Z00000064" followed
                    // by them otherwise.
                    TXBuffer = string.Format("Z{0:d6}{1:d6}{2}{3}", 0, Length, (char)Head, (char)BlockS);
                }
                else
                {
                    // The start address is always 0 in both formats. Head and BlockS are sent as
                    // their underlying character values.
                    TXBuffer = string.Format("Z{0:d4}{1:d4}{2}{3}", 0, Length, (char)Head, (char)BlockS);
                }

                // Terminator selection identical to the other telegrams.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }
                // The header is sent in one TransmitData call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // The header answer deadline already uses the adaptive timeout based on Length
                    // and Head.
                    T_O = Environment.TickCount + GetAdaptiveTimeout(Length, Head);

                    do
                    {
                        // Requests only the missing characters, as in WriteDataImpl. A false
                        // result is reported as COMMUNICATION_TIMEOUT with
                        // COMMUNICATION_PREPARE_ERROR returned.
                        if (CheckRXStatus((uint)(TermSize - RXBuffer.Length), out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                            return rval;
                        }

                        // Same chunking rule: at least 2 bytes waiting, or any byte once part of
                        // the answer is in RXBuffer.
                        if (BytesAvailable >= 2 || (RXBuffer.Length > 0 && BytesAvailable > 0))
                        {
                            string RXBufferPart;
                            CommObject.ReceiveData((uint)BytesAvailable, out BytesAvailable, out RXBufferPart);
                            RXBuffer += RXBufferPart;
                            // An error reply found in the partial answer ends the initialisation
                            // immediately.
                            if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                            {
                                _LastError.Clear();
                                _LastError.Add(RVal);
                                rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                                return rval;
                            }
                        }
                        // 50 ms between polls.
                        Thread.Sleep(50);
                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                        // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));
                }

                // After polling, the header answer must be exactly TermSize characters long.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                    return rval;
                }

                // The content of the complete header answer is checked before the zero data is
                // sent.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                    return rval;
                }

                //Überschreiblänge
                TXBuffer = "";
                // The data telegram starts with the STX control character.
                TXBuffer += "\u0002";
                // Length '\0' characters form the overwrite data. Example: Length 64 with CR
                // termination gives STX, 64 zero characters and \r, 66 characters in all.
                DataBuffer = new string('\0', (int)Length);
                TXBuffer += DataBuffer;
                // With BCC the checksum covers STX and all zero characters.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }
                // The zero data is sent in a single TransmitData call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // Larger lengths can need more time to overwrite, so the adaptive timeout is
                    // computed again from Length and Head.
                    T_O = Environment.TickCount + GetAdaptiveTimeout(Length, Head);

                    do
                    {
                        // The full TermSize is requested here, and the answer is read after the
                        // loop.
                        if (CheckRXStatus(TermSize, out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                            return rval;
                        }
                        // 50 ms between polls.
                        Thread.Sleep(50);
                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                        // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));


                    //Da auf den Host-Buffer zugegriffen wird ist das Ergebnis noch zu empfangen.
                    if ((RVal = CommObject.ReceiveData(TermSize, out BytesAvailable, out RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                    {
                        // A failed receive flushes the port and reports the receive error with
                        // COMMUNICATION_PREPARE_ERROR.
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(RVal);
                        rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                        return rval;
                    }
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    // A failed data send is reported with its own error and ends the method.
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                    return rval;
                }

                // The answer to the data telegram must be exactly TermSize characters long.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                    return rval;
                }

                // Final content check of the initialisation answer.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_PREPARE_ERROR);
                    return rval;
                }

            }
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Stop,
                "Elnovex.BIS.ElnovexBIS",
                "InitDataCarrierImpl",
                "");
            // NO_ERROR after both telegrams were acknowledged.
            return rval;
        }

        /// <summary>
        /// set device parameters
        /// </summary>
        private Error SetDeviceParamImpl(DeviceSettings dataParam)
        {
            // Sends the device settings as an f telegram and then a second telegram that starts
            // with STX and carries no payload. Both answers are checked like those of the data
            // writes.
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Start,
                "Elnovex.BIS.ElnovexBIS",
                "SetDeviceParamImpl",
                "");
            // RVal for intermediate results, rval for the returned code.
            Error RVal = new Error(ErrorCode.NO_ERROR);
            Error rval = new Error(ErrorCode.NO_ERROR);

            // The lock keeps the parameter exchange from interleaving with the write commands
            // above.
            lock (lock_Command)
            {
                string TXBuffer = "", RXBuffer = "";
                int T_O = 0;
                int BytesRead, BytesAvailable;
                UInt32 TermSize = 0; //Länge der erwarteten Antwort.
                RXStatus Status = RXStatus.RX_Empty;  //Zustand des EMpfangsbuffers bei Ende des Kommandos

                //Receive buffer leermachen...
                T_O = Environment.TickCount + 500;
                // The settle loop here is bounded by 500 ms, not 1500 ms.
                do
                {
                    BytesAvailable = CommObject.Available;
                    Thread.Sleep(50);
                }
                while ((BytesAvailable != CommObject.Available) && (T_O > Environment.TickCount));
                // Stale input is discarded before the parameters are sent.
                CommObject.FlushBuffers();


                //Paket schnüren, absetzen, empfangen
                TXBuffer="f";
                // deviceParam takes at least two digits and portMode at least one. Example:
                // deviceParam 3 and portMode 1 give "f031".
                TXBuffer += String.Format("{0:D2}{1:D1}",dataParam.deviceParam, dataParam.portMode);
                // Each head flag becomes one character, '1' or '0', in head order. Example: heads
                // 1 and 3 enabled give "1010".
                TXBuffer += dataParam.head1Enabled?'1':'0';
                TXBuffer += dataParam.head2Enabled?'1':'0';
                TXBuffer += dataParam.head3Enabled?'1':'0';
                TXBuffer += dataParam.head4Enabled?'1':'0';
                // Each reserved value takes at least one digit. Example: with the values above and
                // both reserved values 0, the telegram is "f031101000" before the terminator.
                TXBuffer += String.Format("{0:D1}{1:D1}",dataParam.reserved1, dataParam.reserved2);
                // Same terminator selection as the other commands.
                if (Termination == Termination.BCC)
                {
                    TXBuffer += ((char)CalculateBCC(TXBuffer)).ToString();
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }

                // The parameter telegram is sent in one TransmitData call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // A fixed 500 ms deadline, since this telegram's size does not depend on a
                    // block length.
                    T_O = Environment.TickCount + 500;

                    do
                    {
                        // Asks only for the characters still missing from the answer.
                        if (CheckRXStatus((uint)(TermSize - RXBuffer.Length), out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                            return rval;
                        }

                        // Same chunking rule as in WriteDataImpl and InitDataCarrierImpl.
                        if (BytesAvailable >= 2 || (RXBuffer.Length > 0 && BytesAvailable > 0))
                        {
                            string RXBufferPart;
                            CommObject.ReceiveData((uint)BytesAvailable, out BytesAvailable, out RXBufferPart);
                            RXBuffer += RXBufferPart;
                            // A reader error in the partial answer ends the exchange at once.
                            if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                            {
                                _LastError.Clear();
                                _LastError.Add(RVal);
                                rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                                return rval;
                            }
                        }

                        // 50 ms between polls.
                        Thread.Sleep(50);
                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                    // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    // The send error goes into _LastError and rval becomes COMMUNICATION_ERROR.
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                }
                // As in WriteDataImpl, the content is checked before the length after the header
                // phase.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // The answer must be exactly TermSize characters long. A mismatch flushes the port
                // and reports TERMINATION.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }



                //Daten schreiben
                TXBuffer = "";
                // The second telegram has no payload after STX, only the terminator.
                TXBuffer += "\u0002";
                // Sets the answer length expected for each termination mode: 2, 2, 3 or 4
                // characters.
                if (Termination == Termination.BCC)
                {
                    TermSize = 2;
                }
                else if (Termination == Termination.CR)
                {
                    TXBuffer += "\r";
                    TermSize = 2;
                }
                else if (Termination == Termination.CR_E)
                {
                    TXBuffer += "\r";
                    TermSize = 3;
                }
                else if (Termination == Termination.LFCR)
                {
                    TXBuffer += "\n";
                    TXBuffer += "\r";
                    TermSize = 4;
                }
                // The STX telegram is sent in one call.
                if ((RVal = CommObject.TransmitData(TXBuffer, (uint)TXBuffer.Length, out BytesRead)).ErrorNumber == ErrorCode.NO_ERROR)
                {
                    // A fixed 500 ms deadline again.
                    T_O = Environment.TickCount + 500;

                    do
                    {
                        // The full TermSize is requested, and the answer is read after the loop.
                        if (CheckRXStatus(TermSize, out BytesAvailable, out Status) == false)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorCode.COMMUNICATION_TIMEOUT));
                            rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                            return rval;
                        }
                        // 50 ms between polls.
                        Thread.Sleep(50);
                    }
                    while ((Status != RXStatus.RX_Ready)
                        // Timeout wird nur überwacht, wenn kein Datentransfer stattfindet. Sobald auf den Schreibpuffer zugegriffen wird
                        // beginnt die LEDLampe kurz zu blinken und der OK-Kontakt schaltet.
                        // Danach kehrt das Lesegerät in den Normalzustand zurück, d.h. OK und LED gehen aus.
                        && (T_O > Environment.TickCount));


                    //Da auf den Host-Buffer zugegriffen wird ist das Ergebnis noch zu empfangen.
                    if ((RVal = CommObject.ReceiveData(TermSize, out BytesAvailable, out RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                    {
                        // A failed receive flushes the port so leftovers cannot reach the next
                        // command.
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(RVal);
                        rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                        return rval;
                    }
                }
                else
                {
                    //Auftrag konnte nicht gesendet werden!
                    _LastError.Clear();
                    // A failed send of the STX telegram ends the method with COMMUNICATION_ERROR.
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // The final answer must be exactly TermSize characters long.
                if (RXBuffer.Length != TermSize)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorCode.TERMINATION));
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

                // Final content check. Passing it leads to the Stop trace.
                if ((RVal = ProcessElnovex007Answer(RXBuffer)).ErrorNumber != ErrorCode.NO_ERROR)
                {
                    _LastError.Clear();
                    _LastError.Add(RVal);
                    rval = new Error(ErrorCode.COMMUNICATION_ERROR);
                    return rval;
                }

            }
            TraceClient.TraceMessDateTime(
                System.Diagnostics.TraceEventType.Stop,
                "Elnovex.BIS.ElnovexBIS",
                "SetDeviceParamImpl",
                "");
            // Returns NO_ERROR after both answers passed their checks.
            return rval;
        }
        
        
    }


}
