/*
 * Places potentiometers: each new entity is a potentiometer model element in the canvas's project,
 * turned into its concrete diagram element and given its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a potentiometer.
    /// </summary>
    public class PotentiometerTool : EntityTool<ConcretePotentiometer>
    {
        public PotentiometerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcretePotentiometer> CreateNewEntity()
        {
            // The element starts with empty bounds, so until the next line sizes it, it has no
            // width or height.
            ConcretePotentiometer element = new Potentiometer(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Potentiometer), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcretePotentiometer>(element);
        }

        /// <summary>
        /// Must name the same concrete type that CreateNewEntity returns.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcretePotentiometer);
        }

        public override Type GetElementType()
        {
            return typeof(Potentiometer);
        }
    }
}
