/*
 * Scan modes: Single, Repeated or Asynchronous, with Single as the zero default.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public enum ScanTypeEnum
    {
        Single, Repeated, Asynchronous
    }
}
