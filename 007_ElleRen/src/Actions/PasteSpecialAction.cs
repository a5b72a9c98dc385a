/*
 * Pastes clipboard elements into the context diagram with the paste type chosen at construction,
 * then scrolls the canvas to the bounds of the first pasted element; a null clipboard result
 * leaves everything untouched.
 */
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Utils;
using ElleRen.Dialogs.Clipboard;
using System.Linq;

namespace ElleRen.Actions
{
    public class PasteSpecialAction : ApplicationAction
    {
        private PasteType pasteType;

        public PasteSpecialAction(CommandContext context, PasteType type)
            : base(context)
        {
            pasteType = type;
        }

        protected override void PerformAction()
        {
            PasteResult result = DiagramClipboardUtils.PasteElementsFromClipboard(Context.Diagram);
            
            if (result != null)
            {
                Context.Processor.Canvas.PasteItems(Context.Diagram, result, pasteType);
                // Rectangle.Round turns the element bounds into whole numbers for Navigate.
                Context.Processor.Canvas.Navigate(System.Drawing.Rectangle.Round( result.PastedElements.First().Bounds));
            }
        }
    }
}
