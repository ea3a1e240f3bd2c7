namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    /// <summary>
    /// Led type definitions
    /// Do not change the order of these items as this is the order of the led controls in the in the flow-layout-panel.
    /// </summary>
    public enum LedTypeEnum
    {
        /// <summary>
        /// Values index the LED controls in the panel, so keep them contiguous from 0 and in panel
        /// order.
        /// </summary>
        Output1 = 0,
        Output2 = 1,
        Output3 = 2,
        Output4 = 3,

        Input1 = 4,
        Input2 = 5,

        TcpIpConnected = 6,
        TcpIpReady = 7,

        TxD = 8,
        RxD = 9,
        Ready = 10,
        TagPresent = 11,
        TagOperating = 12,

        Ant1 = 13,
        Ant2 = 14,
        Ant3 = 15,
        Ant4 = 16,

        User = 17,

        LED0 = 18,
        LED1 = 19,
    }
}
