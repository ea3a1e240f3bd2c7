using System;
using SyriLin;

namespace Elnovex.Uhf.UhfManager
{
    /// <summary>
    /// This exception is raised when the bootstrap process is cancelled
    /// </summary>
    class BootstrapCancelledException : Exception
    {
        /// <summary>
        /// Carries no message or inner exception. Only the type is meaningful.
        /// </summary>
        public BootstrapCancelledException()
            : base()
        {
        }
    }
}
