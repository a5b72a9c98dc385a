/*
 * Battery tool whose model type is DCBattery, while its diagram element type is ConcreteBattery.
 * CreateNewEntity builds the model in the canvas's project and returns the element.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class BatteryTool : EntityTool<ConcreteBattery>
    {
        public BatteryTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteBattery> CreateNewEntity()
        {
            // Both the default-name lookup and the constructor use DCBattery, not a type named
            // Battery. The element starts from RectangleF.Empty and is then sized by
            // SetDefaultSize.
            ConcreteBattery cbattery = new DCBattery(Canvas.Project, Canvas.Project.GetDefaultName(typeof(DCBattery), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cbattery.SetDefaultSize();
            return new CreationResult<ConcreteBattery>(cbattery);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteBattery);
        }

        public override Type GetElementType()
        {
            // Reports DCBattery, matching the type that CreateNewEntity instantiates and names.
            return typeof (DCBattery);
        }
    }
}
