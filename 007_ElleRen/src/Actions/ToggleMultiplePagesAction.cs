/*
 * Builds a command that switches the current diagram's size type between Fixed and Expand, keeping
 * the other size values.
 */
using System;
using ElleRen.Forms;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen;
using GarreTix.Common.Commands;

namespace ElleRen.Actions
{
	public class ToggleMultiplePagesAction : SetDiagramSizeAction
	{
		public ToggleMultiplePagesAction(CommandContext context)
			: base(context, null)
		{ }

		public override Command BuildCommand()
		{
			Diagram diagram = Context.Diagram;
			// Returns null, so no command is built, when there is no diagram or size, or when the
			// size is Infinite or Unlimited.
			if(diagram == null || diagram.Size == null ||
				diagram.Size.Type == DiagramSizeType.Infinite ||
				diagram.Size.Type == DiagramSizeType.Unlimited)
				return null;

			// Fixed becomes Expand, and any other remaining type, such as Expand, becomes Fixed.
			if(diagram.Size.Type == DiagramSizeType.Fixed)
				return SetDiagramSize(new DiagramSize(diagram.Size, DiagramSizeType.Expand), true);
			
			//default
			return SetDiagramSize(new DiagramSize(diagram.Size, DiagramSizeType.Fixed), true);
		}
	}
}
