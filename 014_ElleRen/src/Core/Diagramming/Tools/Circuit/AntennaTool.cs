/*
 * Places antennas: CreateNewEntity makes an Antenna model in the canvas's project and returns its
 * ConcreteAntenna diagram element; the type getters name those two types.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class AntennaTool : EntityTool<ConcreteAntenna>
    {
        public AntennaTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteAntenna> CreateNewEntity()
        {
            // The name is taken from the project's default for Antenna. The element is created
            // from RectangleF.Empty and gets its default size through SetDefaultSize before it is
            // wrapped.
            ConcreteAntenna cantenna = new Antenna(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Antenna), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cantenna.SetDefaultSize();
            return new CreationResult<ConcreteAntenna>(cantenna);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteAntenna);
        }

        public override Type GetElementType()
        {
            return typeof (Antenna);
        }
    }
}
