/*
 * Declares two text-drawing operations for UI elements, one for a name caption and one for a
 * general caption. Both take a drawer, drawing parameters, the text and its bounds. The style
 * defaults to null and the trimming defaults to StringTrimming.None.
 */
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Exceptions;
using ElleRen.Core.Projecting;
using System.Drawing;

namespace ElleRen.Core.DiagramItems.UserInterface
{
    #region Interface IUICaptionElement

    /// <summary>
    /// Provides an interface for a UI caption element.
    /// </summary>
    public interface IUICaptionElement
    {
        void DrawNameCaption(DiagramDrawer drawer, DrawingParameters param, string name, RectangleF bounds,
            ItemStyle style = null, StringTrimming trimming = StringTrimming.None);

        void DrawCaption(DiagramDrawer drawer, DrawingParameters param, string name, RectangleF bounds,
            ItemStyle style = null, StringTrimming trimming = StringTrimming.None);
    }

    #endregion
}
