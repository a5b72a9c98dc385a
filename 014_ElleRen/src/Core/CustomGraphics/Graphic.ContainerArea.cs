using System.Drawing;
using System.Linq;

namespace ElleRen.Core.CustomGraphics
{
    /// <summary>The area of a custom shape that nested elements go into.</summary>
    public partial class Graphic
    {
        /// <summary>The name of the field that marks the container area in the graphics editor.</summary>
        public const string ContainerAreaFieldName = "::ContainerArea";

        /// <summary>
        /// The container area field's bounds mapped onto the given bounds as Draw maps the
        /// graphic; empty when the graphic has no such field.
        /// </summary>
        public RectangleF GetContainerAreaBounds(RectangleF bounds)
        {
            Rectangle source = MainBounds.IsEmpty ? GetBounds() : MainBounds;
            GraphicElement area = elements.FirstOrDefault(x => x is ITextElement text && text.Text == ContainerAreaFieldName);
            if (area == null || source.Width == 0 || source.Height == 0)
                return RectangleF.Empty;
            float scaleX = bounds.Width / source.Width;
            float scaleY = bounds.Height / source.Height;
            RectangleF areaBounds = area.Bounds;
            return new RectangleF(bounds.X + (areaBounds.X - source.X) * scaleX, bounds.Y + (areaBounds.Y - source.Y) * scaleY,
                areaBounds.Width * scaleX, areaBounds.Height * scaleY);
        }
    }
}
