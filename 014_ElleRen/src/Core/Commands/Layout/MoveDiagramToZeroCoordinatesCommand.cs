using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Moves elements together so that the leftmost and topmost of them touch the diagram's zero
    /// coordinates (content out of the visible area, say, comes back into it). The distance is
    /// measured when the command runs.
    /// </summary>
    public class MoveDiagramToZeroCoordinatesCommand : MoveCommand
    {
        public MoveDiagramToZeroCoordinatesCommand(List<IConcreteDiagramElement> elements)
            : base(elements, 0, 0)
        {
        }

        public override Command Execute()
        {
            List<IConcreteDiagramElement> elements = Items.Items.Where(x => x.Container == null || !Items.Items.Contains(x.Container)).ToList();
            MoveX = elements.Count == 0 ? 0 : -elements.Min(x => x.Bounds.X);
            MoveY = elements.Count == 0 ? 0 : -elements.Min(x => x.Bounds.Y);
            return base.Execute();
        }

        /// <summary>Moves the elements to the zero coordinates outside the command history (inside a layout that is itself a command).</summary>
        public static void MoveToZero(List<IConcreteDiagramElement> elements)
        {
            new MoveDiagramToZeroCoordinatesCommand(elements).Execute();
        }
    }
}
