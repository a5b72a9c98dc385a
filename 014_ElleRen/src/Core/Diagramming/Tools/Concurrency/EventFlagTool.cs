using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concurrency;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Concurrency
{
    /// <summary>
    /// Tool for event flags (020's EventFlagTool on Core's tool API); the tool's stereotypes go onto
    /// the flag like on the other concurrency elements.
    /// </summary>
    public class EventFlagTool : EntityTool<ConcreteConcurrencyEventFlag>
    {
        public EventFlagTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencyEventFlag> CreateNewEntity()
        {
            ConcreteConcurrencyEventFlag concreteElement = new ConcurrencyEventFlag(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyEventFlag), null)).CreateTypedDiagramElement(RectangleF.Empty);
            AddStereotypeTo(concreteElement);
            return new CreationResult<ConcreteConcurrencyEventFlag>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyEventFlag);
        }

        public override Type GetElementType()
        {
            return typeof(ConcurrencyEventFlag);
        }
    }
}
