/*
 * Declares a receive stage that links back to its previous stage and reports buffer state.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    internal interface IInputChannel
    {
        IInputChannel PreviousChannel { get; set; }
        RecBufferState Receive(byte[] data);
    }
}
