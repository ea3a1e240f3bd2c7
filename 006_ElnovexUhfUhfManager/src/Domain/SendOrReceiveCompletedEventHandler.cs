/*
 * Delegate signature for handlers taking a sender and SendOrReceiveCompletedEventArgs.
 */
namespace Elnovex.Uhf.UhfManager.Domain
{
    public delegate void SendOrReceiveCompletedEventHandler(object sender, SendOrReceiveCompletedEventArgs e);
}
