/*
 * Adds the context element to the drawing library as a Graphic when it is a DrawingItem; any other
 * kind of element leaves the library unchanged.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.CustomGraphics;
using ElleRen.Dialogs.GraphicsEditor;

namespace ElleRen.Actions.Element
{
    public class AddToDrawingLibraryAction : ApplicationAction
    {
        #region Constructors
        public AddToDrawingLibraryAction(CommandContext context)
            : base(context)
        {
        }
        #endregion

        #region Public Methods

        protected override void PerformAction()
        {
            // The type test guards the cast below, so other element types cause no exception.
            if (Context.Element is DrawingItem)
            {
                Library.AddToLibrary(Graphic.CreateFromDrawingItem((DrawingItem)Context.Element));
            }
        }
        #endregion
    }
}
