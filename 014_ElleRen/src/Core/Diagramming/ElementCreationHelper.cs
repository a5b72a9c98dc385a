using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming
{
    /// <summary>
    /// The commands that show a model element of the project on a diagram.
    /// </summary>
    public static class ElementCreationHelper
    {
        /// <summary>
        /// A relationship's ends that the diagram lacks are added first (150 above and below the
        /// location), then the element: where its model places it without a location, at the
        /// location, or centred on it.
        /// </summary>
        public static List<Command> CreateAddCommands(Diagram diagram, IModelElement element, ICommonToolSettings toolSettings, Point? location = null, bool centered = false)
        {
            var commands = new List<Command>();
            void AddMissingEnd(IModelElement end, int offset)
            {
                if (end != null && !diagram.Contains(end) && !commands.Exists(x => ((AddConcreteElementToDiagramCommand)x).ModelElement == end))
                    commands.Add(location.HasValue
                        ? new AddConcreteElementToDiagramCommand(diagram, end, new PointF(location.Value.X, location.Value.Y + offset), toolSettings)
                        : new AddConcreteElementToDiagramCommand(diagram, end, toolSettings));
            }

            if (element is IAbstractRelation relation)
            {
                AddMissingEnd(relation.FromItem, -150);
                AddMissingEnd(relation.ToItem, 150);
            }
            if (!location.HasValue)
                commands.Add(new AddConcreteElementToDiagramCommand(diagram, element, toolSettings));
            else if (centered)
                commands.Add(new AddConcreteElementToDiagramCommand(diagram, element, location.Value, null, false));
            else
                commands.Add(new AddConcreteElementToDiagramCommand(diagram, element, location.Value, toolSettings));
            return commands;
        }
    }
}
