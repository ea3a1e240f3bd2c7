/*
 * Holds the numeric parts of a software module's version, plus a firmware revision string, and
 * renders them as text.
 */
namespace Elnovex.Uhf.Driver.Parameters.Advanced
{
    using System.Globalization;

    using Elnovex.Uhf.Driver.Properties;

    /// <summary>
    ///     Represents the version number of a given software module.
    /// </summary>
    public class SoftwareVersionInfo
    {
        public int MajorVersionNumber { get; set; }
        public int MiddleVersionNumber { get; set; }
        public int MinorVersionNumber { get; set; }
        public long BuildNumber { get; set; }
        public string FW_Revision { get; set; }

        /// <summary>
        /// Fills the Resources.SoftwareVersionStringFormat pattern with major, middle, minor and
        /// build under the current UI culture. FW_Revision is not part of the result.
        /// </summary>
        public override string ToString()
        {
            return string.Format(
                CultureInfo.CurrentUICulture,
                Resources.SoftwareVersionStringFormat,
                this.MajorVersionNumber,
                this.MiddleVersionNumber,
                this.MinorVersionNumber,
                this.BuildNumber);
        }
    }
}
