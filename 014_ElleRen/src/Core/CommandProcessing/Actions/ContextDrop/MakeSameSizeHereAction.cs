/*
 * Makes the drop target, or the whole context selection when it holds two or more elements, match
 * the size of the first dragged element.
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
	public class MakeSameSizeHereAction : CommandBuilderAction
	{
		public MakeSameSizeHereAction(CommandContext context) :
			base(context)
		{
		}

		public override Command BuildCommand()
		{
			IConcreteDiagramElement first = Context.Processor.DraggedElements.FirstOrDefault();
			ISelectionController selectionController = Context.Processor.ContextSelection;
			// Targets are chosen by the same rule as in the height and width actions. With one
			// selected element, only the drop target is changed.
			var elements = selectionController.Elements.Count() <= 1 ? new IConcreteDiagramElement[] { Context.Processor.ContextDropOverElement } : selectionController.Elements;
			return new MakeSameCommand(first, elements.ToList(), MakeSameType.Both);
		}
	}
}
