namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Driver-side error codes passed to ElnovexProtocolException (as its error character).
    /// </summary>
    internal enum Error
    {
        /// <summary>A phase index a multi-phase request/response does not have ('i': wrong parameter in command object).</summary>
        InvalidIndex = 'i'
    }
}
