/*
 * Parses one reply from a reader to a tag-identification request and records the outcome in the
 * caller's tag list and in the shared `_LastError` collection. The method first works out the
 * device family for the queried head. Under `Elnovex_007V` that family comes from
 * `BIS_V_HeadTypesArray`; otherwise it is `BISSystem`. It then branches on the configured
 * `BISSystem` and on the first character of the reply. Most outcomes add a `TagUID` entry and an
 * error record. Failures return a code-62 `Error`; successful reads fall through to return a
 * code-0 `Error`. Callers therefore need to inspect the returned error, the list and `_LastError`
 * together.
 */
using System;
using System.IO.Ports;
using Elnovex.BIS.Enumerations;
using Elnovex.BIS.Interfaces;

namespace Elnovex.BIS
{
    partial class ElnovexBIS : IPort
    {
        /// <summary>
        /// `DataBuffer` must hold at least one character for the C, L, M and V systems, because its
        /// first character is read without a length check, and an empty string throws
        /// `IndexOutOfRangeException`. `_currentHead_in` becomes the head of most new entries, but
        /// the BIS_C replies '1' and '2' always target Head1 and Head2.
        /// </summary>
        private Error ProcessElnovex_007UID(string DataBuffer, ref TagUIDList _uIDList, Heads _currentHead_in)
        {
            // The raw reply is traced before any parsing, so it is logged even when a later index
            // or `Substring` call throws on a reply that is too short.
            TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "Elnovex.BIS.ElnovexBIS", "ProcessElnovex_007UID", "", DataBuffer);

            // This code-0 result is returned by every path that breaks instead of returning. Those
            // paths are: tags read on L, M and V, the unknown-type outcomes that log 72 there,
            // BIS_U, systems with no case, and a BIS_C '2' reply for which `CheckDatastreamEnd` is
            // true.
            Elnovex.BIS.Enumerations.Error err = new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, "");

            // Starts as the configured system and is only read inside the BIS_V case, where it
            // selects which tag-type table applies to the reply.
            BISSystem devicetype = this.BISSystem;

            // Under the `Elnovex_007V` protocol each head can carry its own device family. Head1
            // to Head4 map to indices 0 to 3, so a Head3 query reads `BIS_V_HeadTypesArray[2]`.
            // Any other `Heads` value leaves `devicetype` as the configured system.
            if (this.Protocol == Elnovex.BIS.Enumerations.ElnovexProtocol.Elnovex_007V)
            {
                switch (_currentHead_in)
                {
                    case Heads.Head1:
                        devicetype = BIS_V_HeadTypesArray[0];
                        break;
                    case Heads.Head2:
                        devicetype = BIS_V_HeadTypesArray[1];
                        break;
                    case Heads.Head3:
                        devicetype = BIS_V_HeadTypesArray[2];
                        break;
                    case Heads.Head4:
                        devicetype = BIS_V_HeadTypesArray[3];
                        break;
                    default:
                        break;
                }
            }

