/*
 * Builds a size command that toggles the diagram between multipage and fixed arbitrary types. The
 * new DiagramSize is constructed from the current size with the other type, and SetDiagramSize
 * wraps it.
 */
namespace ElleRen.Actions
{
    using ElleRen.Commands;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.Core.Projecting;

    using GarreTix.Common.Commands;

    public class ToggleMultiplePagesAction : SetDiagramSizeAction
    {
        public ToggleMultiplePagesAction(CommandContext context)
            : base(context, null)
        {
        }

        public override Command BuildCommand()
        {
            var diagram = this.Context.Diagram;
            if (diagram != null)
            {
                // A missing diagram, a missing size, or a continuous or infinite size yields no
                // command.
                if (diagram.Size != null && diagram.Size.Type != DiagramSizeType.Continuous
                    && diagram.Size.Type != DiagramSizeType.Infinite)
                {
                    // Fixed arbitrary becomes multipage, and every other remaining type becomes
                    // fixed arbitrary, so a second run reverses a multipage change.
                    if (diagram.Size.Type == DiagramSizeType.FixedArbitrary)
                    {
                        return this.SetDiagramSize(new DiagramSize(diagram.Size, DiagramSizeType.Multipage));
                    }
                    else
                    {
                        return this.SetDiagramSize(new DiagramSize(diagram.Size, DiagramSizeType.FixedArbitrary));
                    }
                }
            }

            return null;
        }
    }
}
