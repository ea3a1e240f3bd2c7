/*
 * Tag fields and memory banks, with undefined as the zero default.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Main
{
    public enum TagFieldEnum
    {
        undefined, Epc, Tid, UserData, EPCBank, TIDBank, ResBank
    };
}
