/*
 * Provides a disposable object that carries a SkipCycles flag, read and written under its own
 * private lock. Dispose and the finalizer both end in Dispose(bool), which only sets IsDisposed.
 * Dispose also suppresses finalization, and each step is wrapped in start and stop trace calls.
 */
using System;
using System.Diagnostics;

namespace Elnovex.IOL_Driver
{
	class T_EmptyClass : IDisposable
	{
		const string CL_Name_str = "T_EmptyClass";
        bool                            IsDisposed;
		public  bool SkipCycles
		{
			get
			{
				lock(Lock_SkipCycles)
				{
					return _skipCycles;
				}
			}
			set
			{
				lock(Lock_SkipCycles)
				{
					_skipCycles = value;
				}
			}
		}
		
		/// <summary>
		/// This lock object is used only by SkipCycles, so code that locks on the instance itself
		/// cannot block the flag.
		/// </summary>
		object Lock_SkipCycles = new Object();
		bool _skipCycles;
				
		public T_EmptyClass()
		{
		}

		~T_EmptyClass()
		{
			T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "~T_EmptyClass", "");

			Dispose(false);

			T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "~T_EmptyClass", "");
		}

        private void Dispose(bool disposing)
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose2", "");
            if (!this.IsDisposed)
            {
                this.IsDisposed = true;
            }
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose2", "");
        }
    
        public void Dispose()
        {
            T_TracerSlave.TraceMessDateTime(TraceEventType.Start, CL_Name_str, "Dispose1", "");
            this.Dispose(true);
            GC.SuppressFinalize(this);
            T_TracerSlave.TraceMessDateTime(TraceEventType.Stop, CL_Name_str, "Dispose1", "");
        }
	}
}
