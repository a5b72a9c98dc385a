/*
 * Creates one pyramid level, nests it in the pyramid, registers it as created and then marks the
 * pyramid for relayout.
 */
using System.Drawing;
using System.Linq;
using ElleRen.Core.DiagramItems.Infographic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a level of that name under the last level of a pyramid.
    /// </summary>
    public class AddPyramidLevelCommand : DiagramCreationCommand
    {
        private readonly ConcretePyramid pyramid;
        private readonly string levelName;

        public AddPyramidLevelCommand(ConcretePyramid pyramid, Diagram diagram, IContextCommandDiagramControl diagramControl, string levelName)
            : base(diagram, diagramControl)
        {
            this.pyramid = pyramid;
            this.levelName = levelName;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            ConcretePyramidLevel level = new PyramidLevel(Diagram.Project, levelName).CreateTypedDiagramElement(RectangleF.Empty);
            // The count is taken before the add, so it is the next zero-based index: with three
            // levels the new one gets 3.
            level.OrderIndex = pyramid.NestedElements.Count();
            pyramid.AddNestedElement(level);
            AddCreatedElement(level);
            // The layout is invalidated after nesting so the new level is drawn in its place.
            pyramid.InvalidateLayout();
            return level;
        }
    }
}