            // The outer switch uses the configured `BISSystem`, not `devicetype`, so the per-head
            // family above only changes the result inside the BIS_V case.
            switch (this.BISSystem)
            {
                case Enumerations.BISSystem.BIS_C:

                    // A '?' reply adds an entry for the queried head, built with false for the
                    // flag that found-tag entries set to true and with type `Not_CodeTag_`. It
                    // logs code 1 and returns 62.
                    if (DataBuffer[0] == '?')
                    {
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, ""));
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(1, ElnovexProtocol.Elnovex_007, ""));

                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    // A '1' reply updates the Head1 entry whichever head was queried. It reuses an
                    // existing entry so that repeated polls do not add duplicates for the same
                    // head.
                    if (DataBuffer[0] == '1')
                    {
                        bool present = false;
                        // The scan is linear over the whole list and stops at the first Head1
                        // entry, so any later Head1 entries are left unchanged.
                        for (UInt32 i = 0; i < _uIDList.Count; i++)
                        {
                            if (_uIDList.At(i).Head == Heads.Head1)
                            {
                                _uIDList.At(i).isTagPresent = true;
                                // Clearing the message drops any text left on this entry by an
                                // earlier failed read of the same head.
                                _uIDList.At(i).ERRMess = "";
                                present = true;
                                break;
                            }
                        }
                        if (!present)
                        {
                            // No Head1 entry exists yet, so a new one is added with the found flag
                            // set, type Unknown and an empty id.
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, Heads.Head1, 1, "", 0, ""));
                        }

                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));

                        return new Error(0, ElnovexProtocol.Elnovex_007, "");
                    }
                    // The `else` below pairs with this test. Because '?' and '1' have already
                    // returned, every first character other than '?', '1' and '2' ends there.
                    if (DataBuffer[0] == '2')
                    {
                        // The Head2 entry is only updated while `CheckDatastreamEnd` is false for
                        // this reply and `_Termination`. When it is true, nothing is added or
                        // logged, and control falls to the `break` and returns the code-0 result.
                        if (!CheckDatastreamEnd(DataBuffer, _Termination))
                        {
                            bool present = false;
                            for (UInt32 i = 0; i < _uIDList.Count; i++)
                            {
                                if (_uIDList.At(i).Head == Heads.Head2)
                                {
                                    _uIDList.At(i).isTagPresent = true;
                                    _uIDList.At(i).ERRMess = "";
                                    present = true;
                                    break;
                                }
                            }
                            if (!present)
                            {
                                // When the list is empty, a Head1 entry with the flag false is
                                // inserted first, so the Head2 entry lands at index 1. For
                                // example, an empty list followed by a '2' reply gives [Head1 not
                                // found, Head2 found].
                                if(_uIDList.Count==0)
                                    _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Unknown, Heads.Head1, 1, "", 0, ""));

                                _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, Heads.Head2, 1, "", 0, ""));
                            }
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            return new Error(0, ElnovexProtocol.Elnovex_007, "");
                        }
                    }
                    else
                    {
                        // Unexpected first characters log code 48 and return 62 without adding a
                        // list entry.
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(48, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    break;
                            
                // In BIS_L replies the first character carries the status, and on success the
                // second character carries the tag type.
                case Enumerations.BISSystem.BIS_L:
                    if (DataBuffer[0] == '1')
                    {
                        // Even the no-transponder entry takes the 5 characters at index 2 as its
                        // id, so this branch needs a reply of at least 7 characters or `Substring`
                        // throws `ArgumentOutOfRangeException`.
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, DataBuffer.Substring(2, 5), 0, ""));
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(1, ElnovexProtocol.Elnovex_007, ""));
                        
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");// No transponder found
                    }
                    else if (DataBuffer[0] == '9')
                    {
                        // A '9' reply marks the entry with `StatusByte.CableBreak` and a message
                        // from `GetErrorByStr(9)`. The returned `Error` is built from the head and
                        // the numbers 0 and 62 instead of the protocol form used by the other
                        // branches.
                        _uIDList.Add(new TagUID(StatusByte.CableBreak, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(9)));
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(9, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(_currentHead_in, 0, 62);
                    }
                    else if (DataBuffer[0] == 'D')
                    {
                        // Recorded as not found with `Not_CodeTag_`; code 93 goes to `_LastError`
                        // and the method returns 62.
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(93)));//Tag identification stopped by user

                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(93, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    else if (DataBuffer[0] == '0')
                    {
                        // The second character is compared with the numbers 1, 3 and 5, that is
                        // with characters of those code values, not with the digits '1', '3' and
                        // '5'. For example, "0" followed by the character with value 1 and then
                        // "ABCD" yields type `BIS_L_1xx_01` with id "ABCD".
                        if (DataBuffer[1] == 1)// - BIS L-101-01
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            // Types 01 and 05 take a 4-character id from index 2 (reply length at
                            // least 6), while type 03 takes 5 characters (length at least 7).
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_1xx_01, _currentHead_in, 1, DataBuffer.Substring(2, 4), 192, ""));
                        }
                        else if (DataBuffer[1] == 3)// - BIS L-203-03
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_2xx_03, _currentHead_in, 1, DataBuffer.Substring(2, 5), 0, ""));
                        }
                        else if (DataBuffer[1] == 5)// - BIS L-101-05
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_1xx_05, _currentHead_in, 1, DataBuffer.Substring(2, 4), 192, ""));
                        }
                        else
                        {
                            // An unrecognised type byte still logs code 0 and ends with the code-0
                            // result, but the entry carries the message for 72 and type Unknown.
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                        }
                    }
                    else
                    {
                        // Unlike the BIS_C and BIS_M branches, BIS_L also adds an entry here, with
                        // the found flag false and the 72 message, before returning 62.
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(48, ElnovexProtocol.Elnovex_007, ""));
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    break;
                
                // BIS_M follows the same status characters as BIS_L, but it has more type codes
                // and uses a different id length.
                case Enumerations.BISSystem.BIS_M:
                    if (DataBuffer[0] == '1')
                    {
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, ""));
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(1, ElnovexProtocol.Elnovex_007, ""));

                        return new Error(62, ElnovexProtocol.Elnovex_007, "");// No transponder found
                    }
                    else if (DataBuffer[0] == '9')
                    {
                        // Unlike BIS_L, a BIS_M cable break returns the protocol-form code-62
                        // `Error`.
                        _uIDList.Add(new TagUID(StatusByte.CableBreak, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(9)));
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(9, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    else if (DataBuffer[0] == 'D')
                    {
                        _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(93)));//Tag identification stopped by user

                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(93, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    else if (DataBuffer[0] == '0')
                    {
                        // As in BIS_L, the type is the numeric value of the second character. Type
                        // 1 takes a 4-character id from index 2, and types 2 to 9 and 240 take 8
                        // characters, so those replies must be at least 10 characters long.
                        if (DataBuffer[1] == 1)// - BIS M-101-01
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_01, _currentHead_in, 1, DataBuffer.Substring(2, 4), 752, ""));
                        }
                        else if (DataBuffer[1] == 2)// - - BIS M-101-02
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_02, _currentHead_in, 1, DataBuffer.Substring(2, 8), 256, ""));
                        }
                        else if (DataBuffer[1] == 3)// - BIS M-101-03
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_03, _currentHead_in, 1, DataBuffer.Substring(2, 8), 112, ""));
                        }
                        else if (DataBuffer[1] == 4)// - BIS M-101-04
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_04, _currentHead_in, 1, DataBuffer.Substring(2, 8), 256, ""));
                        }
                        else if (DataBuffer[1] == 5)// - BIS M-101-05
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_05, _currentHead_in, 1, DataBuffer.Substring(2, 8), 224, ""));
                        }
                        else if (DataBuffer[1] == 6)// - BIS M-101-06
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_06, _currentHead_in, 1, DataBuffer.Substring(2, 8), 288, ""));
                        }
                        else if (DataBuffer[1] == 7)// - BIS M-101-07
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_07, _currentHead_in, 1, DataBuffer.Substring(2, 8), 992, ""));
                        }
                        else if (DataBuffer[1] == 8)// - BIS M-101-08
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_08, _currentHead_in, 1, DataBuffer.Substring(2, 8), 160, ""));
                        }
                        else if (DataBuffer[1] == 9)// - BIS M-101-09
                        {
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_09, _currentHead_in, 1, DataBuffer.Substring(2, 8), 32, ""));
                        }
                        else if (DataBuffer[1] == 240)// - Not recognized
                        {
                            // Value 240 still counts as a found tag and logs code 0, but with type
                            // `Not_Recognized_` and the numeric argument 0.
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Not_Recognized_, _currentHead_in, 1, DataBuffer.Substring(2, 8), 0, ""));
                        }
                        else
                        {
                            // Any other type value logs 72 in `_LastError`, unlike BIS_L which
                            // logs 0. The entry keeps the found flag, gets an empty id and carries
                            // the 72 message.
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, ElnovexProtocol.Elnovex_007, ""));
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                        }
                    }
                    else
                    {
                        // No list entry is added for an unknown status character in BIS_M.
                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(48, ElnovexProtocol.Elnovex_007, ""));
                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    break;

                // BIS_U replies are not parsed: nothing is added or logged, and the code-0 result
                // is returned.
                case Enumerations.BISSystem.BIS_U:

                    break;
                
                case Enumerations.BISSystem.BIS_V:
                    // The numeric code of the first character drives the switch: 48 is '0' (tag
                    // read) and 49 is '1' (no tag).
                    int check = (int)DataBuffer[0];
                    switch (check)
                    {
                        // A BIS_V success reply is split on '-'. Field 1 is the head type, which
                        // is only traced; field 2 is the tag type; field 3 is the id. For example,
                        // "0-H-04-ABCD" gives type "04" and id "ABCD". Fields after index 3 are
                        // ignored.
                        case 48: {    string[] subds = DataBuffer.Split('-');
                                    // A reply with fewer than four fields, such as "0-04", logs 48
                                    // through the head-based `Error` constructor, adds no entry
                                    // and returns 62.
                                    if (subds.Length < 4)
                                    {
                                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(48, _currentHead_in));

                                        return new Error(62, ElnovexProtocol.Elnovex_007, "");
                                    }
                                    
                                    string type_of_head = subds[1];
                                    string type_of_tag = subds[2];
                                    string ids = subds[3];

                                    TraceClient.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, "Elnovex.BIS.ElnovexBIS","ProcessElnovex_007UID", "", "head type: " + type_of_head + ", tag type: "+ type_of_tag + ", id: "+ids);

                                    // The tag-type table is chosen by the head's family. When the
                                    // protocol is not `Elnovex_007V`, `devicetype` stays BIS_V and
                                    // control reaches the final `else`.
                                    if (devicetype == BISSystem.BIS_C)
                                    {
                                        // For a BIS_C head, "00" counts as a found tag of type
                                        // Unknown with code 0. For BIS_L and BIS_M heads, the same
                                        // "00" logs 72.
                                        if (type_of_tag == "00")
                                        {
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, ""));
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        }
                                        else if (type_of_tag == "04")
                                        {
                                            // Every matched BIS_V type passes -1 as this numeric
                                            // argument, where the BIS_L and BIS_M paths above pass
                                            // fixed per-type numbers.
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_C_1xx_04, _currentHead_in, 1, ids, -1, ""));
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        }
                                        else if (type_of_tag == "05")
                                        {
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_C_1xx_05, _currentHead_in, 1, ids, -1, ""));
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        }
                                        else if (type_of_tag == "11")
                                        {
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_C_1xx_11, _currentHead_in, 1, ids, -1, ""));
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        }
                                        else if (type_of_tag == "32")
                                        {
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_C_1xx_32, _currentHead_in, 1, ids, -1, ""));
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        }
                                        else
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                    }
                                    else if (devicetype == BISSystem.BIS_L)
                                    {
                                        // BIS_L heads accept tag types "01", "03" and "05". "00"
                                        // and any other text log 72 and add an Unknown entry with
                                        // an empty id.
                                        if (type_of_tag == "00")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                        else if (type_of_tag == "01")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_1xx_01, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "03")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_2xx_03, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "05")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_L_1xx_05, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                    }
                                    else if (devicetype == BISSystem.BIS_M)
                                    {
                                        // Unlike the C and L tables, an M head keeps the received
                                        // id even for "00" and for unknown types.
                                        if (type_of_tag == "00")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in,1, ids, 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                        else if (type_of_tag == "01")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_01, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "02")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_02, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "03")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_03, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "04")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_04, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "05")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_05, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "06")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_06, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "07")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_07, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "08")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_08, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "09")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_09, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0A")
                                        {
                                            // The tag-type field is hexadecimal while the enum
                                            // suffix is decimal: "0A" maps to `BIS_M_1xx_10`, "14"
                                            // to `BIS_M_1xx_20`, "28" to `BIS_M_1xx_40` and "34"
                                            // to `BIS_M_1xx_52`.
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_10, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0B")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_11, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0C")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_12, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0D")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_13, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0E")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_14, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "0F")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_15, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "10")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_16, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "11")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_17, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "14")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_20, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "15")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_21, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "16")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_22, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "17")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_23, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "28")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_40, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "29")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_41, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "2A")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_42, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "2C")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_44, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "33")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_51, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (type_of_tag == "34")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_M_1xx_52, _currentHead_in, 1, ids, -1, ""));
                                        }
                                        else if (DataBuffer[1] == 240)// - Not recognized
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Not_Recognized_, _currentHead_in, 1, ids, 0, ""));
                                        }
                                        else
                                        {
                                            // Type text with no match logs 72 but keeps the id,
                                            // with type Unknown and the numeric argument 0.
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, ids, 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                    }
                                    else if (devicetype == BISSystem.BIS_U)
                                    {
                                        // A BIS_U head accepts any tag-type text, including "00",
                                        // as a found tag of type `BIS_U_1xx_xx`.
                                        _LastError.Add(new Elnovex.BIS.Enumerations.Error(0, _currentHead_in));
                                        _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.BIS_U_1xx_xx, _currentHead_in, 1, ids, -1, ""));
                                    }
                                    else
                                    {
                                        // This covers any other family, such as BIS_V itself when
                                        // the protocol is not `Elnovex_007V`. Code 72 is always
                                        // logged; "00" adds no entry, and other types add an
                                        // Unknown entry.
                                        if (type_of_tag== "00")
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                        }
                                        else
                                        {
                                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(72, _currentHead_in));
                                            _uIDList.Add(new TagUID(StatusByte.StatusOK, true, CodeTagType.Unknown, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(72)));
                                        }
                                    }
                                    // This leaves the inner switch, and the outer `break` then
                                    // returns the code-0 result, even after a 72 was logged above.
                                    break; }

                        case 49:
                            // A '1' reply records the queried head as not found, logs code 1
                            // through the head-based constructor and returns 62.
                            _uIDList.Add(new TagUID(StatusByte.StatusOK, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, ""));
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(1, _currentHead_in));

                            return new Error(62, ElnovexProtocol.Elnovex_007, "");// No transponder found

                        default:
                            // Any first character other than '0' or '1' is treated as a cable
                            // break. The error records the raw character code with `Elnovex_007V`
                            // and a prefix built from the enum name. For example, a reply starting
                            // with '9' on Head2 logs code 57 with the text "Head2: ".
                            _uIDList.Add(new TagUID(StatusByte.CableBreak, false, CodeTagType.Not_CodeTag_, _currentHead_in, 1, "", 0, CommonFunctions.GetErrorByStr(9)));
                            String err_steering_head = _currentHead_in.ToString()+": ";
                            _LastError.Add(new Elnovex.BIS.Enumerations.Error(check, ElnovexProtocol.Elnovex_007V, err_steering_head));
                            return new Error(62, ElnovexProtocol.Elnovex_007, "");
                    }
                    break;
                // A configured system with no case adds nothing, logs nothing and returns the
                // code-0 result.
                default:
    				break;
            }
            // Only paths that did not return early reach here, so the result is always the code-0
            // error created at the start.
            return err;
        }
    }
}
