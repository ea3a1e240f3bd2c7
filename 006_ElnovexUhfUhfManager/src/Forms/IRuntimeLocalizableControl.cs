namespace Elnovex.Uhf.UhfManager.Forms
{
    /// <summary>
    /// This interface has to be implemented from forms in order to being able to force them to
    /// update the strings with reflection in the current language.
    /// </summary>
    public interface IRuntimeLocalizableControl
    {
        /// <summary>
        /// Reads all textual "dynamic" properties of the implementing control via reflection
        /// and sets them to the strings found in current resource files with the same ID.
        /// </summary>
        void LocalizeDynamicStrings();
    }
}
