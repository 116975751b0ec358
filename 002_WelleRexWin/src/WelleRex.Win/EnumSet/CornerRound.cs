/*
 * Selects which corners of a shape are rounded: all of them, one corner, one side, or none.
 */
namespace WelleRex
{
    /// <summary>
    /// Corner Round Mode
    /// </summary>
    public enum CornerRoundMode
    {
        All,
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight,
        TOP,
        LEFT,
        RIGHT,
        BOTTOM,
        NONE
    }
}
