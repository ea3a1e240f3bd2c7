/*
 * Units for showing power: dBm or mW, with dBm as the zero default.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public enum PowerMeasurementUnitEnum
    {
        dBm, mW
    }
}
