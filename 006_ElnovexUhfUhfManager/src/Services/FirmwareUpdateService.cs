/*
 * Uploads a firmware file to Program.Controller on a dedicated thread. UpdateAsync clears the
 * cancel flag and starts the worker. The worker checks that the file exists, calls FwUpdPrepare,
 * sends the file in chunks of at most 2000 bytes through FwUpdPutData, and finally calls
 * FwUpdFlash. Both events are raised on the worker thread, so UI handlers must marshal to their
 * own thread. UpdateAsyncCancel only sets a flag that the worker checks at fixed points, so a
 * controller call already running is not interrupted.
 */
namespace Elnovex.Uhf.UhfManager.Services
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Threading;
    using Elnovex.Uhf.UhfManager.Properties;
    using SyriLin;

    /// <summary>
    /// Provides updating of a firmware.
    /// </summary>
    public class FirmwareUpdateService : IFirmwareUpdateService
    {
        /// <summary>
        /// Maximum number of bytes passed to FwUpdPutData in one call.
        /// </summary>
        private const int CHUNK_SIZE = 2000;

        /// <summary>
        /// Volatile because UpdateAsyncCancel writes it from another thread while the worker reads
        /// it.
        /// </summary>
        private volatile bool shouldCancel;

        public event EventHandler<UpdateProgressChangedEventArgs> ProgressChanged;

        public event System.ComponentModel.AsyncCompletedEventHandler UpdateCompleted;

        /// <summary>
        /// Updates the firmware asynchronously.
        /// </summary>
        /// <param name="path">The path.</param>
        public void UpdateAsync(string path)
        {
            this.shouldCancel = false;
            // The thread is not marked as a background thread, so the process stays alive until
            // the upload finishes.
            Thread thread = new Thread(new ParameterizedThreadStart(this.UpdateWorker));
            thread.Start(path);
        }

        /// <summary>
        /// Updates the firmware asynchronously.
        /// </summary>
        /// <param name="parameter">The path.</param>
        private void UpdateWorker(object parameter)
        {
            Program.TraceMessDateTime(TraceEventType.Start, new[] { "FirmwareUpdateService", "UpdateWorker", "" });

            var path = parameter as string;

            try
            {
                // A null path also fails this check and is reported as a missing file.
                if (!File.Exists(path))
                {
                    Program.TraceMessDateTime(TraceEventType.Warning, new[] { "FirmwareUpdateService", "UpdateWorker", "", "throw - FileNotFoundException(string.Format(Resources.FileNotFound, path)" });
                    throw new FileNotFoundException(string.Format(Resources.FileNotFound, path), path);
                }

                using (FileStream stream = File.OpenRead(path))
                {
                    // Progress is split into numChunks plus two equal shares. For a 5000-byte
                    // file, numChunks = ceil(2.5) = 3 and chunkProgress = 100 / 5 = 20. Prepare
                    // brings progress to 20, the three chunks bring it to 80, and flashing is
                    // reported at 80. An empty file gives 0 chunks, so flashing is reported at 50.
                    int numChunks = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(stream.Length) / CHUNK_SIZE));
                    double progress = 0.0;
                    double chunkProgress = 100.0 / (numChunks + 2);

                    // The flag is checked before preparing, before each chunk and before flashing,
                    // and each cancel raises UpdateCompleted with cancelled set to true.
                    if (this.shouldCancel)
                    {
                        this.RaiseUpdateCompleted(null, true);
                        return;
                    }

                    this.RaiseProgressChanged(progress, Resources.FirmwarePreparing);
                    Program.Controller.FwUpdPrepare();
                    progress += chunkProgress;

                    this.RaiseProgressChanged(progress, Resources.FirmwareUploading);
                    var buffer = new byte[CHUNK_SIZE];
                    int bytesRead = stream.Read(buffer, 0, CHUNK_SIZE);
                    while (bytesRead > 0)
                    {
                        // Shrinks the buffer for a short read so FwUpdPutData receives exactly
                        // bytesRead bytes.
                        if (bytesRead < CHUNK_SIZE)
                        {
                            Array.Resize(ref buffer, bytesRead);
                        }

                        if (this.shouldCancel)
                        {
                            this.RaiseUpdateCompleted(null, true);
                            return;
                        }

                        Program.Controller.FwUpdPutData(buffer);
                        progress += chunkProgress;
                        this.RaiseProgressChanged(progress, Resources.FirmwareUploading);
                        // Restores the full size, because Read may return a short count before the
                        // end of the stream and the loop then keeps reading.
                        if (bytesRead < CHUNK_SIZE)
                        {
                            Array.Resize(ref buffer, CHUNK_SIZE);
                        }

                        bytesRead = stream.Read(buffer, 0, CHUNK_SIZE);
                    }

                    if (this.shouldCancel)
                    {
                        this.RaiseUpdateCompleted(null, true);
                        return;
                    }

                    this.RaiseProgressChanged(progress, Resources.FirmwareFlashing);
                    Program.Controller.FwUpdFlash();
                    this.RaiseUpdateCompleted(null, false);
                }
            }
            catch (Exception ex)
            {
                Program.TraceMessDateTime(TraceEventType.Warning, new[] { "FirmwareUpdateService", "UpdateWorker", "", ex.Message });
                this.RaiseUpdateCompleted(ex, false);
            }

            Program.TraceMessDateTime(TraceEventType.Stop, new[] { "FirmwareUpdateService", "UpdateWorker", "" });
        }

        /// <summary>
        /// Cancels an asynchronous task.
        /// </summary>
        public void UpdateAsyncCancel()
        {
            this.shouldCancel = true;
        }

        private void RaiseProgressChanged(double progress, string message)
        {
            if (this.ProgressChanged != null)
            {
                // Convert.ToInt32 rounds the percentage to the nearest integer, so 33.33 is
                // reported as 33.
                this.ProgressChanged(this, new UpdateProgressChangedEventArgs(message, Convert.ToInt32(progress), null));
            }
        }

        private void RaiseUpdateCompleted(Exception ex, bool cancelled)
        {
            if (this.UpdateCompleted != null)
            {
                this.UpdateCompleted(this, new System.ComponentModel.AsyncCompletedEventArgs(ex, cancelled, null));
            }
        }
    }
}
