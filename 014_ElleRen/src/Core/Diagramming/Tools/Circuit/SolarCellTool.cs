/*
 * Creates solar cells: a solar cell model element with the project's default name is made into its
 * concrete diagram element, then given its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a solar cell.
    /// </summary>
    public class SolarCellTool : EntityTool<ConcreteSolarCell>
    {
        public SolarCellTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSolarCell> CreateNewEntity()
        {
            // The element starts with empty bounds, so sizing must follow before it is returned.
            ConcreteSolarCell element = new SolarCell(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SolarCell), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSolarCell>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSolarCell);
        }

        /// <summary>
        /// Reports the model type that CreateNewEntity builds, which must stay the same.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SolarCell);
        }
    }
}
