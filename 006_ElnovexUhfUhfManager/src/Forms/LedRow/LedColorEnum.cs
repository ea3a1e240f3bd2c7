namespace Elnovex.Uhf.UhfManager.Forms.LedRow
{
    /// <summary>
    /// Led color definitions
    /// </summary>
    public enum LedColorEnum
    {
        /// <summary>
        /// Colour shown by a LED control.
        /// </summary>
        Green = 0,
        Yellow = 1,
        Blue = 2
    }
}
