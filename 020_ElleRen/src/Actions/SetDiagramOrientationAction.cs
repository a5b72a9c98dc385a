/*
 * Builds a command that gives the context diagram its current size in the chosen paper
 * orientation, and stores that size in the user's default diagram settings.
 */
using System.Drawing;
using GarreTix.Common.Commands;
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Projecting;
using ElleRen.Properties;
using System;
namespace ElleRen.Actions
{
	public class SetDiagramOrientationAction : CommandBuilderAction
	{
		private PaperOrientation orientation;
		public SetDiagramOrientationAction(CommandContext context, PaperOrientation orientation)
			: base(context)
		{
			this.orientation = orientation;
		}
		public override Command BuildCommand()
		{
			// Without a diagram or a known size, no command is built and the settings stay
			// unchanged.
			if (Context.Diagram != null && Context.Diagram.Size != null)
			{
				DiagramSize diagramSize = new DiagramSize(Context.Diagram.Size, orientation);
				Settings.Default.DefaultDiagramWidth = diagramSize.Width;
				Settings.Default.DefaultDiagramHeight = diagramSize.Height;
				Settings.Default.DefaultDiagramSizeType = diagramSize.Type;
				Settings.Default.DefaultDiagramSizeUnit = diagramSize.Unit.Symbol;
				Settings.Default.Save();
				return new SetDiagramSizeCommand(Context.Diagram, diagramSize);
			}
			return null;
		}
	}
}
