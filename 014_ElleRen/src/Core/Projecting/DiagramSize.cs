using System.Drawing;

namespace ElleRen.Core.Projecting
{
    /// <summary>
    /// The size of a diagram's page: width and height in a length unit, and how the diagram may
    /// grow beyond it (its type). A diagram wider than high lies in landscape.
    /// </summary>
    [Serializable]
    public class DiagramSize
    {
        /// <summary>No page: zero pixels, fixed.</summary>
        public static readonly DiagramSize Empty = new DiagramSize(0, 0, LengthUnit.Pixel, DiagramSizeType.Fixed);

        /// <summary>A full HD screen, the size of a presentation slide.</summary>
        public static readonly DiagramSize ScreenHD = new DiagramSize(1920, 1080, LengthUnit.Pixel, DiagramSizeType.Fixed);

        public float Width { get; }

        public float Height { get; }

        public LengthUnit Unit { get; }

        public DiagramSizeType Type { get; }

        public PaperOrientation Orientation => Width > Height ? PaperOrientation.Landscape : PaperOrientation.Portrait;

        public DiagramSize(float width, float height, LengthUnit unit, DiagramSizeType type)
        {
            Width = width;
            Height = height;
            Unit = unit ?? LengthUnit.Pixel;
            Type = type;
        }

        /// <summary>The same page with another type.</summary>
        public DiagramSize(DiagramSize size, DiagramSizeType type)
            : this(size.Width, size.Height, size.Unit, type)
        {
        }

        /// <summary>The same page turned to the orientation (width and height swapped when it lies the other way).</summary>
        public DiagramSize(DiagramSize size, PaperOrientation orientation)
            : this(size.Orientation == orientation ? size.Width : size.Height,
                   size.Orientation == orientation ? size.Height : size.Width, size.Unit, size.Type)
        {
        }

        public int GetWidthInPixels(float dpi)
        {
            return Unit.GetPixels(Width, dpi);
        }

        public int GetHeightInPixels(float dpi)
        {
            return Unit.GetPixels(Height, dpi);
        }

        /// <summary>The page in pixels at the dpi, not rounded.</summary>
        public SizeF GetPixelSize(float dpi)
        {
            return new SizeF(Unit.GetPrecisePixels(Width, dpi), Unit.GetPrecisePixels(Height, dpi));
        }
    }
}
