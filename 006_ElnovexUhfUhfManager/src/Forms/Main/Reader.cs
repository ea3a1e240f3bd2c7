/*
 * Runs tag reads (EPC, TID and memory) on background threads so the calling thread returns at
 * once, and picks one of three worker families from Program.Curr_ProtocolType: legacy, 007 or IOL.
 * A locked busy flag is set before a worker thread starts and cleared in that worker's finally
 * block, so a request made while a read is in progress is dropped with only a trace entry. Every
 * worker reports through ReadCompleted, carrying either the bytes read or the caught exception.
 * The 007 and IOL workers write the access password, select the tag, read, and then unselect in a
 * second try block, so the unselect runs even after a failed read. The legacy and 007 workers also
 * publish LED on and off states through the event aggregator.
 */
#region

using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.Driver.Parameters.Normal;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using SyriLin;

#endregion

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    /// <summary>
    /// Holds a single busy flag per instance, so at most one read started through a given Reader is
    /// accepted until its worker finishes, whichever of the EPC, TID or memory reads it was.
    /// </summary>
    public class Reader
    {
        /// <summary>
        /// Used only to publish LedChangeEvent from the worker threads; ReadCompleted goes through
        /// the ordinary .NET event instead.
        /// </summary>
        private readonly IEventAggregator eventAggregator;
        /// <summary>
        /// Guards only _isRead_Proc; no other state is read or written under it.
        /// </summary>
        private readonly object Lock_IsRead_Proc;
        /// <summary>
        /// True from the moment an async method accepts a request until the worker's finally block
        /// resets it.
        /// </summary>
        private bool _isRead_Proc;

        public Reader(IEventAggregator eventAggregator)
        {
            this.Lock_IsRead_Proc = new object();
            this.eventAggregator = eventAggregator;
        }

        /// <summary>
        /// Each get and set takes Lock_IsRead_Proc, so a value written by a worker thread is
        /// visible to the thread that calls the async methods.
        /// </summary>
        public bool IsRead_Proc
        {
            get
            {
                lock (this.Lock_IsRead_Proc)
                {
                    return this._isRead_Proc;
                }
            }
            set
            {
                lock (this.Lock_IsRead_Proc)
                {
                    this._isRead_Proc = value;
                }
            }
        }

        /// <summary>
        /// Raised on the worker thread, not on the caller's thread, so handlers run there and the
        /// worker waits for them to return. On failure content is null and error holds the
        /// exception. A legacy read whose controller returns null data also raises it with both
        /// content and error null.
        /// </summary>
        public event EventHandler<ReadWriteCompletedEventArgs> ReadCompleted;

        /// <summary>
        /// The handlers are invoked synchronously in the raising thread, so any exception a handler
        /// throws propagates into the calling worker.
        /// </summary>
        private void RaiseReadCompletedEvent(byte[] content, Exception error)
        {
            if (this.ReadCompleted != null)
            {
                this.ReadCompleted(this, new ReadWriteCompletedEventArgs(content, error));
            }
        }

        /// <summary>
        /// LED changes are published through the event aggregator from the worker thread. In this
        /// file, TagOperating is yellow for the standard path and blue for the 007 path.
        /// </summary>
        private void RaiseLedChangeEvent(LedTypeEnum ledType, LedColorEnum ledColor, LedStatusEnum ledStatus)
        {
            this.eventAggregator.GetEvent<LedChangeEvent>().Publish(new LedChangeEventArgs(ledType, ledColor, ledStatus));

        }

        /// <summary>
        /// Returns at once; the result arrives later through ReadCompleted. isEpcStandardConformant
        /// is passed only to the legacy worker, and isaccessPWenabled and pw_ui only to the 007 and
        /// IOL workers.
        /// </summary>
        public void ReadEpcAsync(TagId id, bool isEpcStandardConformant, bool isaccessPWenabled, uint pw_ui)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadEpcAsync", "");

            // A read is already running, so this request is dropped and no ReadCompleted is raised
            // for it.
            if (this.IsRead_Proc)
            {
                Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadEpcAsync", "", "IsRead_Proc == true");
                return;
            }
            // The flag is set on the caller's thread before the worker exists; the worker resets
            // it in its finally block.
            this.IsRead_Proc = true;
            // The worker and its argument layout depend on the protocol type at this moment. The
            // standard worker takes { id, conformant }, while the 007 and IOL workers take {
            // head index, id, password enabled, password }. A protocol type matching none of these
            // branches starts no thread, and nothing here clears the busy flag.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                // The caller's culture and UI culture are copied onto the new thread, so text
                // formatted on the worker matches the caller's thread.
                new Thread(ReadEpcWorker)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { id, isEpcStandardConformant});
            }
            else if ((Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                     (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                // The head index is read from Program.Current_UHF_HeadIndex now, on the caller's
                // thread, so a later change of head does not affect a read already started.
                new Thread(this.ReadEpcWorker_007)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { Program.Current_UHF_HeadIndex, id, isaccessPWenabled, pw_ui });
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                new Thread(this.ReadEpcWorker_IOL)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { Program.Current_UHF_HeadIndex, id, isaccessPWenabled, pw_ui });
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadEpcAsync", "");
        }
      
        /// <summary>
        /// Legacy EPC worker. It unpacks { id, conformant }, turns the LEDs on, reads through the
        /// controller's tag-data API, and raises ReadCompleted with the EPC bytes or the caught
        /// exception.
        /// </summary>
        private void ReadEpcWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadEpcWorker", "");

            var obj = (object[])parameter;
            var id = (TagId)obj[0];
            var isEpcStandardConformant = (bool)obj[1];
            var isaccessPWenabled = false;
            uint pw_ui = 0;
            if (Program.Curr_ProtocolType != ENum_ProtocolType.UHF_Legacy)
            {
                isaccessPWenabled = (bool)obj[2];
                pw_ui = (uint)obj[3];
            }
           
            // The LEDs go on before the try block, so they are already lit when a read fails.
            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);
            
            try
            {
                TagData data = null;
                // The conformant flag only chooses between the two controller reads; both return a
                // TagData, which is then handled the same way.
                if (isEpcStandardConformant)
                {
                    data = Program.Controller.ReadTagConformantEpc(id);
                }
                else
                {
                    data = Program.Controller.ReadTagNonConformantEpc(id);
                }
                
                byte[] epc = null;
                // A null TagData leaves epc null, so ReadCompleted is raised with no bytes and no
                // error.
                if (data != null)
                {
                    epc = data.GetEpc();
                }
                this.RaiseReadCompletedEvent(epc, null);

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadEpcWorker", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // The flag is reset before the LEDs go off, so a new request can be accepted while
                // the LEDs of this one are still lit.
                this.IsRead_Proc = false;
            }

            // Reached after the try block, whether the read succeeded or its exception was caught,
            // so the three LEDs are switched off in both cases.
            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadEpcWorker", "");
        }
       
        /// <summary>
        /// Reads the EPC on the 007 path: write the access password, select the tag on the
        /// current head, read, then always unselect. ReadCompleted may be raised twice, once for
        /// the read and once more if the unselect throws.
        /// </summary>
        private void ReadEpcWorker_007(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadEpcWorker_007", "");

            var obj = (object[])parameter;
            var headIndex = (int)obj[0];
            var id = (TagId)obj[1];
            bool isaccessPWenabled = (bool)obj[2];
            uint pw_ui = (uint)obj[3];

            // Only TagOperating uses blue here; TxD and RxD stay yellow, as on the legacy path.
            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);

            try
            {
                // Write_AccessPassword is called for every read. It is given 0 when access is
                // disabled, not skipped.
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // A copy of the caller's tag id is reversed before selection, so the caller's bytes
                // keep their order.
                var idData = (byte[])id.IdData.Clone();
                Array.Reverse(idData);
                // The reversed copy and its length go to the select call. For example, a 12-byte
                // id { 01, 02, ..., 0C } is sent as { 0C, ..., 02, 01 } with length 12.
                Program.Controller.Select_007(headIndex, id.TagIdType, idData.Length, idData, (uint)0,
                                              (uint)0, null);

                // ReadEPC_007 returns the bytes directly, so there is no TagData null check on
                // this path.
                var epc = Program.Controller.ReadEPC_007(headIndex);
                this.RaiseReadCompletedEvent(epc, null);
                
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadEpcWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            // A separate try block lets the unselect run after the read has failed. Its own
            // failure is reported through ReadCompleted as a second event.
            try
            {
                Program.Controller.Unselect_007(headIndex);
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadEpcWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // The flag is reset only after the unselect attempt, so the next read cannot start
                // while this tag may still be selected.
                this.IsRead_Proc = false;
            }

            
            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadEpcWorker_007", "");

        }
    
        /// <summary>
        /// IOL EPC worker. It writes the password, selects with the id bytes in their original
        /// order, reads, and then always unselects. It publishes no LED events.
        /// </summary>
        private void ReadEpcWorker_IOL(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadEpcWorker_IOL", "");

            var obj = (object[])parameter;
            var headIndex = (int)obj[0];
            var id = (TagId)obj[1];
            bool isaccessPWenabled = (bool)obj[2];
            uint pw_ui = (uint)obj[3];

            try
            {
                // Selection is locked for every id type except Tid.
                bool isLock = true;
                if (id.TagIdType == TagDataTypeEnum.Tid)
                {
                    isLock = false;
                }

                // On this path the password is written before the select; the IOL memory worker
                // does these in the opposite order.
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Unlike the 007 path, the caller's IdData is passed as is, without a reversed
                // copy.
                Program.Controller.Select_IOL(isLock, id.IdData);

                var epc = Program.Controller.ReadEPC_IOL();
                this.RaiseReadCompletedEvent(epc, null);
               
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadEpcWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            try
            {
                // It runs after both a successful and a failed read; a failure here raises
                // ReadCompleted a second time with the error.
                Program.Controller.Unselect_IOL();

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadEpcWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                this.IsRead_Proc = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadEpcWorker_IOL", "");

        }

        /// <summary>
        /// Same dispatch and busy check as ReadEpcAsync. The legacy worker receives only { id },
        /// and the password arguments go only to the 007 and IOL workers.
        /// </summary>
        public void ReadTidAsync(TagId id, bool isaccessPWenabled, uint pw_ui)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadTidAsync", "");

            if (this.IsRead_Proc)
            {
                Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadTidAsync", "", "IsRead_Proc == true");
                return;
            }
            this.IsRead_Proc = true;

            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                new Thread(ReadTidWorker)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { id });
            }
            else if ((Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                     (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                new Thread(this.ReadTidWorker_007)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { Program.Current_UHF_HeadIndex, id, isaccessPWenabled, pw_ui });
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                new Thread(this.ReadTidWorker_IOL)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { Program.Current_UHF_HeadIndex, id, isaccessPWenabled, pw_ui});
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadTidAsync", "");
        }
        
        /// <summary>
        /// Legacy TID worker. It follows the same LED, try and finally sequence as the legacy EPC
        /// worker, but calls ReadTagTid and extracts the bytes with GetTagId.
        /// </summary>
        private void ReadTidWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadTidWorker", "");

            var obj = (object[])parameter;
            var id = (TagId)obj[0];
            var isaccessPWenabled = false;
            uint pw_ui = 0;
            if (Program.Curr_ProtocolType != ENum_ProtocolType.UHF_Legacy)
            {
                isaccessPWenabled = (bool)obj[1];
                pw_ui = (uint)obj[2];
            }
           
            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);
            
            try
            {
                var data = Program.Controller.ReadTagTid(id);
                byte[] Tid = null;
                // A null TagData leaves Tid null, so subscribers get neither bytes nor an
                // exception.
                if (data != null)
                {
                    Tid = data.GetTagId();
                }

                this.RaiseReadCompletedEvent(Tid, null);

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadTidWorker", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // Reset before the LEDs go off, as in the legacy EPC worker.
                this.IsRead_Proc = false;
            }

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadTidWorker", "");
        }
      
        /// <summary>
        /// Reads the TID on the 007 path. A copy of the id is reversed, the unselect always
        /// runs, and ReadCompleted may be raised twice.
        /// </summary>
        private void ReadTidWorker_007(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadTidWorker_007", "");

            var obj = (object[])parameter;
            var headIndex = (int)obj[0];
            var id = (TagId)obj[1];
            var isaccessPWenabled = (bool)obj[2];
            var pw_ui = (uint)obj[3];

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);

            try
            {
                // As on the other 007 paths, a password is written on every read, with 0 when
                // access is disabled.
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // Reversing a clone leaves the caller's IdData in its original order, so the same
                // TagId can be reused for another read.
                var idData = (byte[])id.IdData.Clone();
                Array.Reverse(idData);
                Program.Controller.Select_007(headIndex, id.TagIdType, idData.Length, idData, (uint)0,
                                              (uint)0, null);

                // ReadTID_007 returns raw bytes, which are passed straight to ReadCompleted.
                var Tid = Program.Controller.ReadTID_007(headIndex);
                this.RaiseReadCompletedEvent(Tid, null);
                
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadTidWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            // The unselect always runs; if it throws, ReadCompleted is raised a second time, this
            // time with null content.
            try
            {
                Program.Controller.Unselect_007(headIndex);

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadTidWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // The reset comes after the unselect attempt, which keeps a new read from
                // overlapping this tag's selection.
                this.IsRead_Proc = false;
            }

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadTidWorker_007", "");

        }
     
        /// <summary>
        /// Reads the TID on the IOL path. Selection is unlocked only for Tid ids, and no LED events
        /// are published.
        /// </summary>
        private void ReadTidWorker_IOL(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadTidWorker_IOL", "");

            var obj = (object[])parameter;
            var headIndex = (int)obj[0];
            var id = (TagId)obj[1];
            bool isaccessPWenabled = (bool)obj[2];
            uint pw_ui = (uint)obj[3];

            try
            {
                // The lock choice depends only on the id type: a Tid id selects unlocked, and EPC
                // or any other type selects locked.
                bool isLock = true;
                if (id.TagIdType == TagDataTypeEnum.Tid)
                {
                    isLock = false;
                }

                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // The id bytes are sent in their original order; only the 007 workers reverse
                // them.
                Program.Controller.Select_IOL(isLock, id.IdData);

                var Tid = Program.Controller.ReadTID_IOL();
                this.RaiseReadCompletedEvent(Tid, null);
               
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadTidWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            // Even when the read threw, the tag is unselected here before the busy flag is reset.
            try
            {
                Program.Controller.Unselect_IOL();

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadTidWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                this.IsRead_Proc = false;
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadTidWorker_IOL", "");
        }

        /// <summary>
        /// Starts one memory read in the background. bank_str defaults to "U". On the 007 and
        /// IOL paths, startAddress and length are cast to uint unchecked, so a negative value
        /// wraps: -1 becomes 4294967295. The standard worker receives only { id, start, length }.
        /// </summary>
        public void ReadUserDataAsync(TagId id, int startAddress, int length, bool isaccessPWenabled, uint pw_ui, string bank_str = "U")
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadUserDataAsync", "");

            if (this.IsRead_Proc)
            {
                Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadUserDataAsync", "", "IsRead_Proc == true");
                return;
            }
            this.IsRead_Proc = true;

            // The legacy worker receives the int values uncast, in a three-element array, and its
            // ReadTagUserData call takes them as ints.
            if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_Legacy)
            {
                new Thread(ReadUserDataWorker)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] { id, startAddress, length});
            }
            else if ((Program.Curr_ProtocolType == ENum_ProtocolType.BIS_U_61xx_007) ||
                     (Program.Curr_ProtocolType == ENum_ProtocolType.BIS_V_007))
            {
                // The seven elements must stay in the order ReadUserDataWorker_007 unpacks them:
                // head index, id, start, length, bank, password enabled, password. The start and
                // length are boxed as uint because the worker unboxes them as uint, and unboxing a
                // boxed int as uint throws InvalidCastException.
                new Thread(this.ReadUserDataWorker_007)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[] {Program.Current_UHF_HeadIndex, id, (uint) startAddress, (uint) length, bank_str, isaccessPWenabled, pw_ui});
            }
            else if (Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                // This uses the same seven-element layout as the 007 branch.
                // ReadUserDataWorker_IOL unpacks the same indices, including the head index,
                // although its controller calls take none.
                new Thread(this.ReadUserDataWorker_IOL)
                    {
                        CurrentCulture = Thread.CurrentThread.CurrentCulture,
                        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
                    }
                    .Start(new object[]
                        {Program.Current_UHF_HeadIndex, id, (uint) startAddress, (uint) length, bank_str, isaccessPWenabled, pw_ui});
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadUserDataAsync", "");
        }

        /// <summary>
        /// Legacy memory worker. It unpacks whatever elements are present, using defaults for
        /// missing ones, reads through ReadTagUserData, and raises ReadCompleted with the
        /// GetUserData bytes or the caught error.
        /// </summary>
        private void ReadUserDataWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadUserDataWorker", "");

            if (parameter == null) return;
            var obj = (object[])parameter;

            var id = new TagId();
            var startAddress = 0;
            var length = 0;
            var isaccessPWenabled = false;
            uint pw_ui = 0;

            // Each element is read only if the array is long enough. The three-element array from
            // ReadUserDataAsync sets id, start and length, and leaves the password disabled and 0.
            if (obj.Length > 0)
            {
                // Without this element, id stays a new TagId() with no data set here.
                id = (TagId)obj[0];
            }
            if (obj.Length > 1)
            {
                startAddress = (int)obj[1];
            }
            if (obj.Length > 2)
            {
                length = (int)obj[2];
            }
            if (obj.Length > 3)
            {
                isaccessPWenabled = (bool)obj[3];
            }
            if (obj.Length > 4)
            {
                pw_ui = (uint)obj[4];
            }

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);
            
            try
            {
                // startAddress and length reach the controller as the caller's ints, with no
                // unsigned cast on this path.
                var data = Program.Controller.ReadTagUserData(id, startAddress, length);
                byte[] userData = null;
                // A null TagData gives null content with no error, as in the other legacy workers.
                if (data != null)
                {
                    userData = data.GetUserData();
                }
                this.RaiseReadCompletedEvent(userData, null);

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadUserDataWorker", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // Reset before the LEDs go off.
                this.IsRead_Proc = false;
            }

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadUserDataWorker", "");

        }

        /// <summary>
        /// Reads memory on the 007 path. Unlike the EPC and TID reads, it passes startAddress
        /// to the select call as well as to the read. bank_str is handed to the controller
        /// unchanged.
        /// </summary>
        private void ReadUserDataWorker_007(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadUserDataWorker_007", "");

            var obj = (object[]) parameter;
            var headIndex = (int) obj[0];
            var id = (TagId) obj[1];
            // These unboxes succeed only because ReadUserDataAsync boxed the values as uint. The
            // casts happen before the try block, so a wrong type would escape without a
            // ReadCompleted.
            var startAddress = (uint) obj[2];
            var length = (uint) obj[3];
            var bank_str = (string) obj[4];
            var isaccessPWenabled = (bool) obj[5];
            var pw_ui = (uint) obj[6];

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On);
            
            try
            {
                // A password is written on every read, with 0 when access is disabled.
                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // This reverses a copy of the caller's id bytes, as in the other 007 workers.
                var idData = (byte[])id.IdData.Clone();
                Array.Reverse(idData);
                Program.Controller.Select_007(headIndex, id.TagIdType, idData.Length, idData, startAddress,
                                              (uint) 0, null);

                // The bytes returned are passed directly to ReadCompleted; no null check or
                // TagData step is made.
                var data = Program.Controller.ReadUserData_007(headIndex, startAddress, length, bank_str);
                this.RaiseReadCompletedEvent(data, null);
                
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadUserDataWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            // The unselect runs whether or not the read succeeded; a failure here raises
            // ReadCompleted a second time.
            try
            {
                Program.Controller.Unselect_007(headIndex);

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadUserDataWorker_007", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // The busy flag is reset after the unselect attempt and before the LEDs go off.
                this.IsRead_Proc = false;
            }

            this.RaiseLedChangeEvent(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            this.RaiseLedChangeEvent(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off);
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadUserDataWorker_007", "");

        }

        /// <summary>
        /// IOL memory worker. It selects the tag, writes the password, sets the memory bank from
        /// bank_str, reads, and then always unselects. It publishes no LED events.
        /// </summary>
        private void ReadUserDataWorker_IOL(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Reader", "ReadUserDataWorker_IOL", "");

            var obj = (object[])parameter;
            var headIndex = (int)obj[0];
            var id = (TagId)obj[1];
            uint startAddress = (uint)obj[2];
            uint length = (uint)obj[3];
            var bank_str = (string)obj[4];
            bool isaccessPWenabled = (bool)obj[5];
            uint pw_ui = (uint)obj[6];

            try
            {
                // As in the other IOL workers, only a Tid id selects unlocked.
                bool isLock = true;
                if (id.TagIdType == TagDataTypeEnum.Tid)
                {
                    isLock = false;
                }

                // Here the select comes before the password write, the reverse of the IOL EPC and
                // TID workers.
                Program.Controller.Select_IOL(isLock, id.IdData);

                if (isaccessPWenabled)
                {
                    Program.Controller.Write_AccessPassword(pw_ui);
                }
                else
                {
                    Program.Controller.Write_AccessPassword(0);
                }

                // The match is exact and case-sensitive: "U" maps to USER, "E" to EPC, "T" to TID
                // and "R" to RES. Any other value, such as "u" or null, makes no Write_Membank
                // call before the read.
                if (bank_str == "U")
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

                // The read takes only the start and length, both already uint; the bank was set by
                // the Write_Membank call above.
                var data = Program.Controller.ReadUserData_IOL(startAddress, length);
                this.RaiseReadCompletedEvent(data, null);
               
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadUserDataWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }

            // A second try block, so the unselect runs even when the select, password, bank or
            // read step threw.
            try
            {
                Program.Controller.Unselect_IOL();

            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Reader", "ReadUserDataWorker_IOL", "", ex.Message);
                this.RaiseReadCompletedEvent(null, ex);
            }
            finally
            {
                // The busy flag is reset only after the unselect attempt, so the next request
                // cannot overlap this one.
                this.IsRead_Proc = false;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Reader", "ReadUserDataWorker_IOL", "");

        }
    }
}
