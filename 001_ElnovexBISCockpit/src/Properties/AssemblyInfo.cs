using System.Runtime.CompilerServices;

// The tests (assembly Elnovex.Tests) reach the internal MCDecoder.
[assembly: InternalsVisibleTo("Elnovex.Tests")]
