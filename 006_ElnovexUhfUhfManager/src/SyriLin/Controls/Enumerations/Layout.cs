/*
 * Two layout choices, Gate and AssemblyLine, with Gate as the zero default.
 */
namespace SyriLin.Controls.Enumerations
{
    public enum Layout
    {
        Gate,
        AssemblyLine
    }
}
