namespace Elnovex.Uhf.Driver.Communication
{
    /// <summary>
    /// Driver-side error codes passed to ElnovexProtocolException.
    /// </summary>
    internal enum Error
    {
        /// <summary>A phase index a multi-phase request/response does not have; the same code the
        /// sibling T_REQ_ReadEPC/ReadTID/SetNetParam throw as 0x7 in that case.</summary>
        InvalidIndex = 0x7
    }
}
