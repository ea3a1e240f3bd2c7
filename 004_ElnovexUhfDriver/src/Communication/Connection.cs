/*
 * Declares the login levels, the send-completion delegate, the internal connection states and the
 * status byte values used by the communication layer.
 */
namespace Elnovex.Uhf.Driver.Communication
{
    public enum LoginLevelEnum
    {
        unknown = 0, user = 1, expert = 2, admin = 3
    };

    internal delegate void SendCompletedEventHandler(object sender, SendCompletedEventArgs e);
	
    /// <summary>
	/// State of the connection
	/// </summary>
	internal enum ConnectionStateEnum
	{
		BaudSearching = 0,
		StoppingAsyncScan = 1,
		Opened = 2
	}

    internal enum StatusEnum : byte
    {
        Data = 0x50,
        Ok = 0xA0,
        MemoryError = 0xA1
    }
}
