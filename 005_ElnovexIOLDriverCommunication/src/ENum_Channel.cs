/*
 * Internal enum naming the transport channel: undefined, UDP or RS232 serial.
 */
namespace Elnovex.IOL_Driver.Communication
{
    internal enum ENum_Channel
    {
        undefined = 0,
        UDP = 1,
        RS232 = 2
    }
}
