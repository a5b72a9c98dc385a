/*
 * Recolours icons by luminance between two theme colours. Map does this for one colour, and
 * DrawBitmap applies the same formula to a whole image with a colour matrix. Both take their
 * endpoints from GetColors.
 */
using System.Drawing;
using System.Drawing.Imaging;

namespace ElleRen.Svg
{
    internal static class CommandIconPalette
    {
        /// <summary>
        /// The first item is where black maps and the second is where white maps; dark mode swaps
        /// the light and dark ends, which inverts icons.
        /// </summary>
        private static (Color Graphite, Color MutedBlue) GetColors(bool darkMode)
        {
            if (darkMode)
                return (Color.FromArgb(224, 234, 250), Color.FromArgb(58, 77, 105));
            return (Color.FromArgb(26, 40, 65), Color.FromArgb(229, 237, 250));
        }

        public static Color Map(Color color, bool darkMode)
        {
            var (graphite, mutedBlue) = GetColors(darkMode);
            // Rec. 709 luma weights: black gives 0, white about 1, and pure red 0.2126.
            var lightness = (0.2126f * color.R + 0.7152f * color.G + 0.0722f * color.B) / 255f;
            return Color.FromArgb(color.A,
                Interpolate(graphite.R, mutedBlue.R, lightness),
                Interpolate(graphite.G, mutedBlue.G, lightness),
                Interpolate(graphite.B, mutedBlue.B, lightness));
        }

        private static int Interpolate(int from, int to, float amount)
        {
            // The cast truncates toward zero: going from 26 to 229 at 0.5 gives 127.5, so the
            // result is 127.
            return (int)(from + (to - from) * amount);
        }

        public static void DrawBitmap(Graphics graphics, Image image, Rectangle bounds, bool darkMode, bool disabled)
        {
            var (graphite, mutedBlue) = GetColors(darkMode);
            var redDelta = (mutedBlue.R - graphite.R) / 255f;
            var greenDelta = (mutedBlue.G - graphite.G) / 255f;
            var blueDelta = (mutedBlue.B - graphite.B) / 255f;
            using var attributes = new ImageAttributes();
            // Rows are the R, G, B and A inputs plus a constant, and columns are the outputs. Each
            // output channel becomes luma times its delta plus the graphite offset, which matches
            // Map without the truncation. Disabled images keep 45% of their alpha.
            attributes.SetColorMatrix(new ColorMatrix(new[]
            {
                new[] { redDelta * 0.2126f, greenDelta * 0.2126f, blueDelta * 0.2126f, 0f, 0f },
                new[] { redDelta * 0.7152f, greenDelta * 0.7152f, blueDelta * 0.7152f, 0f, 0f },
                new[] { redDelta * 0.0722f, greenDelta * 0.0722f, blueDelta * 0.0722f, 0f, 0f },
                new[] { 0f, 0f, 0f, disabled ? 0.45f : 1f, 0f },
                new[] { graphite.R / 255f, graphite.G / 255f, graphite.B / 255f, 0f, 1f }
            }));
            graphics.DrawImage(image, bounds, 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, attributes);
        }
    }
}
