/*
 * Declares a send stage that links forward to its next stage.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    internal interface IOutputChannel
    {
        IOutputChannel NextChannel { get; set; }
        void Send(byte[] data);
    }
}
