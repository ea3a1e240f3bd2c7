/*
 * Declares a type that reads and writes its own bytes through a stream.
 */
using System.IO;

namespace Elnovex.Uhf.Driver.Serialization
{
    internal interface IByteArraySerializable
    {
        void ReadBytes(Stream stream);
        void WriteBytes(Stream stream);
    }
}
