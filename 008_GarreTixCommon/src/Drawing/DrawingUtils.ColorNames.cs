using System;
using System.Drawing;
using System.Globalization;

namespace GarreTix.Common.Drawing;

public static partial class DrawingUtils
{
    /// <summary>
    /// Reads a colour written as "#rgb", "#rrggbb", "rgb(r, g, b)" or a colour name such as
    /// "red", as SVG and css write them; what is not a colour gives black.
    /// </summary>
    public static Color GetColorFromHexOrName(string value)
    {
        value = value.Trim();
        if (value.StartsWith("rgb", StringComparison.OrdinalIgnoreCase))
        {
            string[] parts = value.Substring(value.IndexOf('(') + 1).TrimEnd(')').Split(',');
            int Channel(int i) => parts.Length > i && int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out int v) ? Math.Max(0, Math.Min(255, v)) : 0;
            return Color.FromArgb(Channel(0), Channel(1), Channel(2));
        }
        try
        {
            return ColorTranslator.FromHtml(value);
        }
        catch (Exception)
        {
            return Color.Black;
        }
    }
}
