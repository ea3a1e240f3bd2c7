/*
 * Delegate signature for handlers taking a sender and QueryXPortDevicesCompletedEventArgs.
 */
namespace Elnovex.Uhf.UhfManager.Services
{
    public delegate void QueryXPortDevicesCompletedEventHandler(object sender, QueryXPortDevicesCompletedEventArgs e);
}
