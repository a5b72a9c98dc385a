/*
 * Places single-pole double-throw switches: the model element is created in the canvas's project
 * under its default name, converted to a concrete diagram element and sized by default.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a single-pole double-throw (two-way) switch.
    /// </summary>
    public class SPDT2WaySwitchTool : EntityTool<ConcreteSPDT2WaySwitch>
    {
        public SPDT2WaySwitchTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSPDT2WaySwitch> CreateNewEntity()
        {
            // Created from an empty rectangle, so the element has no size until SetDefaultSize
            // below.
            ConcreteSPDT2WaySwitch element = new SPDT2WaySwitch(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SPDT2WaySwitch), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSPDT2WaySwitch>(element);
        }

        /// <summary>
        /// Both type methods must agree with the types that CreateNewEntity builds.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSPDT2WaySwitch);
        }

        public override Type GetElementType()
        {
            return typeof(SPDT2WaySwitch);
        }
    }
}
