/*
 * Bundles an address, a length, a head and a block size, fixed at construction because their
 * setters are private. A static SynchronizationContext, guarded by one lock, is shared by all
 * instances, so setting Context on one instance changes it for every other.
 */
using System.Threading;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    public class SharedRWParams
    {
        private static SynchronizationContext _docontext = null;
        private static object lockContext = new object();	// Unique

        public uint Address { get; private set; }
        public uint Length { get; private set; }
        public Heads Head { get; private set; }
        public BlockSize BlockS { get; private set; }

        public SharedRWParams(uint _address, uint _length, Heads _head, BlockSize _blockS)
        {
            Address = _address;
            Length = _length;
            Head = _head;
            BlockS = _blockS;
        }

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
    }
}
