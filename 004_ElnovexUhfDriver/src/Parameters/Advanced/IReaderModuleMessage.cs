/*
 * Declares a message that exposes only its integer command identifier.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    internal interface IReaderModuleMessage
    {
        int CommandId { get; }
    }
}
