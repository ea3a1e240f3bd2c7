/*
 * Two record kinds for scan-to-file output: ScanEvent and TagRow.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public enum ScanToFile_RecordType_Enum { ScanEvent, TagRow };
}
