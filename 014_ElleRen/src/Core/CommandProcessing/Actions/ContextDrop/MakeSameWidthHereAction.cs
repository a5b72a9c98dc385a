/*
 * Makes the drop target, or the whole context selection when it holds two or more elements, take
 * the width of the first dragged element.
 */
using System;
using System.Linq;
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing.Actions;
using MakeSameCommand = ElleRen.Core.Commands.MakeSameCommand;
using MakeSameType = ElleRen.Core.Commands.MakeSameType;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.CommandProcessing.Actions.ContextDrop
{
	public class MakeSameWidthHereAction : CommandBuilderAction
	{
		public MakeSameWidthHereAction(CommandContext context) :
			base(context)
		{
		}

		public override Command BuildCommand()
		{
			IConcreteDiagramElement first = Context.Processor.DraggedElements.FirstOrDefault();
			ISelectionController selectionController = Context.Processor.ContextSelection;
			// A single selected element is treated like an empty selection, so only the drop
			// target is resized.
			var elements = selectionController.Elements.Count() <= 1 ? new IConcreteDiagramElement[] { Context.Processor.ContextDropOverElement } : selectionController.Elements;
			return new MakeSameCommand(first, elements.ToList(), MakeSameType.Width);
		}
	}
}
