/*
 * Message kinds: None, Information or Warning; None is the zero default.
 */
namespace Elnovex.Uhf.UhfManager.Forms.Options
{
    public enum MessageTypeEnum
    {
        None, Information, Warning
    }
}
