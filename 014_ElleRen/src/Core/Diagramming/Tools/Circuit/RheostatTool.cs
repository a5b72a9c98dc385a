/*
 * Places rheostats on the canvas by building a rheostat model element with the project's default
 * name, making its concrete element and giving that its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a rheostat.
    /// </summary>
    public class RheostatTool : EntityTool<ConcreteRheostat>
    {
        public RheostatTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteRheostat> CreateNewEntity()
        {
            // The concrete element is created with zero width and height; the default size is
            // applied afterwards.
            ConcreteRheostat element = new Rheostat(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Rheostat), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteRheostat>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteRheostat);
        }

        /// <summary>
        /// Reports the model type built in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(Rheostat);
        }
    }
}
