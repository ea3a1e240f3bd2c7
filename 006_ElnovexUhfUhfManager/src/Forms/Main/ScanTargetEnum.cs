/*
 * What a scan targets: EPC, TID, EPC with user data, or EPC with TID.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public enum ScanTargetEnum
    {
        Epc, Tid, EpcUser, EpcTid
    }
}
