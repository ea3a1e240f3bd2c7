/*
 * Base for groups of device parameters that are sent or received on a dedicated worker thread.
 * SendAsync or ReceiveAsync starts the worker, which runs the subclass's Send or Receive. The
 * protected SendParameter and ReceiveParameter helpers run one transfer action each. Around that
 * action they publish LedChangeEvent messages that turn the RxD and TxD indicators on and then
 * off, plus TagOperating under the UHF_IOL protocol, and then report a progress percentage. If
 * anything throws, the worker turns those indicators off, writes a warning trace and raises the
 * matching Completed event with the exception and the last step name.
 */
using System;
using Elnovex.Uhf.Driver;
using Elnovex.Uhf.UhfManager.Events;
using Elnovex.Uhf.UhfManager.Forms.LedRow;
using System.ComponentModel;
using System.Threading;

namespace Elnovex.Uhf.UhfManager.Domain
{
    public abstract class ParameterSet
    {
        /// <summary>
        /// Set once by the constructor; every indicator update in both paths is published through
        /// it.
        /// </summary>
        private readonly IEventAggregator EventAggregator_obj;
        /// <summary>
        /// Stored by SendAsync and ReceiveAsync for subclasses. Nothing in this class posts to it,
        /// so the events raised here fire on the worker thread.
        /// </summary>
        protected SynchronizationContext UI_Context;

        /// <summary>
        /// Shared by the send and receive paths and overwritten at the start of each step. If Send
        /// or Receive throws before its first step, the reported name is whatever an earlier step
        /// left, or null.
        /// </summary>
        private string ParameterName_str;

        //########## Send #########################################################################
        protected abstract void Send();

        // NOTE: only if a progress change is detected from teh calling worker,
        // then a progress changed event will be raised
        public event ProgressChangedEventHandler SendProgressChanged;

        public event SendOrReceiveCompletedEventHandler SendCompleted;

