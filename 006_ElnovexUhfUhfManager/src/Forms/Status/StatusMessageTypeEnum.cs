/*
 * Outcome of a status message: Success (zero) or Failure.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Status
{
    public enum StatusMessageTypeEnum
    {
        Success, Failure
    }
}
