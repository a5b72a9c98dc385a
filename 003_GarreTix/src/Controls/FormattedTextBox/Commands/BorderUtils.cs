/*
 * Helpers that read and switch the border slots of a BordersDefinition, chosen by BorderType.
 * Switching on puts a fresh border in the slot and switching off stores null. A slot therefore
 * counts as present exactly when it is non-null, which is the test HasBorder makes.
 */
using System.Drawing;
using GarreTix.Common.TextRendering;

namespace GarreTix.Controls.FormattedTextBox.Commands
{
    public static class BorderUtils
    {
        public static void ToggleBorder(BordersDefinition bordersDefinition, BorderType borderType, bool turnOnBorder)
        {
            // All writes only the shared Border property and leaves the four side slots as they
            // are. A BorderType value not listed here changes nothing.
            switch (borderType)
            {
                case BorderType.All:
                    bordersDefinition.Border = GetNewBorder(bordersDefinition.Border, turnOnBorder);
                    break;
                case BorderType.Bottom:
                    bordersDefinition.BottomBorder = GetNewBorder(bordersDefinition.BottomBorder, turnOnBorder);
                    break;
                case BorderType.Top:
                    bordersDefinition.TopBorder = GetNewBorder(bordersDefinition.TopBorder, turnOnBorder);
                    break;
                case BorderType.Left:
                    bordersDefinition.LeftBorder = GetNewBorder(bordersDefinition.LeftBorder, turnOnBorder);
                    break;
                case BorderType.Right:
                    bordersDefinition.RightBorder = GetNewBorder(bordersDefinition.RightBorder, turnOnBorder);
                    break;
            }
        }

        private static BorderDefinition GetNewBorder(BorderDefinition borderDefinition, bool turnOnBorder)
        {
            if (turnOnBorder)
            {
                // Any border already in the slot, whatever its settings, is replaced by this new
                // BorderDefinition(1, Color.Black).
                return new BorderDefinition(1, Color.Black);
            }
            else
            {
                return null;
            }
        }

        public static bool HasBorder(BorderDefinition borderDefinition)
        {
            return borderDefinition != null;
        }

        public static BorderDefinition GetBorderDefinition(BordersDefinition bordersDefinition, BorderType borderType)
        {
            // All and any unlisted value fall back to the shared Border, the same slot
            // ToggleBorder writes for All.
            return borderType switch
            {
                BorderType.Left => bordersDefinition.LeftBorder,
                BorderType.Right => bordersDefinition.RightBorder,
                BorderType.Top => bordersDefinition.TopBorder,
                BorderType.Bottom => bordersDefinition.BottomBorder,
                _ => bordersDefinition.Border,
            };
        }
    }
}
