/*
 * Tool for controlled current sources. CreateNewEntity constructs a ControlledCurrentSource model
 * in the canvas's project and returns its ConcreteControlledCurrentSource element, while the
 * getters report both types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class ControlledCurrentSourceTool : EntityTool<ConcreteControlledCurrentSource>
    {
        public ControlledCurrentSourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteControlledCurrentSource> CreateNewEntity()
        {
            // The project's default-name lookup for ControlledCurrentSource names the model. The
            // element is created with RectangleF.Empty bounds and is given its default size before
            // it is returned.
            ConcreteControlledCurrentSource ccontrolledCurrentSource = new ControlledCurrentSource(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ControlledCurrentSource), null)).CreateTypedDiagramElement(RectangleF.Empty);
            ccontrolledCurrentSource.SetDefaultSize();
            return new CreationResult<ConcreteControlledCurrentSource>(ccontrolledCurrentSource);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteControlledCurrentSource);
        }

        /// <summary>
        /// Reports the model type that CreateNewEntity instantiates and that it passes to the
        /// naming call.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof (ControlledCurrentSource);
        }
    }
}
