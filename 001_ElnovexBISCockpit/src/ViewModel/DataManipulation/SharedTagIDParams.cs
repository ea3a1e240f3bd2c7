/*
 * Holds state shared across the process: a SynchronizationContext and two flags, DoSkipCycles and
 * DoWatch. All three backing fields are static, so every instance reads and writes the same
 * values. Each field is guarded by its own lock object.
 */
using System.Threading;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    public class SharedTagIDParams
    {
        /// <summary>
        /// Instances hold no state of their own; creating one only gives access to the shared
        /// static fields.
        /// </summary>
        public SharedTagIDParams()
        {}


        /// <summary>
        /// Call this from GUI to get context, don't do it near cycle time :)
        /// otherwise you'll need to synchronize
        /// </summary>
        public SynchronizationContext Context
        {
            get
            {
                lock (lockContext)
                {
                    return _docontext;
                }
            }
            set
            {
                lock (lockContext)
                {
                    _docontext = value;
                }
            }
        }


        //
        // Watch Skip state
        //
        private static object lockDoSkipCycles = new object();

        /// <summary>
        /// Each flag has its own lock, so reading DoSkipCycles and then DoWatch is not a single
        /// atomic step, and one of them may change between the two reads.
        /// </summary>
        private static bool _doSkipCycles = false;
        public bool DoSkipCycles
        {
            get
            {
                lock (lockDoSkipCycles)
                {
                    return _doSkipCycles;
                }
            }
            set
            {
                lock (lockDoSkipCycles)
                {
                    _doSkipCycles = value;
                }
            }
        } 


        //
        // Watch state
        //
        private static object lockDoWatch = new object();

        private static bool _doWatch = false;
        public bool DoWatch
        {
            get
            {
                lock (lockDoWatch)
                {
                    return _doWatch;
                }
            }
            set
            {
                lock (lockDoWatch)
                {
                    _doWatch = value;
                }
            }
        }



        private static SynchronizationContext _docontext = null;
        private static object lockContext = new object();	// Unique
    }
}
