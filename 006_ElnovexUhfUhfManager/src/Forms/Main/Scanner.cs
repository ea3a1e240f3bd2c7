/*
 * Runs tag scans against the shared Program.Controller and reports them to the UI through the
 * event aggregator. Synchronous scans run on a System.Threading.Timer callback. InnerStartScan
 * stores the scan options and fires the timer at once. ExecuteScan disables the timer while it
 * scans and rearms it from dueTime and periodInMs afterwards, so the stop methods work by setting
 * those to -1. Asynchronous scans instead attach OnScanCompleted to the controller's own
 * completion event and forward each result; once a scan begins, both paths publish
 * ScanStartingEvent before it and ScanCompletedEvent after it.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Elnovex.Uhf.UhfManager.Events;
using System.Collections.ObjectModel;
using Elnovex.Uhf.Driver.Parameters.Normal;
using SyriLin;

namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public class Scanner : IDisposable
    {
        private readonly IEventAggregator EventAggregator_obj;
        private Timer Timer_obj;
        private bool disposed;
        /// <summary>
        /// Scan options copied by InnerStartScan and read by ExecuteScan on the timer thread;
        /// isScanAsync also becomes true when StartAsyncScan begins an asynchronous scan.
        /// </summary>
        private bool isScanAsync, scanConformantEpc, scanNonConformantEpc, scanTid, scanUser;
        /// <summary>
        /// Delay and period used to rearm the timer after each tick; -1 (Timeout.Infinite) keeps it
        /// stopped. Volatile because the stop methods write them on the caller's thread while
        /// ExecuteScan reads them on the timer thread.
        /// </summary>
        private volatile int dueTime, periodInMs;

        public Scanner(IEventAggregator eventAggregator)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "Scanner", "");
            this.EventAggregator_obj = eventAggregator;
            // Created disabled; nothing fires until InnerStartScan calls Change.
            this.Timer_obj = new Timer(this.ExecuteScan, null, Timeout.Infinite, Timeout.Infinite);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "Scanner", "");
        }

        /// <summary>
        /// Runs only if Dispose was never called; it passes false so the timer, a managed object,
        /// is left alone.
        /// </summary>
        ~Scanner()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "~Scanner", "");
            this.Dispose(false);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "~Scanner", "");
        }

        public void StartSingleScan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "StartSingleScan", "");
            // Period -1 makes the timer fire once immediately, and because dueTime is also -1,
            // ExecuteScan's rearm leaves it stopped.
            this.InnerStartScan(false, scanConformantEpc, scanNonConformantEpc, scanTid, scanUser, -1);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "StartSingleScan", "");
        }

        public void StartRepeatedScan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser, int periodInMs)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "StartRepeatedScan", "");
            // For periodInMs 500 the first scan starts immediately and each later one 500 ms after
            // the previous scan finishes, since ExecuteScan stops the timer while scanning.
            this.InnerStartScan(false, scanConformantEpc, scanNonConformantEpc, scanTid, scanUser, periodInMs);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "StartRepeatedScan", "");
        }

        // needed for asynchronous scanning
        public void StartAsyncScan(bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "StartAsyncScan", "");
            // When the connection is down the scan silently does nothing and no start event is
            // published. The same holds when no controller exists yet.
            if ((Program.Controller == null) || (!Program.Controller.IsConnectionAlive))
            {
                return;
            }

            RaiseScanStarted();

            this.isScanAsync = true;

            // Attached on every call; the handler stays attached across normal results and is
            // removed only on error, cancellation or StopAsynchronousScan.
            Program.Controller.ScanCompleted += OnScanCompleted;

            Program.Controller.ScanAsync(scanConformantEpc, scanNonConformantEpc, scanTid, scanUser);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "StartAsyncScan", "");
        }

        private void OnScanCompleted(object sender, Driver.ScanCompletedEventArgs e)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "OnScanCompleted", "");
            // Errors and cancellations end the asynchronous scan, so the handler detaches itself;
            // both cases report no tags and direction 0.
            if (e.Error != null)
            {
                // The detach is wrapped so a failure here is only traced and the scan error is
                // still published.
                try
                {
                    Program.Controller.ScanCompleted -= OnScanCompleted;
                }
                catch (Exception ex)
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "OnScanCompleted", "", ex.Message);
                }
                
                RaiseScanCompleted(null, 0, e.Error, false);
            }
            else if (e.Cancelled)
            {
                Program.Controller.ScanCompleted -= OnScanCompleted;
                RaiseScanCompleted(null, 0, null, e.Cancelled);
            }
            else
            {

                // A normal result keeps the subscription and passes the controller's tags and
                // direction through unchanged.
                RaiseScanCompleted(e.Tags, e.Direction, e.Error, e.Cancelled);
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "OnScanCompleted", "");
        }

        private void InnerStartScan(bool isScanAsync, bool scanConformantEpc, bool scanNonConformantEpc, bool scanTid, bool scanUser, int periodInMs)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "InnerStartScan", "");
            this.isScanAsync = isScanAsync;
            this.scanConformantEpc = scanConformantEpc;
            this.scanNonConformantEpc = scanNonConformantEpc;
            this.scanTid = scanTid;
            this.scanUser = scanUser;
            this.dueTime = periodInMs;
            this.periodInMs = periodInMs;

            // Due time 0 runs the first ExecuteScan right away on a thread-pool thread.
            this.Timer_obj.Change(0, periodInMs);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "InnerStartScan", "");
        }

        public void StopSynchronousScan()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "StopSynchronousScan", "");
            // Setting the fields, and not only the timer, matters: a tick already running rearms
            // from these values at its end and so stays stopped.
            this.dueTime = -1;
            this.periodInMs = -1;
            this.Timer_obj.Change(this.dueTime, this.periodInMs);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "StopSynchronousScan", "");
        }

        public void StopAsynchronousScan()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "StopAsynchronousScan", "");
            // Cancels the controller's scan, stops any timer-driven scan, then detaches the
            // handler, so completions raised after this no longer reach OnScanCompleted.
            Program.Controller.ScanAsyncCancel();

            this.dueTime = -1;
            this.periodInMs = -1;
            this.Timer_obj.Change(this.dueTime, this.periodInMs);

            Program.Controller.ScanCompleted -= OnScanCompleted;
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "StopAsynchronousScan", "");
        }

        private void ExecuteScan(object state)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "ExecuteScan", "");
            // A controller with a dead connection stops the timer without publishing any event. A
            // null controller falls through, and the Scan call below then throws into the general
            // catch.
            if ((Program.Controller != null) && (!Program.Controller.IsConnectionAlive))
            {
                StopSynchronousScan();
                return;
            }

            // Stops the timer during the scan so ticks cannot overlap; the last step rearms it.
            this.Timer_obj.Change(-1, -1);

            RaiseScanStarted();

            Exception exception = null;
            Collection<TagData> haul = null;
            // Snapshot of the mode, compared after the scan to detect an asynchronous scan started
            // in the meantime.
            bool isScanAsyncTmp = isScanAsync;

            try
            {
                // Listeners clear previous results before each scan.
                this.EventAggregator_obj.GetEvent<ScanResultsClearedEvent>().Publish(new ScanResultsClearedEvent());

                Program.AddRecordToScanLog(ScanToFile_RecordType_Enum.ScanEvent, false, false, false, false, "", 0, 0, 0);
                haul = Program.Controller.Scan(this.scanConformantEpc, this.scanNonConformantEpc, this.scanTid, this.scanUser);
            }
            catch (InvalidOperationException ex)
            {
                String line;
                line = "catch exception1: ";
                line += ex.ToString();
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "0:" + line);
                exception = ex;
            }
            catch (Elnovex.Uhf.Driver.Communication.ElnovexProtocolException exx)
            {
                // Protocol error code '1', like JOB_ERR below, counts as an empty scan rather than
                // a failure. The exception and the haul both stay null, so a completion with zero
                // tags is published and the timer is rearmed.
                if (exx.ErrorCode == '1')
                {
                    exception = null;
                }
                else
                {
                    exception = exx;
                }
            }
            catch (Elnovex.IOL_Driver.Communication.X_UHF_Exception exy)
            {
                if (exy.ErrType == Elnovex.IOL_Driver.Communication.ENum_UHF_IOL_ErrType.JOB_ERR)
                {
                    exception = null;
                }
                else
                {
                    exception = exy;
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "1:" + ex.Message);
                exception = ex;
            }

            try
            {
                // A failure is published as cancelled with direction 0, together with a Failure
                // status message. The return skips the rearm below, so a repeated scan stops after
                // its first failure.
                if (exception != null)
                {
                    this.EventAggregator_obj.GetEvent<ScanCompletedEvent>().Publish(new ScanCompletedEventArgs((DirectionEnum)0, null, exception, true));
                    this.EventAggregator_obj.GetEvent<Status.StatusChangeEvent>().Publish(new Status.StatusChangeEventArgs(exception.Message, Status.StatusMessageTypeEnum.Failure));
                    return;
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "2:" + ex.Message);
            }

            try
            {
                // If StartAsyncScan switched the mode during this synchronous scan, its results
                // are dropped so they do not mix with the asynchronous ones; the emptied
                // collection is still published.
                if ((isScanAsyncTmp != isScanAsync) && isScanAsync)
                {
                    haul.Clear();
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "2:" + ex.Message);
            }

            try
            {
                // Synchronous results are always reported as DirectionEnum.Coming.
                RaiseScanCompleted(haul, DirectionEnum.Coming, exception, false);
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "3:" + ex.Message);
            }

            try
            {
                // Rearms from the current fields, so the -1 values from a single scan or a stop
                // request keep the timer off.
                this.Timer_obj.Change(this.dueTime, this.periodInMs);
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, "Scanner", "ExecuteScan", "", "4:" + ex.Message);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "ExecuteScan", "");
        }

        private void RaiseScanStarted()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "RaiseScanStarted", "");
            this.EventAggregator_obj.GetEvent<ScanStartingEvent>().Publish(null);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "RaiseScanStarted", "");
        }

        private void RaiseScanCompleted(Collection<TagData> tags, DirectionEnum direction, Exception ex, bool cancelled)
        {
            int i = 0;
            string s5 = "0";
            // A null collection counts as zero tags in the trace.
            if (tags != null)
            {
                i = tags.Count;
            }
            s5 = i.ToString();
            Program.TraceMessDateTime(TraceEventType.Verbose, "Scanner", "RaiseScanCompleted", "", "tagscount: " + s5);
            this.EventAggregator_obj.GetEvent<ScanCompletedEvent>().Publish(new ScanCompletedEventArgs(direction, tags, ex, cancelled));
        }

        #region IDisposable Members

        public void Dispose()
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "Dispose", "");
            this.Dispose(true);
            GC.SuppressFinalize(this);
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "Dispose", "");
        }

        private void Dispose(bool disposing)
        {
            Program.TraceMessDateTime(TraceEventType.Start, "Scanner", "Dispose2", "");
            // The disposed flag makes repeated Dispose calls harmless; the timer is disposed only
            // on the explicit Dispose path.
            if (!this.disposed)
            {
                if (disposing && (this.Timer_obj != null))
                {
                    this.Timer_obj.Dispose();
                }
                this.disposed = true;
            }
            Program.TraceMessDateTime(TraceEventType.Stop, "Scanner", "Dispose2", "");
        }

        #endregion
    }
}
