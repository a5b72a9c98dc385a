/*
 * Names three image formats as plain enum values: PNG, JPEG and SVG.
 */
namespace ElleRen.Core.Exporting.Documentation
{
    public enum ImageFormat
    {
        Png,
        Jpg,
        Svg
    }
}
