/*
 * Wraps one T_Application session into a connection-checked facade for an IO-Link master that is
 * reached through a sender and a listener IP endpoint. Open creates the session, subscribes to its
 * disconnect event and stores Open's result in the locked IsOpened flag, and Close and Dispose
 * undo these steps. Most public calls follow the same path: trace start, return a neutral value
 * when not opened, cancel any flagged job error through Reset_Job, forward to BIS_App_obj, then
 * trace the outcome. BIS_App_obj is the shared state, and it is null before Open and after Close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Net;
using System.Text;
using System.Threading;

using Elnovex.IOL_Driver.Communication;

namespace Elnovex.IOL_Driver
{
    /// <summary>
    /// Open must be called before the other methods, and Close or Dispose releases the session and
    /// its event subscription.
    /// </summary>
    public class T_IOL_Controller : IDisposable
	{
		/// <summary>
		/// This name tag is passed as the class name to every trace call.
		/// </summary>
		const string CL_Name_str = "T_IOL_Controller";
        /// <summary>
        /// Dispose(bool) sets this once, and OnDisconnected reads it to drop events that arrive
        /// after disposal.
        /// </summary>
        bool                            IsDisposed;
		/// <summary>
		/// Reads and writes go through lockIsOpened, so a value set on one thread is seen whole on
		/// another. Open sets it from T_Application.Open's result, and Close and Dispose(bool)
		/// clear it.
		/// </summary>
		public bool IsOpened
		{
			get
			{
				lock (lockIsOpened)
				{
					return _isOpened;
				}

			}

			set
			{
				lock (lockIsOpened)
				{
					_isOpened = value;
				}
			}
		}
		object lockIsOpened = new object();

		/// <summary>
		/// GetPort reads this field without an IsOpened check, so it throws NullReferenceException
		/// while the field is null.
		/// </summary>
		Communication.T_Application BIS_App_obj;

		bool _isOpened;

		// Public constructor
		public T_IOL_Controller()
		{
			// Only traces; no session exists until Open is called.
			T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, CL_Name_str, "");

			T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, CL_Name_str, "");
        }

		/// <summary>
		/// Dispose() here does not call GC.SuppressFinalize, so this also runs after Dispose, and
		/// Dispose(false) then finds IsDisposed set and only traces. Without an earlier Dispose,
		/// the managed branch is skipped, so neither Close nor the session's Dispose runs from
		/// here.
		/// </summary>
		~T_IOL_Controller()
		{
			T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "~T_IOL_Controller", "");

			Dispose(false);
			
			T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "~T_IOL_Controller", "");

		}

        /// <summary>
        /// With disposing true it calls Close first, which disposes and nulls BIS_App_obj for an
        /// open session. The null check below then covers a session left by a failed Open, where
        /// Close returned early because IsOpened was false.
        /// </summary>
        private void Dispose(bool disposing)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose2", "");

			if (!this.IsDisposed)
            {
                if (disposing)
				{
					// managed

					this.Close();

					if (this.BIS_App_obj != null)
					{
						this.BIS_App_obj.Dispose();
						this.BIS_App_obj = null;
						GC.Collect();
					}
				}
                this.IsDisposed = true;
				// This is cleared in both paths, so after disposal or finalization every guarded
				// public method returns early.
				this.IsOpened = false;
                
            }

			T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose2", "");
        }

        // implement IDisposable interface
        public void Dispose()
        {

            // Cleanup
            {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose1", "");
            }
            // This calls Dispose(true) and a forced collection but not GC.SuppressFinalize.
            this.Dispose(true);
            GC.Collect();
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose1", "");


		}


        // Inner function
        // Sends a JobERR to the device
        private void Reset_Job()
        {
            // Force Job error clean-up
            if (this.BIS_App_obj.IsJob_ERR == true)
            {
                // This line is reached only when the session flags a job error. Every caller
                // checks IsOpened before calling Reset_Job, because BIS_App_obj is dereferenced in
                // the test above.
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Reset_Job", "", "Reset start after job error");

                this.BIS_App_obj.CancelJob();

                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Reset_Job", "", "Reset completed after job error");
            }
        }


        // Basic communication functions

        /// <summary>
        /// Open access to the given reader
        /// </summary>
        /// <param name="sender_endPoint"></param>
        /// <param name="listener_endpoint"></param>
        public void Open(
                    IPEndPoint sender_endPoint, 
                    IPEndPoint listener_endpoint 
                    )
			{
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Open", "");
            // A second Open while opened is ignored, so the existing session and its subscription
            // stay in place.
            if (this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Open", "", "Already connected!");
                return;
				}


            BIS_App_obj = new T_Application(sender_endPoint, listener_endpoint );
            // Because the handler is attached before Open, any App_Disconnected_event raised
            // during Open already reaches OnDisconnected.
            BIS_App_obj.App_Disconnected_event += OnDisconnected;
          
            // A false result leaves the object unopened, and the method goes on without throwing.
            IsOpened = BIS_App_obj.Open();

            Thread.Sleep(250);

            // GetMasterInfo returns null when Open returned false; the failed connection is then
            // left to IsOpened.
            if (this.GetMasterInfo()?.Masterinfo_obj.IS_MCS_PLC_CONNECTED == true)
            {
                // This exception leaves IsOpened true and BIS_App_obj alive, so a caller that
                // catches it must still call Close or Dispose to release the session.
                throw new Communication.X_UHF_Exception(ENum_UHF_IOL_ErrType.PLC_CONNECTION, "PLC connection is alive! Please restart IO-Link Master without PLC connection!");
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Open", "");
            return;
        }


        /// <summary>
        /// Closes your access for the connected reader
        /// </summary>
        public void Close()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Close", "");

            // A session created by a failed Open is not closed here; Dispose(bool) releases it
            // instead.
            if(!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Close", "", "No Connection!");
                return;
            }

            // Any flagged job error is cancelled while the session still exists and before
            // IsOpened is cleared.
            Reset_Job();

            // Because the flag is cleared before the session closes, calls made in the meantime
            // hit the not-opened guard and do not reach a session that is shutting down.
            this.IsOpened = false;
            

            this.BIS_App_obj.Close();

            // The handler is removed only after Close, so any disconnect event raised by Close
            // itself still reaches OnDisconnected. Since IsDisposed is still false at this point,
            // even during Dispose(true), that event is forwarded to Disconnected.
            BIS_App_obj.App_Disconnected_event -= OnDisconnected;

            BIS_App_obj.Dispose();
            BIS_App_obj = null;
            GC.Collect();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Close", "");
           
        }


        /// <summary>
        /// Sets the port for the reader.
        /// </summary>
        /// <param name="port_i"></param>
        /// <returns></returns>
        public void SetPort( ushort port_i)
		{
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SetPort", "", "Port: " + port_i.ToString());

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "SetPort", "", "No Connection!");
                return;
            }

            Reset_Job();

			// The value goes to the session unchanged, and this class does no range check on it.
			BIS_App_obj.SetPort(port_i);
           
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SetPort", "");

		}


        public ushort GetPort()
        {
            // Unlike the other calls, this has no IsOpened guard and no trace. It needs
            // BIS_App_obj to be non-null, and it still returns a value from a session whose Open
            // failed.
            return BIS_App_obj.GetPort();
        }


        /// <summary>
		/// Sets the port to Off for the reader. No reads, no write
		/// </summary>
        /// <param name="head_i">Reader head</param>
        /// <returns></returns>
        public void PortOff(ushort head_i)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "PortOff", "");

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "PortOff", "", "No Connection!");
                return;
            }

            Reset_Job();

            // The method returns nothing, so the caller gets no success flag from this call.
            BIS_App_obj.PortOff(head_i);

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "PortOff", "");
        }


        /// <summary>
        /// Cancels the current job of the reader
        /// </summary>
        public void CancelJob()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "CancelJob", "");

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "CancelJob", "", "No Connection!");
                return;
            }

            // Reset_Job is skipped here; the cancellation is sent directly whether or not
            // IsJob_ERR is set.
            BIS_App_obj.CancelJob();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "CancelJob", "");
        }


        public void InitJob()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "InitJob", "");

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "InitJob", "", "No Connection!");
                return;
            }

            // Reset_Job is also skipped here, so a job error still flagged on the session is not
            // cancelled first.
            BIS_App_obj.InitJob();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "InitJob", "");
        }

        // Discovery Communication
        public T_Result_Discovery Discovery()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Discovery", "");

            T_Result_Discovery discovery_Result_obj = null;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Discovery", "", "No Connection!");
                // Null stands for "not opened" here, and a null from the session is returned the
                // same way, so the value alone does not tell the two cases apart.
                return discovery_Result_obj;
            }
            Reset_Job();

            discovery_Result_obj = BIS_App_obj.Discovery();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Discovery", "");
            return discovery_Result_obj;
        }


        public T_Result_PortConfig GetPortConfig()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetPortConfig", "");

            T_Result_PortConfig result_PortConfig_obj = null;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetPortConfig", "", "No Connection!");
                return result_PortConfig_obj;
            }

            Reset_Job();

            result_PortConfig_obj = BIS_App_obj.GetPortConfig();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetPortConfig", "");

            return result_PortConfig_obj;
        }

        /// <summary>
        /// Open also calls this method right after connecting, so its guard, Reset_Job and traces
        /// run there too. Its null return on a failed Open is what the null-conditional in Open
        /// handles.
        /// </summary>
        public T_Result_MasterInfo GetMasterInfo()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetMasterInfo", "");

            T_Result_MasterInfo result_MasterInfo_obj = null;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetMasterInfo", "", "No Connection!");
                return result_MasterInfo_obj;
            }

            Reset_Job();

            result_MasterInfo_obj = BIS_App_obj.GetMasterInfo();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetMasterInfo", "");

            return result_MasterInfo_obj;

        }


        public byte[] ReadUserData(ushort startaddress_ui, ushort length_ui)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "ReadUserData", "", "start address: " + startaddress_ui.ToString() + ", length: " + length_ui.ToString());

            String str = "";
            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "ReadUserData", "", "No Connection!");
                return null;
            }

            Reset_Job();

            byte[] data_b = this.BIS_App_obj.ReadUserData(startaddress_ui, length_ui);

            if (data_b != null)
            {
                // For example, {0x01,0xAB} is joined by BitConverter as "01-AB", and Replace turns
                // that into "ReadUserData: { 0x01 0xAB }". This trace is skipped when the session
                // returns null.
                str = str + "ReadUserData: { " + "0x" + BitConverter.ToString(data_b).Replace("-", " 0x") + " }";
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "ReadUserData", "", str);
            }
            
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ReadUserData", "");

            return data_b;
        }

        public void WriteUserData(ushort startaddress_ui, byte[] data_b)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WriteUserData", "");

            String str = "";
            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteUserData", "", "No Connection!");
                return;
            }

            // Reset_Job runs before the empty-data check, so a null or empty array still cancels a
            // flagged job error before returning.
            Reset_Job();

            if (data_b == null || data_b.Length == 0)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteUserData", "", "No Data!");
                return;
            }

            str = str + "WriteUserData: { " + "0x" + BitConverter.ToString(data_b).Replace("-", " 0x") + " }";

            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "WriteUserData", "", str);

            Elnovex.IOL_Driver.Communication.E_ResultCode result = this.BIS_App_obj.WriteUserData(startaddress_ui, data_b);


            // Only OK_RESULTS is traced as success. The method returns nothing in either case, so
            // a failure code appears only in the warning trace.
            if (result == Elnovex.IOL_Driver.Communication.E_ResultCode.OK_RESULTS)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "WriteUserData", "", "OK!");
            }
            else
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteUserData", "", "Err: " + result.ToString());
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "WriteUserData", "");
        }


        /// <summary>
        /// Get the list of tags attached to the reader.
        /// id_len_ui: ID length of the tags
        /// is_epc: true for EPC, false for TID
        /// max_tagcount_i: Number of tags that want to get from the browsing
        /// </summary>
        /// <returns></returns>	
        public List<T_TagItem> GetTagList(ushort id_len_ui, bool is_epc, int max_tagcount_i, Communication.E_UHF_SubSetType subset_en)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetTagList", "");

            // This empty list is never returned: the not-opened path returns null, and otherwise
            // the session's result, which may be null, replaces it.
            List<T_TagItem> taglist_ = new List<T_TagItem>();

            String str = "";
            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetTagList", "", "No Connection!");
                return null;
            }

            Reset_Job();

            int selcount_i = 0;

            taglist_ = this.BIS_App_obj.GetTagList(id_len_ui, is_epc, max_tagcount_i, subset_en, ref selcount_i);

            if (taglist_ != null)
            {
                int tag_count_i = taglist_.Count;
                str = str + "GetTagList count: " + tag_count_i.ToString();

                // Each tag appends one segment, for example an EPC of length 12 adds "|\t EPC
                // Length: 12, ID: { ... }", using ID_str exactly as the session formatted it.
                for (int tag_i = 0; tag_i < tag_count_i; tag_i++)
                {
                    T_TagItem titemtmp = taglist_[tag_i];

                    if (titemtmp.IsEPC == true) str += "|\t EPC Length: ";
                    else str += "|\t TID Length: ";

                    str += titemtmp.ID_length.ToString();
                    str = str + ", ID: { " + titemtmp.ID_str + " }";
                }
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "GetTagList", "", str);
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetTagList", "");

            return taglist_;
        }

        public int GetNumberOfTags( bool is_sel_only)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "GetNumberOfTags", "");
            int tagnum_i = 0;

			if (!this.IsOpened)
			{
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "GetNumberOfTags", "", "No Connection!");
                // Zero is returned both when not opened and when the session reports zero tags, so
                // zero alone does not prove a connection.
                return tagnum_i;
			}

            Reset_Job();

            tagnum_i = BIS_App_obj.GetNumberOfTags( is_sel_only);

			T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "GetNumberOfTags", "", "Number of tags: " + tagnum_i.ToString());
			T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "GetNumberOfTags", "");

			return tagnum_i;
			
		}


        public bool SelectTag(bool isepc, byte[] tagid_ba)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "SelectTag", "");
            // False covers both the not-opened case and a failed selection.
            bool selectstate_b = false;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "SelectTag", "", "No Connection!");
                return selectstate_b;
            }

            Reset_Job();

            // A reversed copy is sent, so the caller's array keeps its order. The trace below logs
            // the reversed order.
            tagid_ba = (byte[])tagid_ba.Clone();
            Array.Reverse(tagid_ba);

            // The length is taken from the array; a null tagid_ba has already thrown at the copy.
            selectstate_b =  BIS_App_obj.SelectTag(isepc, tagid_ba, (UInt16)tagid_ba.Length);


            // For example, a caller's {0x01,0x02,0x03} is sent and traced as { 0x03 0x02 0x01 }.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "SelectTag", "", "Select Tag: " +  ", ID: { 0x" + BitConverter.ToString(tagid_ba).Replace("-", " 0x") + " }" + "|" + selectstate_b.ToString());

           Thread.Sleep(250); // BIS U needs a little delay here

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "SelectTag", "");

            return selectstate_b;
        }

        public bool UnselectTag()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "UnselectTag", "");
            bool selectstate_b = false;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "UnselectTag", "", "No Connection!");
                return selectstate_b;
            }

            Reset_Job();

            selectstate_b =  BIS_App_obj.UnSelectTag();


            T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "UnselectTag", "", "Unselect Tag: " + selectstate_b.ToString());
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "UnselectTag", "");

            return selectstate_b;
        }



        public byte[] ReadParam(ushort main_index_ui, ushort sub_param_ui )
        {
            // Indexes are traced as four hex digits, so index 16 appears as 0x0010.
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "ReadParam", "", "index: 0x" + main_index_ui.ToString("X4") + ", subindex:  0x" + sub_param_ui.ToString("X4"));

            String str = "";
            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "ReadParam", "", "No Connection!");
                return null;
            }

            Reset_Job();


            byte[] param_data_b = BIS_App_obj.Read_Param(main_index_ui, sub_param_ui);
            

            if (param_data_b != null)
            {
                str += "ReadParam: ";
                str = str + "| Param Val. Bytes: { 0x" + BitConverter.ToString(param_data_b).Replace("-", " 0x") + " }";
                // Encoding.ASCII turns bytes above 0x7F into '?', so this view is only a readable
                // hint; the returned bytes are unchanged.
                str = str + "| Param Val. as ASCII: {" + Encoding.ASCII.GetString(param_data_b) + "}";
            
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "ReadParam", "", str);
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ReadParam", "");
            return param_data_b;
        }

        public void WriteParam(ushort main_index_ui, ushort sub_index_ui, byte[] pval_ba)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "WriteParam", "");

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteParam", "", "No Connection!");
                return;
            }

            Reset_Job();

            if (pval_ba == null || pval_ba.Length == 0)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteParam", "", "No Data!");
                return;
            }

            Communication.E_ResultCode result =  this.BIS_App_obj.Write_Param(main_index_ui, sub_index_ui, pval_ba);
           

            // Success is tested as the enum's zero value here, whereas WriteUserData and Write_EPC
            // compare with OK_RESULTS by name.
            if (result == 0)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "WriteParam", "", "OK!");
            }
            else
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "WriteParam", "", "Err: " + result.ToString());
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "WriteParam", "");
        }



        /// <summary>
        /// Reads the EPC of the selected tag. The maximal EPC length is 64.
        /// If the tag EPC is longer, then only the first 64 bytes are returned.
        /// </summary>
        /// <returns>The EPC bytes</returns>
        public byte[] Read_EPC()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_EPC", "");

            byte[] epc_tag_ba = null;
            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Read_EPC", "", "No Connection!");
                return epc_tag_ba;
            }
            Reset_Job();

            // The session is asked for an EPC with the fixed length argument 8, and the number of
            // bytes copied comes from the tag's own ID_length instead. A null tag object throws
            // NullReferenceException on the next line.
            T_TagItem epc_tag_obj = this.BIS_App_obj.Read_EPCTID(true, 8);

            int uiddatalen = epc_tag_obj.ID_length;

            // For example, a reported length of 70 copies 64 bytes, and a reported length of 12
            // copies 12. Array.Copy throws ArgumentException if ID_bytes holds fewer bytes than
            // the capped length.
            if (uiddatalen > Constants.ID_LENGTH) uiddatalen = Constants.ID_LENGTH; // cut it if it is too long

            epc_tag_ba = new byte[uiddatalen];

            Array.Copy(epc_tag_obj.ID_bytes, 0, epc_tag_ba, 0, uiddatalen);

            String str = "";
            if (epc_tag_ba != null)
            {
                str += "Read_EPC: ";
                str = str + "| { 0x" + BitConverter.ToString(epc_tag_ba).Replace("-", " 0x") + " }";

                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Read_EPC", "", str);
            }

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_EPC", "");

            return epc_tag_ba;

        }


        public byte[] Read_TID(int tid_length = Constants.DEFAULT_TID_LEN)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Read_TID", "");

            byte[] tid_tag_ba = null;

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Read_TID", "", "No Connection!");
                return tid_tag_ba;
            }
            Reset_Job();

            // The device read uses DEFAULT_TID_LEN, or tid_length when the caller asks for more.
            // tid_length controls how many bytes are copied out.
            T_TagItem tid_tag_obj = this.BIS_App_obj.Read_EPCTID(false, Math.Max(tid_length, Constants.DEFAULT_TID_LEN));

            // For example, tid_length 4 reads 8 bytes from the device and returns the first 4,
            // while tid_length 100 reads 100 and returns 64 after this cap. A negative value reads
            // 8 and then throws OverflowException when the array is allocated.
            if (tid_length > Constants.ID_LENGTH) tid_length = Constants.ID_LENGTH;
            tid_tag_ba = new byte[tid_length];

            // This throws ArgumentException if the tag's ID_bytes is shorter than tid_length.
            Array.Copy(tid_tag_obj.ID_bytes, 0, tid_tag_ba, 0, tid_length);

            String str = "";
            if (tid_tag_ba != null)
            {
                str += "Read_TID: ";
                str = str + "| { 0x" + BitConverter.ToString(tid_tag_ba).Replace("-", " 0x") + " }";

                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Read_TID", "", str);
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Read_TID", "");

            return tid_tag_ba;
        }


        /// <summary>
        /// Writes a new EPC to the selected tag
        /// </summary>
        /// <param name="tagid_ba">The new EPC</param>
        /// <returns></returns>
        public bool Write_EPC(byte[] tagid_ba)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Write_EPC", "");
            bool writestate_bl = false;


            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Write_EPC", "", "No Connection!");
                return writestate_bl;
            }

            Reset_Job();

            // A reversed copy is sent, as SelectTag does.
            tagid_ba = (byte[])tagid_ba.Clone();
            Array.Reverse(tagid_ba);

            // For example, {0xA1,0xB2} goes to the session as {0xB2,0xA1}, and a null argument has
            // already thrown NullReferenceException at Clone.
            Elnovex.IOL_Driver.Communication.E_ResultCode com_result = this.BIS_App_obj.Write_EPC(tagid_ba);
            

            if (com_result == Elnovex.IOL_Driver.Communication.E_ResultCode.OK_RESULTS)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "Write_EPC", "", "Write_EPC: " + ", ID: { 0x" + BitConverter.ToString(tagid_ba).Replace("-", " 0x") + " }" + "|" + writestate_bl.ToString());

                // The result is true only for OK_RESULTS; the not-opened case and every other code
                // give false.
                writestate_bl  = true;
            }
            else
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "Write_EPC", "", "Err: " + com_result.ToString());
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Write_EPC", "");

            return writestate_bl;
        }

        /// <summary>
        /// Reset port.
        /// </summary>
        public void ResetPort()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "ResetPort", "");

            if (!this.IsOpened)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Warning, CL_Name_str, "ResetPort", "", "No Connection!");
                return;
            }
            this.BIS_App_obj.ResetPort();

            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "ResetPort", "");
        }

        /// <summary>
        /// This event is raised from OnDisconnected with this controller as the sender and the
        /// session's own event arguments passed through.
        /// </summary>
        public event EventHandler<AsyncCompletedEventArgs> Disconnected;

        private void OnDisconnected(object sender, AsyncCompletedEventArgs e_obj)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "OnDisconnected", "");
            // After disposal the event is not forwarded, and this early return also skips the stop
            // trace.
            if (this.IsDisposed)
            {
                T_TracerSlave.TraceMessDateTime(TraceEventType.Information, CL_Name_str, "OnDisconnected", "", "UDP Transport Channel is closed!");
                return;
            }
            else
            {
                // The null check keeps a raise with no subscribers from throwing. Handlers run
                // synchronously on whatever thread the session raised App_Disconnected_event on.
                if (Disconnected != null)
                    Disconnected(this, e_obj);
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "OnDisconnected", "");
        }
    }


}
