/*
 * Updates firmware from a file path asynchronously, reporting progress through ProgressChanged and
 * the final outcome through UpdateCompleted.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;

namespace Elnovex.Uhf.UhfManager.Services
{
    public interface IFirmwareUpdateService
    {
        event AsyncCompletedEventHandler UpdateCompleted;
        event EventHandler<UpdateProgressChangedEventArgs> ProgressChanged;

        void UpdateAsync(string path);
        void UpdateAsyncCancel();
    }
}
