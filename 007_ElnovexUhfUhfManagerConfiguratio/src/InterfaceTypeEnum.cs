namespace Elnovex.Uhf.UhfManager.Infrastructure
{
    /// <summary>
    /// The connection the UHF Manager uses to reach the reader; Demo is the default of the
    /// interface section.
    /// </summary>
    public enum InterfaceTypeEnum
    {
        Rs232 = 0,
        TcpIp = 1,
        UdpIp = 2,
        Demo = 3
    }
}
