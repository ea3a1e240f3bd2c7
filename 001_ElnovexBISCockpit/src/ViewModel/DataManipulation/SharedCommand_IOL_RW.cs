using System.Threading;

namespace Elnovex.BISCockpit.ViewModel.DataManipulation
{
    /// <summary>
    /// Parameters of one IO-Link process data read or write: start address, length and, for a
    /// write, the output bytes, with the context the worker reports to.
    /// </summary>
    public class SharedCommand_IOL_RW
    {
        public int Address { get; private set; }
        public int Length { get; private set; }
        public byte[] Cyc_Buffer_ba { get; private set; }
        public SynchronizationContext Context { get; set; }

        public SharedCommand_IOL_RW(int address, int length)
        {
            Address = address;
            Length = length;
        }

        public SharedCommand_IOL_RW(int address, int length, byte[] cyc_Buffer_ba) : this(address, length)
        {
            Cyc_Buffer_ba = cyc_Buffer_ba;
        }
    }
}
