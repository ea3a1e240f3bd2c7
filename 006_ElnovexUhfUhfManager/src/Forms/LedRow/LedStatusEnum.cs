namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    /// <summary>
    /// Led status definitions
    /// </summary>
    public enum LedStatusEnum
    {
        /// <summary>
        /// Blinking is timed by Constants.BlinkFrequency.
        /// </summary>
        Off = 0,
        On = 1,
        Blinking = 2
    }
}
