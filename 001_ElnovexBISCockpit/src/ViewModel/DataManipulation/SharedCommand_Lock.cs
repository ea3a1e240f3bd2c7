using System.Threading;
using Elnovex.BIS.Enumerations;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// Parameters of one lock command: the head and the four mask bytes, with the context the
    /// worker reports to.
    /// </summary>
    public class SharedCommand_Lock
    {
        public Heads Head_en { get; private set; }
        public byte[] LockMask_ba { get; private set; }
        public SynchronizationContext Context { get; set; }

        public SharedCommand_Lock(Heads head_en, byte[] lockMask_ba)
        {
            Head_en = head_en;
            LockMask_ba = lockMask_ba;
        }
    }
}
