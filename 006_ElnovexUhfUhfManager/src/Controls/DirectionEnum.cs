/*
 * Four direction values, Left through Down, numbered 0 to 3.
 */
namespace Elnovex.Uhf.UhfManager.Controls
{
    public enum DirectionEnum
    {
        Left = 0,
        Right = 1,
        Up = 2,
        Down = 3
    }
}
