/*
 * Describes an object that holds formatted text in settable bounds and derives its outer bounds
 * and the next edit action from a rendered text cache.
 */
using System.Drawing;

namespace ElleRen.Core.TextRendering
{
    public interface ITextObject
    {
        FormattedText Text { get; set; }

        RectangleF Bounds { get; set; }

        RectangleF GetOuterBounds(RenderedTextCache rendering);

        EditAction GetNewEditAction(RenderedTextCache rendering, EditActionNavigation navigation);
    }
}
