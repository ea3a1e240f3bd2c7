/*
 * Declares a two-way conversion between raw byte arrays and message objects.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    internal interface IEncoder
    {
        object Decode(byte[] data);
        byte[] Encode(object message);
    }
}