        /// <summary>
        /// Records the step name, lights the indicators, invokes the action synchronously, turns
        /// the indicators off and reports the percentage. If the action throws, the off messages
        /// and the progress report are skipped and the exception propagates to SendAsyncWorker,
        /// which does that cleanup.
        /// </summary>
        protected void SendParameter(Action action, int percentage, String parameterName)
        {
            ParameterName_str = parameterName;
            if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                EventAggregator_obj.GetEvent<LedChangeEvent>()
	                .Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On));
            }
            EventAggregator_obj.GetEvent<LedChangeEvent>()
				.Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On));
            EventAggregator_obj.GetEvent<LedChangeEvent>()
				.Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On));

            action.Invoke();
            
            EventAggregator_obj.GetEvent<LedChangeEvent>()
				.Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off));
            EventAggregator_obj.GetEvent<LedChangeEvent>()
				.Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off));
            if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off));
            }
            RaiseSendProgressChanged(percentage);
        }

        public void SendAsync()
        {
	        // When the caller has no current context, the UI_Context captured by an earlier call
	        // is kept rather than cleared.
	        if (SynchronizationContext.Current != null)
	        {
		        UI_Context = SynchronizationContext.Current;
	        }
	        // The copied cultures make number and text formatting inside Send match the calling
	        // thread. The thread is a foreground thread, so it keeps the process alive until Send
	        // returns.
	        new Thread(SendAsyncWorker)
	        {
		        CurrentCulture = Thread.CurrentThread.CurrentCulture,
		        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
	        }.Start();
        }

        /// <summary>
        /// Raises SendCompleted only on failure; a successful run produces a completion event only
        /// if Send itself calls RaiseSendCompleted.
        /// </summary>
        private void SendAsyncWorker()
        {
	        try
	        {
		        Send();
	        }
	        catch (Exception ex)
	        {
                if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) 
                {
                    EventAggregator_obj.GetEvent<LedChangeEvent>()
						.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off));
                }
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off));
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off));
                SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "ParameterSet", "SendAsyncWorker", "", ex.Message });
		        RaiseSendCompleted(ex, ParameterName_str);
	        }
        }

        // NOTE: if a progress change is detected from the calling worker,
        // then a progress changed event will be raised
        private void RaiseSendProgressChanged(int percentage)
        {
	        // Handlers run synchronously on the worker thread. Because this is called after the
	        // action, a handler that throws reaches the worker's catch and is reported as a failed
	        // send.
	        if (SendProgressChanged != null)
	        {
		        SendProgressChanged(this, new ProgressChangedEventArgs(percentage, null));
	        }
        }

        /// <summary>
        /// Always passes cancelled as false and no user state; the error becomes the event's Error
        /// property, where null means no failure.
        /// </summary>
        protected void RaiseSendCompleted(Exception error, String parameterName)
        {
	        if (SendCompleted != null)
	        {
		        SendCompleted(this, new SendOrReceiveCompletedEventArgs(error, false, null, parameterName));
	        }
        }


        //########## Receive ######################################################################
        protected abstract void Receive();

        // NOTE: only if a progress change is detected from teh calling worker,
        // then a progress changed event will be raised
        public event ProgressChangedEventHandler ReceiveProgressChanged;

        public event SendOrReceiveCompletedEventHandler ReceiveCompleted;

        /// <summary>
        /// Mirrors SendParameter for reads, with the same order and the same skipped cleanup when
        /// the action throws.
        /// </summary>
        protected void ReceiveParameter(Action action, int percentage, String parameterName)
        {
            ParameterName_str = parameterName;
            if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.On));
            }
            EventAggregator_obj.GetEvent<LedChangeEvent>()
				.Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.On, -1));
            EventAggregator_obj.GetEvent<LedChangeEvent>()
                .Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.On));

            action.Invoke();

            EventAggregator_obj.GetEvent<LedChangeEvent>()
                .Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off));
            EventAggregator_obj.GetEvent<LedChangeEvent>()
                .Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off));
            if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL)
            {
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off));
            }
            RaiseReceiveProgressChanged(percentage);
        }

        /// <summary>
        /// Unlike SendAsync, the context comes from the argument and is stored even when it is
        /// null.
        /// </summary>
        public void ReceiveAsync(SynchronizationContext ui_context)
        {
	        UI_Context = ui_context;
	        new Thread(ReceiveAsyncWorker)
	        {
		        CurrentCulture = Thread.CurrentThread.CurrentCulture,
		        CurrentUICulture = Thread.CurrentThread.CurrentUICulture
	        }.Start();
        }

        /// <summary>
        /// Handles failures the same way as SendAsyncWorker, but reports them through
        /// ReceiveCompleted, and likewise raises nothing on success.
        /// </summary>
        private void ReceiveAsyncWorker()
        {
	        try
	        {
		        Receive();
	        }
            catch (Exception ex)
            {
                if (SyriLin.Program.Curr_ProtocolType == ENum_ProtocolType.UHF_IOL) 
                {
                    EventAggregator_obj.GetEvent<LedChangeEvent>()
						.Publish(new LedChangeEventArgs(LedTypeEnum.TagOperating, LedColorEnum.Blue, LedStatusEnum.Off));
                }
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.RxD, LedColorEnum.Yellow, LedStatusEnum.Off));
                EventAggregator_obj.GetEvent<LedChangeEvent>()
					.Publish(new LedChangeEventArgs(LedTypeEnum.TxD, LedColorEnum.Yellow, LedStatusEnum.Off));
                SyriLin.Program.TraceMessDateTime(System.Diagnostics.TraceEventType.Warning, new string[] { "ParameterSet", "ReceiveAsyncWorker", "", ex.Message });
		        RaiseReceiveCompleted(ex, ParameterName_str);
            }
        }

        // NOTE: if a progress change is detected from the calling worker,
        // then a progress changed event will be raised
        private void RaiseReceiveProgressChanged(int percentage)
        {
	        if (ReceiveProgressChanged != null)
	        {
		        ReceiveProgressChanged(this, new ProgressChangedEventArgs(percentage, null));
	        }
        }

        protected void RaiseReceiveCompleted(Exception error, String parameterName)
        {
	        if (ReceiveCompleted != null)
	        {
		        ReceiveCompleted(this, new SendOrReceiveCompletedEventArgs(error, false, null, parameterName));
	        }
        }

        public ParameterSet(IEventAggregator eventAggregator)
        {
            EventAggregator_obj = eventAggregator;
        }
    }
}
