/*
 * Runs tag write requests on a new thread per request and picks a worker by
 * Program.Curr_ProtocolType. The legacy path makes one controller write call. The 007 and IOL
 * paths set an access password, select the tag, write, and then unselect in a separate try. Each
 * public Async method packs its arguments into an object array that its worker unpacks by index.
 * IsWrite_Proc is set before a thread starts and cleared by the worker, so a call made while a
 * write is in flight returns without doing anything. Results reach listeners through
 * WriteCompleted on the worker thread, and LED state is published through the event aggregator.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public class Writer
    {
        /// <summary>
        /// Busy flag shared by the calling thread and the worker. Each get and each set takes
        /// Lock_IsWrite_Proc on its own, so a read followed by a write is two separate locked
        /// steps.
        /// </summary>
        public bool IsWrite_Proc
        {
            get { lock(Lock_IsWrite_Proc) {  return this._isWrite_Proc; } }
            set { lock(Lock_IsWrite_Proc) { this._isWrite_Proc = value; } }
        }
        private bool _isWrite_Proc = false;
        /// <summary>
        /// Lock object used only by IsWrite_Proc.
        /// </summary>
        private object Lock_IsWrite_Proc = new object();


        /// <summary>
        /// Aggregator through which the workers publish LED changes; it is set once in the
        /// constructor.
        /// </summary>
        private readonly IEventAggregator eventAggregator;

        public Writer(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Raised when write completes.
        /// </summary>
        public event EventHandler<ReadWriteCompletedEventArgs> WriteCompleted;

        /// <summary>
        /// Invokes WriteCompleted on the calling thread, which is a worker thread for every caller
        /// here, so UI subscribers must marshal back to their own thread. The error is null on
        /// success. The content is the written bytes, or null when only the unselect step failed.
        /// </summary>
        private void RaiseWriteCompletedEvent(byte[] content, Exception error)
        {
            if (WriteCompleted != null)
                WriteCompleted(this, new ReadWriteCompletedEventArgs(content, error, false, null));
        }

        /// <summary>
        /// Publishes one LED state change. The legacy and 007 workers call it in groups of three to
        /// switch TagOperating, TxD and RxD together.
        /// </summary>
        private void RaiseLedChangeEvent(LedRow.LedTypeEnum ledType, LedRow.LedColorEnum ledColor, LedRow.LedStatusEnum ledStatus)
        {
            eventAggregator.GetEvent<LedRow.LedChangeEvent>().Publish(new LedRow.LedChangeEventArgs(ledType, ledColor, ledStatus, -1));
        }

        /// <summary>
        /// Starts an EPC write and returns at once; the result arrives later through
        /// WriteCompleted. isEpcStandardConformant is used only on the legacy path, and the
        /// password arguments only on the 007 and IOL paths.
        /// </summary>
        public void WriteEpcAsync(TagId id, byte[] epc, bool isEpcStandardConformant,
                                    bool isaccessPWenabled, UInt32 _accessPW_Control_ui)
        {
            Program.TraceMessDateTime( TraceEventType.Start, "Writer", "WriteEpcAsync", "");

            // Returns without raising WriteCompleted when a write is already running, so the
            // caller gets no signal that this request was dropped.
            if (IsWrite_Proc)
            {
                Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteEpcAsync", "", "IsWrite_Proc == true");
                return;
            }
            // Set on the calling thread before the worker thread starts, and cleared only at the
            // end of the worker.
            IsWrite_Proc = true;
  
            if ( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // Copying both cultures lets the worker format text and load resources the same
                // way the calling thread does.
                var t = new Thread(this.WriteEpcWorker)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // The array order must match the indices WriteEpcWorker reads: 0 is the id, 1 the
                // EPC and 2 the conformance flag.
                t.Start(new object[] 
                {
                    id,
                    epc,
                    isEpcStandardConformant
                });
            }
            else if( (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007)
                    || (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007) )
            {
                var t = new Thread(this.WriteEpcWorker_007)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // The order must match WriteEpcWorker_007: head index, id, EPC, password flag,
                // password. The head index is read here on the calling thread, so a later change
                // of Program.Current_UHF_HeadIndex does not affect this write.
                t.Start(new object[] 
                {
                    Program.Current_UHF_HeadIndex,
                    id,
                    epc,
                    isaccessPWenabled,
                    _accessPW_Control_ui 
                });
            }
            else if( Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                var t = new Thread(this.WriteEpcWorker_IOL)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // Same argument layout as the 007 branch.
                t.Start(new object[] 
                {
                    Program.Current_UHF_HeadIndex,
                    id,
                    epc,
                    isaccessPWenabled,
                    _accessPW_Control_ui
                });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteEpcAsync", "");
        }

        /// <summary>
        /// Legacy EPC write: turns on the three LEDs, writes with one controller call, reports
        /// through WriteCompleted, clears the busy flag and turns the LEDs off.
        /// </summary>
        private void WriteEpcWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteEpcWorker", "");

            // The unpacking order must stay in step with the array built in WriteEpcAsync. A
            // mismatched index throws InvalidCastException here, outside the try, so no
            // WriteCompleted is raised.
            var args = ((object[])parameter);
            var id = (TagId)args[0];
            var epc = (byte[])args[1];
            var isEpcStandardConformant = (bool)args[2];

            // Only reached while the protocol is UHF_Legacy, so this block runs only if the
            // protocol changes between thread start and this line.
            if (Program.Curr_ProtocolType != ENum_ProtocolType.UHF_Legacy)
            {
                var isPasswordEnabled = (bool)args[3];
                var timeout = (uint)args[4];
            }

            // The LEDs are turned on before the try, so they light even if the write then fails.
            // The off calls after the finally run on both success and failure.
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);

            try
            {
                // The flag picks one of two controller calls; both take the same id and EPC bytes.
                if (isEpcStandardConformant)
                {
                    Program.Controller.WriteTagConformantEpc(id, epc);
                }
                else
                {
                    Program.Controller.WriteTagNonConformantEpc(id, epc);
                }

                // Raised before the finally clears IsWrite_Proc. A WriteCompleted handler that
                // starts another write therefore still sees the flag set, and its request returns
                // without effect.
                RaiseWriteCompletedEvent(epc, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteEpcWorker", "", x.Message);
                RaiseWriteCompletedEvent(epc, x);
            }
            finally
            {
                // Cleared before the LEDs go off, so a new write can start while this one's LEDs
                // are still lit.
                IsWrite_Proc = false;
            }

            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteEpcWorker", "");
        }
              
        /// <summary>
        /// 007 EPC write for BIS_U_61xx_007 and BIS_V_007. It sets or zeroes the access password,
        /// selects the tag by its reversed ID on the given head, and writes the EPC. Unselect then
        /// runs in its own try, so it is called even when the write fails.
        /// </summary>
        private void WriteEpcWorker_007(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteEpcWorker_007", "");

            var args = ((object[])parameter);

            // (int)args[0] unboxes, so the head index must have been boxed as exactly int; any
            // other integer type throws here.
            int headIndex = (int)args[0];
            var id = (TagId)args[1];
            var epc = (byte[])args[2];
            var isaccessPWenabled = (bool)args[3];
            var ui_applypassword = (UInt32)args[4];

            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Blue, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);

            try
            {
                // A disabled password is sent as 0 rather than skipped, so the controller receives
                // a password value before every select on this path.
                if( isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(ui_applypassword);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Reverses a copy of the caller's TagId buffer, so the caller's bytes keep their order.
                var idData = (byte[])id.IdData.Clone();
                Array.Reverse(idData);
                // Example: IdData {0x30, 0x00, 0x12} reaches Select_007 as {0x12, 0x00, 0x30} with
                // a length of 3.
                Program.Controller.Select_007(headIndex, id.TagIdType, idData.Length, idData, 0, 0, null);
                // Runs only if Select_007 did not throw; a failed select skips the write and goes
                // straight to the catch.
                Program.Controller.WriteEPC_007(headIndex, epc);
                RaiseWriteCompletedEvent(epc, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteEpcWorker_007", "", "#1: " + x.Message);
                // If the write fails and the unselect also fails, listeners receive two
                // WriteCompleted events, and the second has null content.
                RaiseWriteCompletedEvent(epc, x);
            }

            // Separate from the write's try, so Unselect_007 is called whether or not the write
            // succeeded.
            try
            {
                Program.Controller.Unselect_007(headIndex);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteEpcWorker_007", "", "#2: " + x.Message);
                RaiseWriteCompletedEvent(null, x);
            }
            finally
            {
                // Cleared only after Unselect_007 has returned or thrown, so no new write can
                // start before that point.
                IsWrite_Proc = false;
            }

            // TagOperating is blue on the 007 paths and yellow on the legacy paths; TxD and RxD
            // are yellow on both.
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Blue, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteEpcWorker_007", "");
        }

        /// <summary>
        /// IOL EPC write: the same sequence as the 007 worker, but it selects with Select_IOL on
        /// the unreversed ID bytes and publishes no LED changes.
        /// </summary>
        private void WriteEpcWorker_IOL(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteEpcWorker_IOL", "");

            var args = ((object[])parameter);

            int headIndex = (int)args[0];
            var id = (TagId)args[1];
            var epc = (byte[])args[2];
            var isaccessPWenabled = (bool)args[3];
            var ui_applypassword = (UInt32)args[4];

            try
            {
                // Only Tid IDs clear this flag; every other ID type is passed to
                // Select_IOL as true.
                bool iol_epcReadType = true;
                if (id.TagIdType == TagDataTypeEnum.Tid)
                {
                    iol_epcReadType = false;
                }

                // As in the 007 workers, a disabled password is sent as 0.
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(ui_applypassword);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Passes id.IdData itself, not a reversed copy as the 007 workers do.
                Program.Controller.Select_IOL(iol_epcReadType, id.IdData);
                Program.Controller.WriteEPC_IOL(epc);
                RaiseWriteCompletedEvent(epc, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteEpcWorker_IOL", "", "#1: " + x.Message);
                RaiseWriteCompletedEvent(epc, x);
            }

            try
            {
                // Unselects with Unselect_IOL, as WriteUserDataWorker_IOL does.
                Program.Controller.Unselect_IOL();
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteEpcWorker_IOL", "", "#2: " + x.Message);
                RaiseWriteCompletedEvent(null, x);
            }
            finally
            {
                // Cleared after Unselect_IOL, as in the 007 worker.
                IsWrite_Proc = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteEpcWorker_IOL", "");
        }


        /// <summary>
        /// bank_str is passed only to the 007 and IOL workers; the UHF_Legacy worker ignores it.
        /// </summary>
        public void WriteUserDataAsync(TagId id, int startAddress, int length, byte[] userData,
                bool isaccessPWenabled, UInt32 pw_ui, string bank_str="U")
        {
            Program.TraceMessDateTime( TraceEventType.Start, "Writer", "WriteUserDataAsync", "");

            // Same busy check as WriteEpcAsync. EPC writes and user-data writes share this one
            // flag, so neither can start while the other runs.
            if (IsWrite_Proc)
            {
                Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteUserDataAsync", "", "IsWrite_Proc == true");
                return;
            }
            IsWrite_Proc = true;

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                var t = new Thread(this.WriteUserDataWorker)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // The order must match WriteUserDataWorker: id, start, length, data, password
                // flag, password. Start and length stay int on this path.
                t.Start(new object[]
                {
                    id,
                    startAddress,
                    length,
                    userData,
                    isaccessPWenabled, pw_ui
                });
            }
            else if( (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                     (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007)   )
            {
                var t = new Thread(this.WriteUserDataWorker_007)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // Start and length are cast from int to UInt32 because the worker unboxes them as
                // UInt32. In an unchecked context a negative value wraps; for example, -1 becomes
                // 4294967295.
                t.Start(new object[]
                {
                    Program.Current_UHF_HeadIndex,
                    id,
                    (UInt32)startAddress,
                    (UInt32)length,
                    bank_str,
                    userData,
                    isaccessPWenabled, pw_ui
                });
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                var t = new Thread(this.WriteUserDataWorker_IOL)
                {
                    CurrentCulture = Thread.CurrentThread.CurrentCulture,
                    CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                };

                // Slot 3 holds 0 in place of the length, and WriteUserDataWorker_IOL never reads
                // that slot. The caller's length therefore does not reach the IOL path, and
                // WriteUserData_IOL gets only the start address and the data.
                t.Start(new object[]
                {
                    Program.Current_UHF_HeadIndex,
                    id,
                    (UInt32)startAddress,
                    (Int32)0,
                    bank_str,
                    userData,
                    isaccessPWenabled, pw_ui
                });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteUserDataAsync", "");
        }

        /// <summary>
        /// Legacy user-data write: one controller call with the start address, length and data. LED
        /// and busy-flag handling are the same as in WriteEpcWorker.
        /// </summary>
        private void WriteUserDataWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteUserDataWorker", "");

            var args = ((object[])parameter);
            var id = (TagId)args[0];
            var startAddress = (int)args[1];
            var length = (int)args[2];
            var userData = (byte[])args[3];
            var isaccessPWenabled = (bool)args[4];
            var ui_UserData_ApplyPassword = (uint)args[5];

            // Send event so UI can be updated.
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);

            try
            {
                // Writes with the tag ID as given; this path has no select or unselect step.
                Program.Controller.WriteTagUserData(id, startAddress, length, userData);
                RaiseWriteCompletedEvent(userData, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteUserDataWorker", "", x.Message);
                RaiseWriteCompletedEvent(userData, x);
            }
            finally
            {
                IsWrite_Proc = false;
            }

            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteUserDataWorker", "");
        }

        /// <summary>
        /// 007 user-data write: the same password, select and unselect steps as WriteEpcWorker_007.
        /// Here the start address is also passed to Select_007, and the bank letter goes to the
        /// write unchanged.
        /// </summary>
        private void WriteUserDataWorker_007(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteUserDataWorker_007", "");

            var args = ((object[])parameter);

            int headIndex = (int)args[0];
            var id = (TagId)args[1];
            // These unboxes need exactly UInt32, which is why WriteUserDataAsync casts start and
            // length before boxing them.
            var startAddress = (UInt32)args[2];
            var length = (UInt32)args[3];
            var bank_str = (string)args[4];
            var userData = (byte[])args[5];
            var isaccessPWenabled = (bool)args[6];
            var ui_applypassword = (UInt32)args[7];

            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Blue, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.On);

            try
            {
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(ui_applypassword);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Reverses a copy of the shared TagId buffer, as in WriteEpcWorker_007.
                var idData = (byte[])id.IdData.Clone();
                Array.Reverse(idData);
                // startAddress goes into the Select_007 argument where the EPC path passes 0.
                Program.Controller.Select_007(headIndex, id.TagIdType, idData.Length, idData, startAddress, 0, null);
                // bank_str defaults to "U" in WriteUserDataAsync; any other string is handed to
                // WriteUserData_007 as it is.
                Program.Controller.WriteUserData_007(headIndex, startAddress, length, userData, bank_str);
                RaiseWriteCompletedEvent(userData, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteUserDataWorker_007", "", x.Message);
                RaiseWriteCompletedEvent(userData, x);
            }

            try
            {
                Program.Controller.Unselect_007(headIndex);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteUserDataWorker_007", "", x.Message);
                // A failed unselect is reported as a second WriteCompleted with null content,
                // after any earlier report about the write itself.
                RaiseWriteCompletedEvent(null, x);
            }
            finally
            {
                IsWrite_Proc = false;
            }

            RaiseLedChangeEvent(LedRow.LedTypeEnum.TagOperating, LedRow.LedColorEnum.Blue, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.TxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);
            RaiseLedChangeEvent(LedRow.LedTypeEnum.RxD, LedRow.LedColorEnum.Yellow, LedRow.LedStatusEnum.Off);

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteUserDataWorker_007", "");
        }
      
        /// <summary>
        /// IOL user-data write: sets the password, picks the memory bank from the one-letter
        /// bank_str, selects by ID, writes from the start address, and then unselects.
        /// </summary>
        private void WriteUserDataWorker_IOL(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Writer", "WriteUserDataWorker_IOL", "");

            var args = ((object[])parameter);

            int headIndex = (int)args[0];
            var id = (TagId)args[1];
            var startAddress = (UInt32)args[2];
            // Slot 3 holds the 0 placed there by WriteUserDataAsync and is skipped.
            string bank_str = (string)args[4];
            var userData = (byte[])args[5];
            var isaccessPWenabled = (bool)args[6];
            var ui_applypassword = (UInt32)args[7];

            try
            {
                // Same ID-type rule as WriteEpcWorker_IOL: only Tid selects with false.
                bool iol_epcReadType = true;
                if (id.TagIdType == TagDataTypeEnum.Tid)
                {
                    iol_epcReadType = false;
                }

                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(ui_applypassword);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Only the exact letters U, E, T and R map to a bank. Any other value, including
                // lowercase letters and null, skips Write_Membank and goes straight to the select.
                if( bank_str == "U" )
                {
                    Program.Controller.Write_Membank(MemBankTypeEnum.USER);
                }
                else if (bank_str == "E")
                {
                    Program.Controller.Write_Membank(MemBankTypeEnum.EPC);
                }
                else if (bank_str == "T")
                {
                    Program.Controller.Write_Membank(MemBankTypeEnum.TID);
                }
                else if (bank_str == "R")
                {
                    Program.Controller.Write_Membank(MemBankTypeEnum.RES);
                }
                Program.Controller.Select_IOL(iol_epcReadType, id.IdData);
                // Unlike the 007 path, neither the length nor bank_str is passed to the write call
                // itself.
                Program.Controller.WriteUserData_IOL(startAddress, userData);
                RaiseWriteCompletedEvent(userData, null);
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteUserDataWorker_IOL", "", x.Message);
                RaiseWriteCompletedEvent(userData, x);
            }

            try
            {
                Program.Controller.Unselect_IOL();
            }
            catch (Exception x)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Writer", "WriteUserDataWorker_IOL", "", x.Message);
                RaiseWriteCompletedEvent(null, x);
            }
            finally
            {
                IsWrite_Proc = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Writer", "WriteUserDataWorker_IOL", "");
        }
    }
}
