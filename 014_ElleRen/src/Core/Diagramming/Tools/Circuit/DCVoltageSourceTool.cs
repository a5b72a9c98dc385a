/*
 * Places DC voltage sources. CreateNewEntity builds a DCVoltageSource model in the canvas's
 * project and returns its ConcreteDCVoltageSource element, and the type getters identify both
 * types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class DCVoltageSourceTool : EntityTool<ConcreteDCVoltageSource>
    {
        public DCVoltageSourceTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteDCVoltageSource> CreateNewEntity()
        {
            // The project supplies the default name for DCVoltageSource. The element is created
            // from an empty rectangle and then sized by SetDefaultSize before the result is built.
            ConcreteDCVoltageSource cdcvoltageSource = new DCVoltageSource(Canvas.Project, Canvas.Project.GetDefaultName(typeof(DCVoltageSource), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cdcvoltageSource.SetDefaultSize();
            return new CreationResult<ConcreteDCVoltageSource>(cdcvoltageSource);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteDCVoltageSource);
        }

        public override Type GetElementType()
        {
            return typeof (DCVoltageSource);
        }
    }
}
