/*
 * Reads and writes reader parameters and runs tag scans, sending each request either over the
 * IO-Link path (CommController_IOL_obj) or as a framed command (SendAndUnwrapResponse,
 * CommController_obj), depending on Curr_ProtocolType and Is007_Protocol. ReadVersion is the
 * method that sets those routing flags, IsBIS_U_61xx_Connected, and the cached TID length and EPC
 * type from the device's reply, so the methods that branch on them depend on it having run. Serial
 * settings and the carrier follow-up time are exchanged as ASCII decimal strings through
 * ReadParameter and WriteParameter. Asynchronous scans attach a handler to
 * CommController_obj.SendCompleted and report results through RaiseScanCompleted and the
 * ScanCompleted event; ScanAsyncCancel detaches that handler and ends the scan.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using System.Collections.ObjectModel;
using System.IO.Ports;
using System.Collections.Generic;



using Elnovex.Uhf.Driver.Communication;
using Elnovex.Uhf.Driver.Parameters.Normal;
using System.Text;


namespace Elnovex.Uhf.Driver
{
    /// <summary>
    /// Represents a UHF reader/writer.
    /// </summary>
    public partial class Controller : IAdvancedParameters, INormalParameters, IDisposable, ISystemSetupParameters
    {
        #region low level communication with the device

        

        /// <summary>
        /// Sends one parameter write as a framed request and waits for the reply. The reply itself
        /// is discarded, and any exception from SendAndUnwrapResponse reaches the caller unchanged.
        /// A negative headnum_i selects Current_UHF_Head. When DoSkipCommandCycles is set, nothing
        /// is sent and no Stop trace is written.
        /// </summary>
        private void WriteParameter(Int32 parameterNumber, byte[] parameterValue, int headnum_i = -1)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "WriteParameter", "" });
            // The default of -1 means "current head". Any non-negative value is passed through as
            // given.
            if (headnum_i < 0)
                headnum_i = Current_UHF_Head;

            if (DoSkipCommandCycles)
                return;
            // The value is logged as hex and then as ASCII text, joined by '|'. This keeps
            // ASCII-digit values such as "02" and binary values readable in the same trace line.
            if( parameterValue != null )
            {
                string hex_str = Utility.Bytes_To_HexString(parameterValue);
                hex_str += "|" + Encoding.ASCII.GetString(parameterValue);
                // The parameter number is printed as at least four hex digits: 0x1006 gives
                // "0x1006" and 1 gives "0x0001".
                Tracer.TraceMessDateTime( System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "WriteParameter", "", "head: " + headnum_i.ToString() + ", param. ID: 0x" + parameterNumber.ToString("X4") + ", param. Val: " + hex_str });
            }
            else
                Tracer.TraceMessDateTime( System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "WriteParameter", "", "head: " + headnum_i.ToString() + ", param. ID: 0x" + parameterNumber.ToString("X4") + ", param. Val: null"});

            WriteParameter request;
            // The head index and the BIS_V flag go with every request so the device can address
            // the selected head under the 007 protocol.
            request = new WriteParameter(parameterNumber, parameterValue)
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = headnum_i
            };

            // Only success matters here. A failed exchange surfaces as an exception, and the
            // response object is not inspected.
            SendAndUnwrapResponse(request);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteParameter", ""});
        }

        /// <summary>
        /// Writes one IO-Link parameter by index and subindex. Unlike WriteParameter, a negative
        /// headnum_i does not fall back to Current_UHF_Head. The port is left as it was last set on
        /// CommController_IOL_obj.
        /// </summary>
        private void WriteParameter_IOL(int param_index, int param_subindex, byte[] pval_ba, int headnum_i = -1)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "WriteParameter_IOL", "" });

            if (DoSkipCommandCycles)
                return;

            // Port numbers and indexes are cast to UInt16, so callers must pass values from 0 to
            // 65535.
            if (headnum_i > -1)
                CommController_IOL_obj.SetPort((UInt16)headnum_i);

            CommController_IOL_obj.WriteParam((UInt16)param_index, (UInt16)param_subindex, pval_ba);
            
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteParameter_IOL", "" });
        }

        /// <summary>
        /// Builds the version description of the connected device and, on the framed path, updates
        /// the controller's protocol flags from it. On the IO-Link path it probes eight ports
        /// instead and returns the collected product data.
        /// </summary>
        public UhfVersionInfo ReadVersion()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "ReadVersion", ""});
            string s = "";
            byte[] res_ver_data = null;
            string ProdIDStr = "";
            string ProdFWREVStr = "";
            int curr_Head = Current_UHF_Head;


            IOL_Driver.Communication.T_Result_Discovery curr_result = null;
            // The result is stored in Current_UHF_Info_obj before any traffic. Every early return
            // therefore leaves the controller holding an object that has only the protocol type it
            // was built with.
            UhfVersionInfo ret = new UhfVersionInfo(Curr_ProtocolType);
            this.Current_UHF_Info_obj = ret;

            if (this.DoSkipCommandCycles)
                return ret;



            // The IO-Link branch runs a master discovery first. If discovery throws, the method
            // returns the bare result without touching any port.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                try
                {
                    curr_result = CommController_IOL_obj.Discovery();
                    if (curr_result != null && curr_result.Station_Name != null && curr_result.Station_Name.Length > 0)
                    {
                        s = curr_result.Station_Name;
                        s = curr_result.Master_Major_Revision + "." +
                              curr_result.Master_Minor_Revision + "." +
                              curr_result.Master_Build_Revision;
                    }
                }
                catch (Exception ex)
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadVersion", "", "Discovery: " + ex.Message });
                    return ret;
                }

                ENum_ComStandards cs_E = ENum_ComStandards.UNDEFINED;


                List<string> Product_ID_List = new List<string>();
                List<string> Fw_Rev_List = new List<string>();
                List<ENum_ComStandards> Comstan_list = new List<ENum_ComStandards>();

                // Probes ports 0 to 7, using i as the port number for ReadParameter_IOL. Each pass
                // appends exactly one entry to each of the three lists, even when its reads fail.
                // Index i therefore refers to port i in every list, and there are eight entries
                // unless skip mode ends the loop early.
                for ( int i=0; i<8; i++)
                {
                    if (DoSkipCommandCycles)
                        break;

                    try
                    {
                        // Clearing the strings on each pass means a port whose reads fail
                        // contributes empty strings, not the previous port's text.
                        ProdIDStr = "";
                        ProdFWREVStr = "";
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, new string[] { "Controller", "ReadVersion", "", "Head: " + i.ToString() });

                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, new string[] { "Controller", "ReadVersion", "", "PRODUCT_ID: "});
                        // Index 19, subindex 0, decoded as ASCII. A null reply leaves the empty
                        // string.
                        res_ver_data = ReadParameter_IOL(19, 0, i);
                        if (res_ver_data != null)
                            ProdIDStr = Encoding.ASCII.GetString(res_ver_data);

                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Information, new string[] { "Controller", "ReadVersion", "", "FIRMWARE_REVISION: "});
                        // Index 23, subindex 0, decoded the same way.
                        res_ver_data = ReadParameter_IOL(23, 0, i);
                        if (res_ver_data != null)
                            ProdFWREVStr = Encoding.ASCII.GetString(res_ver_data);

                        cs_E = Read_Comstandard_IOL();


                    }
                    catch (Exception ex)
                    {
                        // A failure on one port is logged and the loop continues with the next
                        // port. Its entries are still added below.
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadVersion", "", "Read param: " + ex.Message });

                    }

                    Product_ID_List.Add(ProdIDStr);
                    Fw_Rev_List.Add(ProdFWREVStr);
                    Comstan_list.Add(cs_E);
                }


                // The three lists are handed over together, so their parallel order from the loop
                // above must be kept.
                ret.TryParse_BISU_IOL(Product_ID_List, Fw_Rev_List,Comstan_list);

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ReadVersion", "", "stop #1" });
                return ret;
            }
            else
            {
                // On the framed path the device returns a text version string that TryParse turns
                // into the result.
                ReadVersionResponse response = null;
                response = (ReadVersionResponse)this.SendAndUnwrapResponse(new ReadVersion());
                if (response != null)
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "\"" + response.VersionString + "\"" });
                    s = response.VersionString;
                    // The string is cut at the first NUL character, so "ABC\0\0" becomes "ABC". If
                    // the NUL is at position 0, idx_i is 0 and the string is kept unchanged.
                    int idx_i = s.IndexOf('\0');
                    if (idx_i > 0)
                    {
                        s = s.Substring(0, idx_i);
                    }
                }
                // An empty or missing version string returns the bare result. In that case the
                // protocol flags below are not updated.
                if (string.IsNullOrEmpty(s))
                    return ret;

                if (this.DoSkipCommandCycles)
                    return ret;

                // A string TryParse cannot read is logged and then raised as a FormatException.
                if (!UhfVersionInfo.TryParse(s, out ret))
                {
                    string txt_str = "throw FormatException - versionInfo: ";
                    txt_str += ret.ToString();
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadVersion", "", txt_str });
                    throw new FormatException("The format of the version string was invalid.");
                }


                // These three flags drive later routing: WriteParameter, Reset and Scan read
                // Is007_Protocol, and ScanAsync branches on both Is007_Protocol and
                // IsBIS_U_61xx_Connected.
                Curr_ProtocolType = ret.Curr_ProtocolType;
                IsBIS_U_61xx_Connected = ret.IsBIS_U_61xx;
                Is007_Protocol = ret.Is007_Protocol;


                if (ret != null && ret.IsBIS_U_61xx)
                {
                    // The first two reply bytes are shown as hex. For example, {0x01, 0x23} gives
                    // " V01.23". The reply must hold at least two bytes.
                    byte[] res_ba = ReadParameter(0x2003, -1);
                    ret.InterfaceSW = " V" + res_ba[0].ToString("X2") + "." + res_ba[1].ToString("X2");
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "Interface SW: \"" + ret.InterfaceSW + "\"" });

                    ret.BIS_U_61xx_IPAddress = ReadParameter(0x0019, -1);
                    s = ret.BIS_U_61xx_IPAddress[0].ToString();
                    s += "." + ret.BIS_U_61xx_IPAddress[1].ToString("D");
                    s += "." + ret.BIS_U_61xx_IPAddress[2].ToString("D");
                    s += "." + ret.BIS_U_61xx_IPAddress[3].ToString("D");
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "IPAddress: " + s });

                    ret.BIS_U_61xx_NetMask = ReadParameter(0x001A, -1);
                    s = ret.BIS_U_61xx_NetMask[0].ToString();
                    s += "." + ret.BIS_U_61xx_NetMask[1].ToString("D");
                    s += "." + ret.BIS_U_61xx_NetMask[2].ToString("D");
                    s += "." + ret.BIS_U_61xx_NetMask[3].ToString("D");
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "NetMask: " + s });

                    ret.BIS_U_61xx_Gateway = ReadParameter(0x001D, -1);
                    s = ret.BIS_U_61xx_Gateway[0].ToString();
                    s += "." + ret.BIS_U_61xx_Gateway[1].ToString("D");
                    s += "." + ret.BIS_U_61xx_Gateway[2].ToString("D");
                    s += "." + ret.BIS_U_61xx_Gateway[3].ToString("D");
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "Gateway: " + s });

                    // IsDHCP is set only from a one-byte reply: 0x01 means true and any other byte
                    // means false. A null reply, or a reply of any other length, leaves IsDHCP as
                    // it was.
                    byte[] temp_ba = ReadParameter(0x001B, -1);
                    if ( temp_ba != null && temp_ba.Length == 1 )
                    {
                        ret.IsDHCP = temp_ba[0] == 0x01;
                    }
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "IsDHCP: " + ret.IsDHCP.ToString() });
                }
                else
                {
                    // Devices other than the 61xx get all-zero network fields and DHCP off, so
                    // callers never find these arrays null.
                    ret.BIS_U_61xx_IPAddress = new byte[] { 0, 0, 0, 0 };
                    ret.BIS_U_61xx_NetMask = new byte[] { 0, 0, 0, 0 };
                    ret.BIS_U_61xx_Gateway = new byte[] { 0, 0, 0, 0 };
                    ret.IsDHCP = false;
                }



                // For 61xx devices, this also caches the TID length and EPC format. Scan later
                // uses these for list lengths and the scan request.
                if (IsBIS_U_61xx_Connected)
                {
                    string CurrUser = Get_UserName_BIS_U61xx();
                    ret.CurrentLoginUser = CurrUser;
                    ret.CurrentLoginLevel = GetLoginLevel_BIS_U61xx(CurrUser);
                    Current_TID_Length = InnerReadTidLength();
                    Current_EPC_type = InnerReadEpcFormat();
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Verbose, new string[] { "Controller", "ReadVersion", "", "LoginLevel: " + ret.CurrentLoginLevel.ToString() });
                }

                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ReadVersion", "", "stop #2" });
                return ret;
            }
        }

        /// <summary>
        /// Returns a default ErrorInfo when there is no response. Otherwise it returns the three
        /// error codes from the device's error-history reply.
        /// </summary>
        public ErrorInfo ReadErrorHistory()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "ReadErrorHistory", ""});

            ErrorInfo errorInfo = new ErrorInfo();
            ErrorHistoryResponse response = null;
            response = (ErrorHistoryResponse)this.SendAndUnwrapResponse(new ErrorHistory());
            if (response != null)
            {
                errorInfo = new ErrorInfo(response.ElnovexErrorCode, response.RfErrorCode, response.TagErrorCode);
            }

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ReadErrorHistory", ""});
            return errorInfo;
        }


        public void Reset()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "Reset", ""});
            // The reset is addressed to Current_UHF_Head and carries the 007-protocol flag, the
            // same way as WriteParameter.
            Reset request = null;
            request = new Reset()
            {
                IsBIS_V = Is007_Protocol,
                BIS_V_HeadIndex = Current_UHF_Head
            };
            Ack ack = null;
            // The Ack is not examined. IsReboot_proc is set only if this call returns, so it stays
            // unchanged when SendAndUnwrapResponse throws.
            ack = (Ack)this.SendAndUnwrapResponse(request);

            this.IsReboot_proc = true;
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "Reset", ""});
        }

        /// <summary>
        /// Runs one synchronous scan and returns the tags found. It returns null, not an empty
        /// collection, when the connection is down or when the 007 protocol is active and no head
        /// is selected.
        /// </summary>
        public Collection<TagData> Scan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "Scan", ""});

            Collection<TagData> tagData = null;
            if (!this.IsConnectionAlive)
                return tagData;


            // The IO-Link branch reads either EPC or TID: scanTid chooses TID and otherwise EPC is
            // read. The conformance flags and scanUser are not used on this path.
            if (Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                bool IsEPC = (!scanTid);
                bool IsTID = scanTid;
                bool IsUser = false;

                UInt16 ListLength = 0;
                // The list length comes from the cached EPC or TID length, and the repeat count
                // comes from Current_MaxTagCount.
                int RepeatCycle = Current_MaxTagCount;
                IOL_Driver.Communication.E_UHF_SubSetType Subset = IOL_Driver.Communication.E_UHF_SubSetType.All;
                if (IsEPC)
                    ListLength = (UInt16)Current_EPC_Length;
                else if (IsTID)
                    ListLength = (UInt16)Current_TID_Length;

                List<IOL_Driver.Communication.T_TagItem> iol_tags = CommController_IOL_obj.GetTagList(ListLength, IsEPC, RepeatCycle, Subset);

                tagData = new Collection<TagData>();

                int currHead_i = Current_UHF_Head;
                byte[] EPC_ba = null;
                byte[] TID_ba = null;
                byte[] USER_ba = null;
                // Each returned item chooses its own EPC/TID flag, and its ID bytes go into the
                // matching slot. All items are tagged with the head that was current when the scan
                // started.
                foreach (IOL_Driver.Communication.T_TagItem iol_tagItem in iol_tags)
                {

                    IsEPC = iol_tagItem.IsEPC;
                    IsTID = !IsEPC;

                    if (IsEPC)
                        EPC_ba = iol_tagItem.ID_bytes;
                    else
                        TID_ba = iol_tagItem.ID_bytes;

                    TagData td = new TagData(currHead_i, IsEPC, IsTID, IsUser, EPC_ba, TID_ba, USER_ba);
                    tagData.Add(td);
                }


                return tagData;

            }
            else
            {
                // The 007 protocol needs a selected head. Without one, the method returns null
                // before sending anything.
                if (Is007_Protocol && Current_UHF_Head < 0)
                    return tagData;

                ScanResponse response = null;

                // The EPC format is the one cached by ReadVersion. The user-data length comes from
                // the Configuration singleton.
                var epcFormat = this.Current_EPC_type;
                var maximumUserDataLength = Configuration.Instance.UserDataLength;
                try
                {
                    // The leading false marks this as the synchronous scan request; ScanAsync
                    // builds the same request with true.
                    response = (ScanResponse)this.SendAndUnwrapResponse(new Scan(false,
                                                                                 scanConformantEpc,
                                                                                 scanNonConformantEpc,
                                                                                 scanTid,
                                                                                 scanUser,
                                                                                 epcFormat,
                                                                                 maximumUserDataLength));
                    if (response != null)
                        tagData = response.Tags;
                }
                catch (ElnovexProtocolException ex)
                {
                    if (ex.ErrorCode == '1')
                    {
                        string exc_str = "no tag, catch exception: ";
                        exc_str += ex.Message;
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "Scan", "", exc_str });
                        throw;
                    }
                    else
                    {
                        string exc_str = "throw Exception: ";
                        exc_str += ex.Message;
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "Scan", "", exc_str });
                        throw;
                    }
                }
                finally
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "Scan", "" });
                }

                return tagData;
            }
        }

        /// <summary>
        /// Starts a scan whose results arrive through ScanCompleted. On a 61xx device it switches
        /// the reader's async reporting on with parameter 0x1006. Under the 007 protocol without a
        /// 61xx device, it does nothing. Otherwise it sends an asynchronous Scan and waits on
        /// SendCompleted_obj for up to CommandTimeout.
        /// </summary>
        public void ScanAsync(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "ScanAsync", "" });

            if (Is007_Protocol)
            {
                if(IsBIS_U_61xx_Connected)
                {
                    CommController_obj.SendCompleted += new SendCompletedEventHandler(OnScanAsyncResponse_BIS_U6127);
                    // The three flag bits add up to 0x01 + 0x02 + 0x04 = 0x07, which is written as
                    // a single byte. ScanAsyncCancel writes 0 to the same parameter.
                    byte write_flags = 0x1;
                    write_flags += 0x2;
                    write_flags += 0x4;
                    byte[] flags_ba = new byte[] { write_flags };
                    WriteParameter(0x1006, flags_ba);
                    IsBIS_U_61xx_AsyncMode = true;
                }
                return;
            }

    
            // The format and length come from the same sources as in Scan, so both scan kinds
            // build matching requests.
            var epcFormat = this.Current_EPC_type;
            var maximumUserDataLength = Configuration.Instance.UserDataLength;

            // The caller's timeout is saved here and restored in the finally block, so the longer
            // wait below does not stay in effect.
            var commandTimeout = this.CommandTimeout;
            try
            {
                // The handler is attached before SendAsync, so a response that completes quickly
                // still reaches OnScanAsyncResponse.
                this.CommController_obj.SendCompleted += new SendCompletedEventHandler(OnScanAsyncResponse);
                this.CommController_obj.SendAsync(new Scan(true,
                                                           scanConformantEpc,
                                                           scanNonConformantEpc,
                                                           scanTid,
                                                           scanUser,
                                                           epcFormat,
                                                           maximumUserDataLength), false);

                

                // Sets the wait to 23 000 ms, or 30 000 ms under the 007 protocol.
                if(Is007_Protocol)
                    CommandTimeout = 30 * 1000;
                else
                    CommandTimeout = 23 * 1000;

                // WaitOne returns false when the time runs out. Then only the handler is detached
                // and the method returns normally.
                if (!this.SendCompleted_obj.WaitOne(this.CommandTimeout))
                {
                    Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ScanAsync", "", "throw TimeoutException()" });
                    // Removing a freshly created delegate works because delegates compare equal
                    // when their target and method match. The same applies to the other -= lines.
                    this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnScanAsyncResponse);
                }
            }
            catch (Exception ex)
            {
                string exc_str = "catch exception: ";
                exc_str += ex.Message;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ScanAsync", "", exc_str });
                throw;
            }
            finally
            {
                CommandTimeout = commandTimeout;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ScanAsync", "" });
            }

        }


        /// <summary>
        /// Stops an asynchronous scan. For a 61xx device, it detaches the handler and clears
        /// parameter 0x1006. Otherwise it sends StopScan and reports the outcome through
        /// ScanCompleted.
        /// </summary>
        public void ScanAsyncCancel()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "ScanAsyncCancel", "" });

            if (Is007_Protocol)
            {
                if (IsBIS_U_61xx_Connected)
                {
                    CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnScanAsyncResponse_BIS_U6127);
                    byte[] flags_ba = new byte[] { 0 };
                    WriteParameter(0x1006, flags_ba);
                    IsBIS_U_61xx_AsyncMode = false;
                }
                // Under the 007 protocol, this branch raises no ScanCompleted event.
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ScanAsyncCancel", "", "1" });
                return;
            }


            // The handler is detached before StopScan is sent, so later completions no longer
            // reach OnScanAsyncResponse.
            this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnScanAsyncResponse);

            // Cancellation counts as successful unless StopScan throws. In that case the exception
            // is recorded for the event.
            bool cancelled = true;
            Exception error = null;
            try
            {
                this.SendAndUnwrapResponse(new StopScan());
            }
            catch (Exception ex)
            {
                cancelled = false;
                error = ex;
                string exc_str = "catch exception: ";
                exc_str += ex.Message;
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ScanAsyncCancel", "", exc_str });
                throw;
            }
            finally
            {
                // ScanCompleted is raised in finally, so subscribers hear about the cancel or the
                // failure before the exception reaches the caller.
                this.RaiseScanCompleted(cancelled, error, DirectionEnum.Undefined, null);
                Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ScanAsyncCancel", "", "2" });
            }
        }

        /// <summary>
        /// Handles completions of the asynchronous scan. A cancel or an error detaches the handler
        /// and is reported with no tags. A normal response reports its direction and tags, and the
        /// handler stays attached for the next completion.
        /// </summary>
        private void OnScanAsyncResponse(object sender, SendCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnScanAsyncResponse);
                this.RaiseScanCompleted(e.Cancelled, e.Error, DirectionEnum.Undefined, null);
                return;
            }

            var scanResponse = e.Response as ScanResponse;
            this.RaiseScanCompleted(false, null, scanResponse.Direction, scanResponse.Tags);
        }

        /// <summary>
        /// Handles the 61xx asynchronous reports. On cancel or error it detaches itself and reports
        /// the failure.
        /// </summary>
        private void OnScanAsyncResponse_BIS_U6127(object sender, SendCompletedEventArgs e)
        {
            if (e.Cancelled || e.Error != null)
            {
                this.CommController_obj.SendCompleted -= new SendCompletedEventHandler(OnScanAsyncResponse_BIS_U6127);
                this.RaiseScanCompleted(e.Cancelled, e.Error, DirectionEnum.Undefined, null);
                return;
            }

            // Acks are ignored, and any response that is not a ScanResponse_BIS_U6127 is dropped
            // without an event. Only tag reports reach ScanCompleted.
            if (e.Response is Ack)
                return;

            var scanResponse = e.Response as ScanResponse_BIS_U6127;
            if (scanResponse != null)
                this.RaiseScanCompleted(false, null, scanResponse.Direction, scanResponse.Tags);
        }

        /// <summary>
        /// Raises ScanCompleted only when there is a subscriber. Note that the event arguments take
        /// error before cancelled, the reverse of this method's parameter order.
        /// </summary>
        private void RaiseScanCompleted(bool cancelled, Exception error, DirectionEnum direction, Collection<TagData> tags)
        {
            if (this.ScanCompleted != null)
                this.ScanCompleted(this, new ScanCompletedEventArgs(error, cancelled, direction, tags));
        }

        /// <summary>
        /// Parameter 0xcc holds the value as ASCII decimal digits. For example, "000150" is parsed
        /// to 150. A non-numeric reply makes Int32.Parse throw FormatException.
        /// </summary>
        public int ReadCarrierFollowUpTime()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "ReadCarrierFollowUpTime", ""});
            byte[] responseParameterValue = null;
            var carrierFollowUpTime = 0;
            responseParameterValue = this.ReadParameter(0xcc, -1);
            carrierFollowUpTime = Int32.Parse(Encoding.ASCII.GetString(responseParameterValue), CultureInfo.InvariantCulture);

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "ReadCarrierFollowUpTime", "" });
            return carrierFollowUpTime;
        }

        /// <summary>
        /// Accepts 0 to 65535 and writes the value as six zero-padded ASCII digits. For example,
        /// 150 is sent as the six bytes "000150".
        /// </summary>
        public void WriteCarrierFollowUpTime(int followUpTime)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "WriteCarrierFollowUpTime", ""});
            Guard.ArgumentIsInRange(followUpTime, 0, 65535, "followUpTime");

            byte[] writeParameterValue = null;
            writeParameterValue = Encoding.ASCII.GetBytes(followUpTime.ToString("d6", CultureInfo.InvariantCulture));
            this.WriteParameter(0xcc, writeParameterValue);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteCarrierFollowUpTime", "" });
        }

        /// <summary>
        /// Parameter 0x01 holds a code from 1 to 6 in ASCII digits. For example, "04" parses to 4
        /// and returns 38400. Any other code is logged and raised as InvalidOperationException.
        /// </summary>
        public int ReadBaudRate()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "ReadBaudRate", ""});
            var bytes = this.ReadParameter(0x01, -1);
            var baudRate = Int32.Parse(Encoding.ASCII.GetString(bytes), CultureInfo.InvariantCulture);
            switch (baudRate)
            {
                case 0x01:
                    return 4800;
                case 0x02:
                    return 9600;
                case 0x03:
                    return 19200;
                case 0x04:
                    return 38400;
                case 0x05:
                    return 57600;
                case 0x06:
                    return 115200;
                default:
                    {
                        string exc_str = "throw InvalidOperationException() - baudRate: ";
                        if ( bytes != null && bytes.Length > 0 )
                            exc_str += Encoding.ASCII.GetString(bytes);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadBaudRate", "", exc_str });
                        throw new InvalidOperationException();
                    }
            }
            
        }

        /// <summary>
        /// The inverse of ReadBaudRate: a supported rate is mapped to its code and written as two
        /// ASCII digits. For example, 57600 becomes 5, sent as "05". Any other rate throws
        /// ArgumentOutOfRangeException before anything is sent.
        /// </summary>
        public void WriteBaudRate(int baudRate)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "WriteBaudRate", ""});
            int writeBaudRate;
            string writeBaudRateString;
            byte[] writeParameterValue;
            switch (baudRate)
            {
                case 4800:
                    writeBaudRate = 0x01;
                    break;
                case 9600:
                    writeBaudRate = 0x02;
                    break;
                case 19200:
                    writeBaudRate = 0x03;
                    break;
                case 38400:
                    writeBaudRate = 0x04;
                    break;
                case 57600:
                    writeBaudRate = 0x05;
                    break;
                case 115200:
                    writeBaudRate = 0x06;
                    break;
                default:
                    {
                        string exc_str = "throw ArgumentOutOfRangeException(baudrate: ";
                        exc_str += baudRate.ToString("D");
                        exc_str += ")";
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "WriteBaudRate", "", exc_str });
                        throw new ArgumentOutOfRangeException("baudRate", baudRate, "The baud rate must be one of the following values: 4800, 9600, 19200, 38400, 57600, 115200");
                    }
            }

            writeBaudRateString = writeBaudRate.ToString("d2");
            writeParameterValue = Encoding.ASCII.GetBytes(writeBaudRateString);
            this.WriteParameter(0x01, writeParameterValue);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteBaudRate", "" });
            
        }

        /// <summary>
        /// Parameter 0x02 holds 1, 2 or 3 for None, Odd and Even. Any other code throws
        /// InvalidOperationException.
        /// </summary>
        public Parity ReadParity()
        {

            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "ReadParity", ""});
            var bytes = this.ReadParameter(0x02, -1);

            var parity = Int32.Parse(Encoding.ASCII.GetString(bytes), CultureInfo.InvariantCulture);

            switch (parity)
            {
                case 0x01:
                    return Parity.None;
                case 0x02:
                    return Parity.Odd;
                case 0x03:
                    return Parity.Even;
                default:
                    {
                        string exc_str = "throw InvalidOperationException() - parity: ";
                        exc_str += parity.ToString("D", CultureInfo.InvariantCulture);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadParity", "", exc_str });
                        throw new InvalidOperationException();
                    }
            }
        }

        /// <summary>
        /// Only None, Odd and Even can be written, as "01", "02" or "03". Parity.Mark and
        /// Parity.Space are rejected before anything is sent.
        /// </summary>
        public void WriteParity(Parity parity)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "WriteParity", ""});

            int writeParity;
            byte[] writeParameterValue;
            switch (parity)
            {
                case Parity.None:
                    writeParity = 1;
                    break;
                case Parity.Odd:
                    writeParity = 2;
                    break;
                case Parity.Even:
                    writeParity = 3;
                    break;
                default:
                    {
                        string exc_str = "throw ArgumentOutOfRangeException(parity: ";
                        exc_str += parity.ToString();
                        exc_str += ")";
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "WriteParity", "", exc_str });
                        throw new ArgumentOutOfRangeException("parity", parity, "The parity must be one of the following values: None, Odd, Even");
                    }
            }

            writeParameterValue = Encoding.ASCII.GetBytes(writeParity.ToString("d2", CultureInfo.InvariantCulture));
            this.WriteParameter(0x02, writeParameterValue);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteParity", "" });
        }

        /// <summary>
        /// Parameter 0x03 holds 1 for one stop bit and 2 for two. Any other code throws
        /// InvalidOperationException.
        /// </summary>
        public StopBits ReadStopBits()
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] { "Controller", "ReadStopBits", "" });
            var bytes = this.ReadParameter(0x03, -1);

            var stopBits = Int32.Parse(Encoding.ASCII.GetString(bytes), CultureInfo.InvariantCulture);

            switch (stopBits)
            {
                case 0x01:
                    return StopBits.One;
                case 0x02:
                    return StopBits.Two;
                default:
                    {
                        string exc_str = "throw ArgumentOutOfRangeException() - stopBits: ";
                        exc_str += stopBits.ToString("D", CultureInfo.InvariantCulture);
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "ReadStopBits", "", exc_str });
                        throw new InvalidOperationException();
                    }
            }
        }

        /// <summary>
        /// Only StopBits.One and StopBits.Two are accepted, written as "01" and "02". None and
        /// OnePointFive throw ArgumentOutOfRangeException before anything is sent.
        /// </summary>
        public void WriteStopBits(StopBits stopBits)
        {
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Start, new string[] {"Controller", "WriteStopBits", ""});

            int writeStopBits;
            byte[] writeParameterValue;
            switch (stopBits)
            {
                case StopBits.One:
                    writeStopBits = 0x01;
                    break;
                case StopBits.Two:
                    writeStopBits = 0x02;
                    break;
                default:
                    {
                        string exc_str = "throw ArgumentOutOfRangeException(stopBits: ";
                        exc_str += stopBits.ToString();
                        exc_str += ")";
                        Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "Controller", "WriteStopBits", "", exc_str });
                        throw new ArgumentOutOfRangeException("stopBits", stopBits, "The stopBits must be one of the following values: One, Two");
                    }
            }

            writeParameterValue = Encoding.ASCII.GetBytes(writeStopBits.ToString("d2", CultureInfo.InvariantCulture));
            this.WriteParameter(0x03, writeParameterValue);
            Tracer.TraceMessDateTime(System.Diagnostics.TraceEventType.Stop, new string[] { "Controller", "WriteStopBits", "" });
        }
        #endregion low level communication with the device

    }
}
