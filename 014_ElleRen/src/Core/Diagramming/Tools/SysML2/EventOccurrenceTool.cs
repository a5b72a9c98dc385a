/*
 * Places an event occurrence. CreateNewEntity creates a SysMLEventOccurrence in the canvas project
 * with a name from the project's default naming, builds its typed diagram element and sizes it.
 * The getters report ConcreteSysMLEventOccurrence and SysMLEventOccurrence.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.SysML2;
using System;

namespace ElleRen.Core.Diagramming.Tools.SysML2
{
    /// <summary>
    /// Creates a SysML event occurrence.
    /// </summary>
    public class EventOccurrenceTool : EntityTool<ConcreteSysMLEventOccurrence>
    {
        public EventOccurrenceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSysMLEventOccurrence> CreateNewEntity()
        {
            // This call to CreateTypedDiagramElement passes no rectangle, unlike the tools that
            // pass RectangleF.Empty, and SetDefaultSize is applied to the result afterwards.
            ConcreteSysMLEventOccurrence element = (new SysMLEventOccurrence(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SysMLPartUsage), null)))
                .CreateTypedDiagramElement();
            element.SetDefaultSize();
            return new CreationResult<ConcreteSysMLEventOccurrence>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSysMLEventOccurrence);
        }

        /// <summary>
        /// Reports the model class that CreateNewEntity instantiates.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SysMLEventOccurrence);
        }
    }
}
