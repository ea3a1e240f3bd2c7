/*
 * Reads tag IDs from several kinds of reader system and writes data to a tag. Each exchange runs
 * over CommObject while holding lock_Command, so no other command can interleave on the line. Most
 * methods first wait for stray input to stop arriving and flush it. They then send a command
 * character with a terminator chosen by Termination, poll CheckRXStatus until an expected reply
 * length arrives or a deadline passes, and read the reply. The reply is checked by
 * ProcessElnovex007Answer, and ProcessElnovex_007UID or ProcessEasyLoopUID turn it into per-head
 * entries in the caller's TagUIDList. On failure the detailed cause is kept in _LastError and a
 * broader error code is returned.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.BIS.Interfaces;
using Elnovex.BIS.Enumerations;
using static Elnovex.BIS.TraceClient;

namespace Elnovex.BIS
{
    internal partial class ElnovexBIS: IPort
    {
        /// <summary>
        /// Reads up to two head UIDs from a BIS L system. A BIS_L_400_035 system gets a single DC6
        /// character and its UID is handled as one block. Other systems get the BISL read command
        /// with a terminator, and the reply is cut into 7-character blocks for Head1 and Head2.
        /// </summary>
        private Error ReadTagID_007_BISL(ref TagUIDList _UIDList)
        {
            TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISL", "" });

            // Starts as success. On the normal path it ends up holding the result of the last
            // ProcessElnovex_007UID call.
            Error eResult = new Error(0, ElnovexProtocol.Elnovex_007);
            lock (lock_Command)
            {
                string sReceive = "";
                string sTransmit = "";
                int nTransmits = 0;
                int nReceives = 0;
                RXStatus eStatus = RXStatus.RX_Empty;
                int nTimeOut = 0;
                uint nLength = 0;

                _LastError.Clear();
                _LastError.Add(new Error(0, ElnovexProtocol.Elnovex_007)); // clear last error

                // Drain loop: it samples Available, sleeps 50 ms and repeats while the count
                // changed during that sleep, for at most 1.5 s. Late characters from an earlier
                // exchange therefore finish arriving before FlushBuffers discards them, and cannot
                // be read as this command's reply.
                int m_n_end_tick = Environment.TickCount + 1500;
                do
                {
                    nReceives = CommObject.Available;
                    Thread.Sleep(50);
                } while ((nReceives != CommObject.Available) && (m_n_end_tick > Environment.TickCount));
                CommObject.FlushBuffers();
                // The 400_035 variant sends only DC6, with no terminator, and expects 14
                // characters back.
                if (IsSystem_BIS_L_400_035)
                {
                    nLength = 14;
                    sTransmit += ((char)MessageControlChar.DC6).ToString();
                }
                else
                { 
                    sTransmit += ((char)CommandKennung.BISL_Read).ToString();
                    // With BCC termination the command character is sent a second time in the
                    // check position. Expected lengths are 15 for the one-character terminators
                    // and 16 for LFCR, which adds two characters.
                    if (this.Termination == Termination.BCC)
                    {
                        nLength = 15;
                        sTransmit += ((char)CommandKennung.BISL_Read).ToString();
                    }
                    else if (this.Termination == Termination.CR)
                    {
                        nLength = 15;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.CR_E)
                    {
                        nLength = 15;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.LFCR)
                    {
                        nLength = 16;
                        sTransmit += "\n";
                        sTransmit += "\r";
                    }
                }

                if ((eResult = CommObject.TransmitData(sTransmit, (uint)sTransmit.Length, out nTransmits)).ErrorNumber == 0)
                {
                    // The reply gets 800 ms. Whatever count is available when the deadline passes
                    // is read below, even if it is short.
                    nTimeOut = Environment.TickCount + 800;
                    do
                    {
                        CheckRXStatus(nLength, out nReceives, out eStatus);
                    } while ((eStatus != RXStatus.RX_Ready) && (nTimeOut > Environment.TickCount));
                    // No character at all counts as no answer: detail 65 goes to _LastError and 62
                    // is returned.
                    if (nReceives == 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(65, ElnovexProtocol.Elnovex_007));
                        return new Error(62, ElnovexProtocol.Elnovex_007);

                    }
                    // Reads exactly the count that the last CheckRXStatus call reported.
                    if ((eResult = CommObject.ReceiveData((uint)nReceives, out nReceives, out sReceive)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return eResult;
                    }
                    // The specific answer error stays in _LastError, and the caller only sees
                    // READ_TAG_ID_FAILED.
                    if ((eResult = ProcessElnovex007Answer(sReceive)).ErrorNumber != 0)
                    {
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return new Error(Elnovex.BIS.Enumerations.ErrorList.READ_TAG_ID_FAILED, ElnovexProtocol.Elnovex_007);
                    }
                        
                }
                _LastError.Clear();
                if (IsSystem_BIS_L_400_035)
                {
                    // The 400_035 reply turns its first 10 characters into five two-character
                    // groups, each followed by a space. For example "0A1B2C3D4E" becomes "0A 1B 2C
                    // 3D 4E ".
                    if (sReceive.Length >= 10)
                    {
                        string uni = "";
                        for (int i = 0; i < 5; i++)
                        {
                            uni+= sReceive.Substring(i*2, 2) + " ";
                        }
                        _LastError.Clear();
                        // Only one entry, for Head1, is added for this system type, and the method
                        // returns straight after it.
                        _UIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_2xx_03, Heads.Head1, 1, uni,192, ""));
                        return eResult;
                    }
                    else if (sReceive.Length >= 7)
                    {
                        // A 400_035 reply of 7 to 9 characters is a message error. One shorter
                        // than 7 falls through to the general check below, which rejects it the
                        // same way.
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                        return new Error(ErrorList.READ_TAG_ID_FAILED, ElnovexProtocol.Elnovex_007);
                    }
                    

                }
                // Head1 is characters 0 to 6 of the reply. A 15-character reply with CR gives
                // Head1 from 0 to 6, Head2 from 7 to 13, and leaves the terminator at 14 out.
                if (sReceive.Length >= 7)
                    eResult = ProcessElnovex_007UID(sReceive.Substring(0, 7), ref _UIDList, Heads.Head1);
                else
                {
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                    return new Error(ErrorList.READ_TAG_ID_FAILED, ElnovexProtocol.Elnovex_007);
                }
                // Head2 is parsed only when at least 14 characters arrived, so a shorter valid
                // reply yields only the Head1 entry.
                if (sReceive.Length >= 14)
                    eResult = ProcessElnovex_007UID(sReceive.Substring(7, 7), ref _UIDList, Heads.Head2);
            }

            TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISL", "" });
            return eResult;
        }

        /// <summary>
        /// Reads up to two head UIDs from a BIS M system. The reply length tells whether one head
        /// (11 or 12 characters) or two heads (21 or 22) answered, and each head's UID is a
        /// 10-character block.
        /// </summary>
        private Error ReadTagID_007_BISM(ref TagUIDList _UIDList)
        {
            TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISM", "" });

            Error eResult = new Error(0, ElnovexProtocol.Elnovex_007);
            lock (lock_Command)
            {
                string sReceive = "";
                string sTransmit = "";
                int nTransmits = 0;
                int nReceives = 0;
                RXStatus eStatus = RXStatus.RX_Empty;
                int nTimeOut = 0;
                uint nLengthH1 = 0;
                uint nLengthH2 = 0;

                // Same drain-then-flush step as in the BIS L read: wait until the input count
                // stops changing, for at most 1.5 s.
                int m_n_end_tick = Environment.TickCount + 1500;
                do
                {
                    nReceives = CommObject.Available;
                    Thread.Sleep(50);
                } while ((nReceives != CommObject.Available) && (m_n_end_tick > Environment.TickCount));
                CommObject.FlushBuffers();
                {
                    // The one-head and two-head reply lengths both depend on the terminator. LFCR
                    // adds one character to each, giving 12 and 22 instead of 11 and 21.
                    sTransmit += ((char)CommandKennung.BISM_Read).ToString();
                    if (this.Termination == Termination.BCC)
                    {
                        nLengthH1 = 11;
                        nLengthH2 = 21;
                        sTransmit += ((char)CommandKennung.BISM_Read).ToString();
                    }
                    else if (this.Termination == Termination.CR)
                    {
                        nLengthH1 = 11;
                        nLengthH2 = 21;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.CR_E)
                    {
                        nLengthH1 = 11;
                        nLengthH2 = 21;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.LFCR)
                    {
                        nLengthH1 = 12;
                        nLengthH2 = 22;
                        sTransmit += "\n";
                        sTransmit += "\r";
                    }
                }

                if ((eResult = CommObject.TransmitData(sTransmit, (uint)sTransmit.Length, out nTransmits)).ErrorNumber == 0)
                {
                    // Each pass checks first for the two-head length, then for the one-head
                    // length. A one-head reply ends the wait only when no more characters
                    // arrive within one 50 ms sample. The limit is 1 s.
                    nTimeOut = Environment.TickCount + 1000;
                    do
                    {
                        CheckRXStatus(nLengthH2, out nReceives, out eStatus);
                        if (eStatus != RXStatus.RX_Ready)
                        {
                            CheckRXStatus(nLengthH1, out nReceives, out eStatus);
                            if (eStatus == RXStatus.RX_Ready)
                            {
                                Thread.Sleep(50);
                                if (CommObject.Available != nReceives)
                                    eStatus = RXStatus.RX_Empty;
                            }
                        }
                    } while ((eStatus != RXStatus.RX_Ready) && (nTimeOut > Environment.TickCount));
                    // An empty reply records detail 65 and returns 62, as in the BIS L read.
                    if (nReceives == 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(65, ElnovexProtocol.Elnovex_007));
                        return new Error(62, ElnovexProtocol.Elnovex_007);
                    }
                    if ((eResult = CommObject.ReceiveData((uint)nReceives, out nReceives, out sReceive)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return eResult;
                    }
                    // Unlike the later check, a failure here returns the generic 62 rather than
                    // READ_TAG_ID_FAILED.
                    if ((eResult = ProcessElnovex007Answer(sReceive)).ErrorNumber != 0)
                    {
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return new Error(62, ElnovexProtocol.Elnovex_007);
                    }
                    // Any length other than the two expected ones is rejected with detail 87. A
                    // reply caught halfway, such as 15 characters, fails here.
                    if (sReceive.Length != nLengthH1 && sReceive.Length != nLengthH2)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(87, ElnovexProtocol.Elnovex_007));
                        return new Error(62, ElnovexProtocol.Elnovex_007);
                    }
                    if ((eResult = ProcessElnovex007Answer(sReceive)).ErrorNumber != 0)
                    {
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return new Error(Elnovex.BIS.Enumerations.ErrorList.READ_TAG_ID_FAILED, ElnovexProtocol.Elnovex_007);
                    }
                    _LastError.Clear();
                    // UIDs are extracted only when Protocol is Elnovex_007. With any other
                    // protocol the method returns success and adds no entries.
                    if (Protocol == ElnovexProtocol.Elnovex_007)
                    {
                        // Head1 is characters 0 to 9. For a 21-character reply, Head2 is
                        // characters 10 to 19 and the terminator at 20 is left out. An
                        // 11-character reply gives Head1 only.
                        if (sReceive.Length >= 10)
                            eResult = ProcessElnovex_007UID(sReceive.Substring(0, 10), ref _UIDList, Heads.Head1);
                        else
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                            return new Error(ErrorList.READ_TAG_ID_FAILED, ElnovexProtocol.Elnovex_007);
                        }
                        if (sReceive.Length >= 21)
                            eResult = ProcessElnovex_007UID(sReceive.Substring(10, 10), ref _UIDList, Heads.Head2);
                    }
                }
                else
                {
                    // Transmit failure records detail 78 and returns 62.
                    _LastError.Clear();
                    _LastError.Add(new Error(78, ElnovexProtocol.Elnovex_007));
                    return new Error(62, ElnovexProtocol.Elnovex_007);
                }
            }
            TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISM", "" });
            return eResult;
        }

        /// <summary>
        /// Reads the UIDs of up to four heads from a BIS V system. The reply is a set of CR LF
        /// separated lines, one per head, expected to total 106 characters (107 with LFCR).
        /// </summary>
        private Error ReadTagID_007_BISV(ref TagUIDList _UIDList)
        {
            TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISV", "" });

            Error eResult = new Error(0, ElnovexProtocol.Elnovex_007);
            // Collects each head's parse result. The value the method returns comes from the
            // transmit and receive steps, so a failed UID parse does not change it.
            Error eUIDResult = new Error(0, ElnovexProtocol.Elnovex_007);

            lock (lock_Command)
            {
                string sReceive = "";
                string sTransmit = "";
                int nTransmits = 0;
                int nReceives = 0;
                RXStatus eStatus = RXStatus.RX_Empty;
                int nTimeOut = 0;
                uint nLength = 0;

                int m_n_end_tick = Environment.TickCount + 1500;
                do
                {
                    nReceives = CommObject.Available;
                    Thread.Sleep(50);
                } while ((nReceives != CommObject.Available) && (m_n_end_tick > Environment.TickCount));
                CommObject.FlushBuffers();
                {

                    sTransmit += ((char)CommandKennung.BISV_Read).ToString();
                    if (this.Termination == Termination.BCC)
                    {
                        // BCC repeats the command character, as in the other reads. Only LFCR
                        // changes the expected length.
                        nLength = 106;
                        sTransmit += ((char)CommandKennung.BISV_Read).ToString();
                    }
                    else if (this.Termination == Termination.CR)
                    {
                        nLength = 106;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.CR_E)
                    {
                        nLength = 106;
                        sTransmit += "\r";
                    }
                    else if (this.Termination == Termination.LFCR)
                    {
                        nLength = 107;
                        sTransmit += "\n";
                        sTransmit += "\r";
                    }
                }

                if ((eResult = CommObject.TransmitData(sTransmit, (uint)sTransmit.Length, out nTransmits)).ErrorNumber == 0)
                {
                    // The longer four-head reply gets a 1 s deadline, and whatever has arrived by
                    // then is read.
                    nTimeOut = Environment.TickCount + 1000;
                    do
                    {
                        CheckRXStatus(nLength, out nReceives, out eStatus);
                    } while ((eStatus != RXStatus.RX_Ready) && (nTimeOut > Environment.TickCount));

                    if (nReceives == 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(65, ElnovexProtocol.Elnovex_007));
                        return new Error(62, ElnovexProtocol.Elnovex_007);
                    }
                    if ((eResult = CommObject.ReceiveData((uint)nReceives, out nReceives, out sReceive)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        return eResult;
                    }
                    // Each CR LF pair becomes a '|' so the reply can be split into lines. For
                    // example "AAAA\r\nBBBB\r\n" becomes "AAAA|BBBB|" and splits into "AAAA",
                    // "BBBB" and "".
                    string sAnswer=sReceive.Replace("\r\n", "|");
                    Heads eHead = Heads.Head1;
                    int i = 0;
                    string[] aSplit = sAnswer.Split('|');
                    foreach (string sString in aSplit)
                    {
                        // Pieces shorter than 2 characters, such as the empty piece after the last
                        // CR LF or a lone terminator, are skipped. They do not use up a head
                        // number.
                        if (sString.Length < 2)
                            continue;
                        // Heads are assigned by the count of kept pieces. A fifth or later piece
                        // matches no case and keeps Head4.
                        switch(i)
                        {
                            case 0: eHead = Heads.Head1;
                                break;
                            case 1: eHead = Heads.Head2;
                                break;
                            case 2: eHead = Heads.Head3;
                                break;
                            case 3: eHead = Heads.Head4;
                                break;
                        }
                        // The whole line, not a fixed-width slice, is handed to
                        // ProcessElnovex_007UID.
                        eUIDResult = ProcessElnovex_007UID(sString, ref _UIDList, eHead);
                        i++;
                            
                    }
                    _LastError.Clear();
                }
                else
                {
                    // Transmit failure records detail 78 and returns 62.
                    _LastError.Clear();
                    _LastError.Add(new Error(78, ElnovexProtocol.Elnovex_007));
                    return new Error(62, ElnovexProtocol.Elnovex_007);
                }
            }
            TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_007_BISV", "" });
            return eResult;
        }

        /// <summary>
        /// Reads serial numbers from an EasyLoop system. It sends one telegram-type character with
        /// no terminator and no prior drain or flush, then reads a framed reply. The reply is
        /// checked for its start and end characters, a two-digit hex BCC and a length made of
        /// 17-character records plus 3, and is then split into records.
        /// </summary>
        private Error ReadTagID_EasyLoop_Impl(ref TagUIDList _uIDList)
        {
            TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_EasyLoop_Impl", "" });

            Error eReturn = new Error(0, ElnovexProtocol.Elnovex_007);

            lock (lock_Command)
            {
                string sReceive = "";
                string sTransmit = "";
                int nTransmits = 0;
                int nReceives = 0;
                byte[] byTemp = new byte[10];
                RXStatus eStatus = RXStatus.RX_Empty;
                int nTimeOut = 0;

                sTransmit += ((char)NL_Commands.NL_TelegrammTypeSerialNumbers).ToString();

                // Only the single command character is sent, so the length is fixed at 1.
                if ((eReturn = CommObject.TransmitData(sTransmit, 1, out nTransmits)).ErrorNumber == 0)
                {
                    // Polls CheckRXStatus for 275 characters until the 500 ms deadline.
                    nTimeOut = Environment.TickCount + 500;
                    do
                    {
                        CheckRXStatus(275, out nReceives, out eStatus);
                    } while ((eStatus != RXStatus.RX_Ready || eStatus != RXStatus.RX_No_Overrun) && (nTimeOut > Environment.TickCount));

                    // Asks for 275 characters. The checks below work on whatever string comes
                    // back.
                    if ((eReturn = CommObject.ReceiveData(275, out nReceives, out sReceive)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(eReturn);
                        return eReturn;
                    }
                    // A wrong first character records detail 87 and returns NAK_FRAME.
                    if (sReceive[0] != (char)NL_Commands.NL_StartCharacter)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(87, ElnovexProtocol.Elnovex_007));
                        return new Error(ErrorList.NAK_FRAME, ElnovexProtocol.Elnovex_007);
                    }
                    // The frame must also end with NL_EndCharacter. This failure is reported as a
                    // message error.
                    if ((sReceive[0] != (char)NL_Commands.NL_StartCharacter) || (sReceive[(sReceive.Length - 1)] != (char)NL_Commands.NL_EndCharacter))
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                        return new Error(ErrorList.NAK_FRAME, ElnovexProtocol.Elnovex_007);
                    }
                    // The BCC covers everything before the last three characters and is formatted
                    // as two uppercase hex digits. These must match the two characters just before
                    // the end character.
                    string sSum = CalculateBCC(sReceive.Substring(0, sReceive.Length - 3)).ToString("X2");
                    if ((sReceive[sReceive.Length - 3] != sSum[0]) || (sReceive[sReceive.Length - 2] != sSum[1]))
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorList.CHECKSUM_FAULT, ElnovexProtocol.Elnovex_007));
                        return new Error(ErrorList.NAK_FRAME, ElnovexProtocol.Elnovex_007);
                    }
                    // For the full 275-character read, 275 % 17 is 3, so the length passes and
                    // holds 16 records.
                    if ((sReceive.Length % 17) != 3) //72 bit + not useable 8 bit = 80bit and 80bit/8bit = 10 Byte + STX + Cheksum*2 + ETX = 17char
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                        return new Error(ErrorList.NAK_FRAME, ElnovexProtocol.Elnovex_007);
                    }
                }
                else
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(eReturn);
                    return eReturn;
                }
                string sProcessData;
                // Integer division drops the 3 extra frame characters. For example, 275 / 17 gives
                // 16 records.
                int nBytesRead = (int)(sReceive.Length / 17);
                for (int i = 0; i < nBytesRead; i++)
                {
                    // Record i starts at 2 + 17 * i. Record 0 covers characters 2 to 12, and
                    // record 1 covers characters 19 to 29. The record index is passed on so
                    // ProcessEasyLoopUID can tell the entries apart.
                    sProcessData = sReceive.Substring(2 + i * 17, 11); //1 + 72bit(11Char) + BCC(2Char) + ETX (3)
                    ProcessEasyLoopUID(sProcessData, i, ref _uIDList);
                }
            }
            TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Elnovex.BIS.ElnovexBIS", "ReadTagID_EasyLoop_Impl", "" });
            return eReturn;
        }

        /// <summary>
        /// Writes data to a tag in two exchanges. First it sends a control telegram with the
        /// address, length, head and block size and waits for the acknowledgement. Then it sends
        /// the data itself and checks a second acknowledgement. Every failure returns
        /// READ_DATA_FAILED, with the cause in _LastError.
        /// </summary>
        private Error WriteDataImpl(uint Address, uint Length, Heads Head, BlockSize BlockS,string DataBuffer, bool IsInit)
        {
            TraceMessDateTime.Invoke(TraceEventType.Start, new string[] { "Elnovex.BIS.ElnovexBIS", "WriteDataImpl", "" });

            Error eResult = new Error(0, ElnovexProtocol.Elnovex_007);
            // The value returned on success. It stays success unless a failure path replaces it.
            Error erReturn = new Error(0, ElnovexProtocol.Elnovex_007);

            lock (lock_Command)
            {
                string sTransmit = "";
                int nTransmits = 0;
                int nReceives;
                uint nAnswerLengh = 0;
                bool IsRxReady;
                RXStatus eStatus = RXStatus.RX_Empty;
                string sAnswer = "";
                // A zero length, or a buffer shorter than the declared length, is refused before
                // anything is sent. The detail is PROGRAMMING_ERROR.
                if (Length < 1 || DataBuffer.Length < Length)
                {
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorList.PROGRAMMING_ERROR, ElnovexProtocol.Elnovex_007));
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }
                // ********************************************************************************
                // First Send Control Data
                // ********************************************************************************
                int nTimeOut = Environment.TickCount + 1500;
                // Drains and flushes pending input, as the reads do, so the acknowledgement below
                // is not mixed with stale characters.
                do
                {
                    nReceives = CommObject.Available;
                    Thread.Sleep(50);
                } while ((nReceives != CommObject.Available) && (nTimeOut > Environment.TickCount));
                CommObject.FlushBuffers();

                // IsInit chooses between the write-init and the plain write command character.
                if (IsInit)
                    sTransmit = ((char)CommandKennung.BIS007_WriteInit).ToString();
                else
                    sTransmit = ((char)CommandKennung.BIS007_Write).ToString();
                // Elnovex_007V uses six-digit zero-padded fields, and other protocols use four.
                // For example, address 12 and length 8 give "00120008" under four digits, followed
                // by the head character and the block size character.
                if (Protocol == ElnovexProtocol.Elnovex_007V)
                    sTransmit += string.Format("{0:d6}{1:d6}{2}{3}", Address, Length, (char)Head, (char)BlockS);
                else
                    sTransmit += string.Format("{0:d4}{1:d4}{2}{3}", Address, Length, (char)Head, (char)BlockS);
                if (this.Termination == Termination.BCC)
                {
                    // The BCC is computed over the whole control telegram built so far and
                    // appended as one character.
                    sTransmit += ((char)CalculateBCC(sTransmit)).ToString();
                    nAnswerLengh = 2; //LengthWrittenCharacters(0001) + "B"
                }
                else if (this.Termination == Termination.CR)
                {
                    sTransmit += "\r";
                    nAnswerLengh = 2; //LengthWrittenCharacters(0001) + "B"
                }
                else if (this.Termination == Termination.CR_E)
                {
                    sTransmit += "\r";
                    nAnswerLengh = 3; //LengthWrittenCharacters(0001)+ "B" + "E"
                }
                else if (this.Termination == Termination.LFCR)
                {
                    sTransmit += "\n";
                    sTransmit += "\r";
                    nAnswerLengh = 4; //LengthWrittenCharacters(0001)+ "B" + "LF" + "CR"
                }
                if ((eResult = CommObject.TransmitData(sTransmit, (uint)sTransmit.Length, out nTransmits)).ErrorNumber == 0)
                {
                    // The deadline comes from GetAdaptiveTimeout for this length and head rather
                    // than a fixed value.
                    nTimeOut = Environment.TickCount + this.GetAdaptiveTimeout(Length, Head);
                    do
                    {
                        // Asks only for the characters still missing. The loop stops once sAnswer
                        // reaches nAnswerLengh, so the unsigned difference stays above zero on
                        // every pass.
                        IsRxReady = CheckRXStatus(nAnswerLengh - (uint)sAnswer.Length, out nReceives, out eStatus);
                        // CheckRXStatus returning false means the line itself failed. That is
                        // reported as SYSTEM_FAULT and ends the write at once.
                        if (!IsRxReady)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.SYSTEM_FAULT, ElnovexProtocol.Elnovex_007));
                            erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                            return erReturn;
                        }
                        // ********************************************************************************
                        // Check for message indicating that we have to wait until system is ready
                        // ********************************************************************************

                        if (nReceives >= 2 || (sAnswer.Length > 0 && nReceives > 0))
                        {
                            // Any partial reply of 2 or more characters is read, added to the
                            // characters already read and checked during the wait. An error reply
                            // therefore ends the write early instead of waiting out the timeout.
                            string sPart;
                            CommObject.ReceiveData((uint)nReceives, out nReceives, out sPart);
                            sAnswer += sPart;
                            if ((eResult = ProcessElnovex007Answer(sAnswer)).ErrorNumber != 0)
                            {
                                _LastError.Clear();
                                _LastError.Add(eResult);
                                erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                                return erReturn;
                            }
                        }
                        // The 50 ms pause spaces out the polls while the device works.
                        Thread.Sleep(50);
                    } while ((eStatus != RXStatus.RX_Ready) && (nTimeOut > Environment.TickCount) && (sAnswer.Length < nAnswerLengh));
                }
                else
                {
                    _LastError.Clear();
                    _LastError.Add(eResult);
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                }
                // The gathered acknowledgement is checked again after the loop, because the loop
                // can end on RX_Ready or the deadline without a final check.
                if ((eResult = ProcessElnovex007Answer(sAnswer)).ErrorNumber != 0)
                {
                    _LastError.Clear();
                    _LastError.Add(eResult);
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }

                // An acknowledgement that is still short after the deadline, or longer than
                // expected, is a message error, and the data phase is never sent.
                if (sAnswer.Length != nAnswerLengh)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }
                // ********************************************************************************
                // Now Transmit Data
                // ********************************************************************************
                sTransmit = "";
                // Second phase: the transmit command character followed by the whole DataBuffer,
                // whose length may exceed Length.
                sTransmit+=((char)CommandKennung.BIS007_Transmit).ToString();
                sTransmit += DataBuffer;
                if (this.Termination == Termination.BCC)
                {
                    // In this phase the BCC covers the transmit command character and all the
                    // data.
                    sTransmit += ((char)CalculateBCC(sTransmit)).ToString();
                    nAnswerLengh = 2; //LengthWrittenCharacters(0001)/ "B"
                }
                else if (this.Termination == Termination.CR)
                {
                    sTransmit += "\r";
                    nAnswerLengh = 2; //LengthWrittenCharacters(0001)/ "B"
                }
                else if (this.Termination == Termination.CR_E)
                {
                    sTransmit += "\r";
                    nAnswerLengh = 3; //LengthWrittenCharacters(0001)+"B"+"E"
                }
                else if (this.Termination == Termination.LFCR)
                {
                    sTransmit += "\n";
                    sTransmit += "\r";
                    nAnswerLengh = 4; //LengthWrittenCharacters(0001)+"B"+"LF"+"CR"
                }
                if ((eResult = CommObject.TransmitData(sTransmit, (uint)sTransmit.Length, out nTransmits)).ErrorNumber == 0)
                {
                    // Same adaptive deadline as the control phase. Here the loop only waits for
                    // the full acknowledgement length and does not read partial replies.
                    nTimeOut = Environment.TickCount + this.GetAdaptiveTimeout(Length, Head);
                    do
                    {
                        IsRxReady = CheckRXStatus(nAnswerLengh, out nReceives, out eStatus);
                        if (!IsRxReady)
                        {
                            _LastError.Clear();
                            _LastError.Add(new Error(ErrorList.SYSTEM_FAULT, ElnovexProtocol.Elnovex_007));
                            erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                            return erReturn;
                        }
                        Thread.Sleep(50);

                    } while ((eStatus != RXStatus.RX_Ready) && (nTimeOut > Environment.TickCount));

                    // Reads exactly the expected acknowledgement length, then checks its length
                    // and content below.
                    if ((eResult = CommObject.ReceiveData(nAnswerLengh, out nReceives, out sAnswer)).ErrorNumber != 0)
                    {
                        CommObject.FlushBuffers();
                        _LastError.Clear();
                        _LastError.Add(eResult);
                        erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                        return erReturn;
                    }
                }
                else
                {
                    _LastError.Clear();
                    _LastError.Add(eResult);
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }
                // A short read of the second acknowledgement is rejected before its content is
                // checked.
                if (sAnswer.Length != nAnswerLengh)
                {
                    CommObject.FlushBuffers();
                    _LastError.Clear();
                    _LastError.Add(new Error(ErrorList.MESSAGE_ERROR, ElnovexProtocol.Elnovex_007));
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }

                if ((eResult = ProcessElnovex007Answer(sAnswer)).ErrorNumber != 0)
                {
                    _LastError.Clear();
                    _LastError.Add(eResult);
                    erReturn = new Error(ErrorList.READ_DATA_FAILED, ElnovexProtocol.Elnovex_007);
                    return erReturn;
                }
            }
            TraceMessDateTime.Invoke(TraceEventType.Stop, new string[] { "Elnovex.BIS.ElnovexBIS", "WriteDataImpl", "" });
            // Reaching this point means both acknowledgements passed, so erReturn still holds
            // success.
            return erReturn;
        }
    }
}
