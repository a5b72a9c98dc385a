/*
 * Builds a command that resizes the context diagram to its current size in the given paper
 * orientation, and stores that size as the default for later diagrams. It returns null, changing
 * no settings, when there is no diagram or the diagram has no size.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands.Layout;
using ElleRen.Properties;
using ElleRen.Core.Commands;

namespace ElleRen.Actions
{
    public class SetDiagramOrientationAction : CommandBuilderAction
    {
        private Core.Projecting.PaperOrientation orientation;

        public SetDiagramOrientationAction(CommandContext context, Core.Projecting.PaperOrientation orientation)
            : base(context)
        {
            this.orientation = orientation;
        }

        public override Command BuildCommand()
        {
            var diagram = Context.Diagram;

            if (diagram != null)
            {
                if (Context.Diagram.Size != null)
                {
                    // The new size is built from the diagram's current size plus the requested
                    // orientation.
                    var size = new Core.Projecting.DiagramSize(Context.Diagram.Size, orientation);

                    // Update settings for next diagrams
                    Settings.Default.DefaultDiagramWidth = size.Width;
                    Settings.Default.DefaultDiagramHeight = size.Height;
                    Settings.Default.DefaultDiagramSizeType = size.Type;
                    Settings.Default.DefaultDiagramSizeUnit = size.Unit.Symbol;
                    // Settings are saved as soon as the command is built, before anything executes
                    // it.
                    Settings.Default.Save();

                    SetDiagramSizeCommand action = new SetDiagramSizeCommand(Context.Diagram, size);
                    
                    return action;
                }
            }

            return null;
        }
    }
}
