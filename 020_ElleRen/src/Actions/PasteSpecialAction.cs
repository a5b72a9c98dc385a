/*
 * Reads diagram elements from the clipboard, pastes them into the context diagram with the paste
 * type chosen at construction, then scrolls the canvas to the first element's bounds.
 */
using System.Drawing;
using System.Linq;
using GarreTix.Common.Gui.MessageForms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Utils;
using ElleRen.Dialogs.Clipboard;
namespace ElleRen.Actions
{
	public class PasteSpecialAction : ApplicationAction
	{
		PasteType pasteType;

		public PasteSpecialAction(CommandContext context, PasteType type)
			: base(context)
		{
			pasteType = type;
		}

		protected override void PerformAction()
		{
			var elements = DiagramClipboardUtils.PasteFromClipboard();
			// When the clipboard read returns null, nothing is pasted and the view stays put.
			if (elements != null)
			{
				Context.Processor.Canvas.PasteItems(Context.Diagram, elements, pasteType, null);
				Context.Processor.Canvas.Navigate(Rectangle.Round(elements.First().Bounds));
			}
		}
	}
}
