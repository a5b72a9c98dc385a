/*
 * Defines a canvas tool that makes state elements and is built from a tool definition and
 * parameters. CreateNewEntity creates a state in the canvas's project, gets its concrete diagram
 * element from the model object, sizes it, and returns it wrapped in a creation result. The
 * getters name both types.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Uml
{
    public class StateTool : EntityTool<ConcreteUmlState>
    {
        public StateTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteUmlState> CreateNewEntity()
        {
            ConcreteUmlState concreteI = new UmlState(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlState), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
            // The element was created on an empty rectangle, so default sizing is applied before
            // it is wrapped.
            concreteI.SetDefaultSize();
            return new CreationResult<ConcreteUmlState>(concreteI);
        }

        public override Type GetElementType()
        {
            return typeof(UmlState);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlState);
        }
    }
}
