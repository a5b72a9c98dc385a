/*
 * Adds the context element to the graphics library after converting it into a Graphic. This
 * happens only when the element is a DrawingItem; other elements are ignored.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Dialogs.GraphicsEditor;

namespace ElleRen.Actions.Element
{
    public class AddToDrawingLibraryAction : ApplicationAction
    {
        public AddToDrawingLibraryAction(CommandContext context) : base(context)
        {
        }

        protected override void PerformAction()
        {
            if (Context.Element is DrawingItem)
            {
                Library.AddToLibrary(Graphic.CreateFromDrawingItem((DrawingItem) Context.Element));
            }
        }
    }
}
