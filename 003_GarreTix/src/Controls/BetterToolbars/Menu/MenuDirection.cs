/*
 * Eight distinct menu directions, plus extra names for the same values.
 */
namespace GarreTix.Controls.BetterToolbars.Menu
{
    public enum MenuDirection
    {
        Below,
        Above,
        Left,
        Right,
        BelowLeft,
        BelowRight,
        AboveLeft,
        AboveRight,
        /// <summary>
        /// Aliases share numeric values, so Down equals Below, and ToString may print either name.
        /// </summary>
        Down = Below,
        Bottom = Below,
        LeftToRight = BelowRight,
        DownAlignBottom = BelowRight,
        TopRight = AboveRight,
        LeftUp = AboveLeft,
        LeftCenter = Left
    }
}
