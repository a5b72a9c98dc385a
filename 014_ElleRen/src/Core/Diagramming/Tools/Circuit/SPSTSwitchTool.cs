/*
 * Creates single-pole single-throw switches: a model element named by the project's default for
 * its type becomes a concrete element with its default size.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    /// <summary>
    /// Tool that places a single-pole single-throw switch.
    /// </summary>
    public class SPSTSwitchTool : EntityTool<ConcreteSPSTSwitch>
    {
        public SPSTSwitchTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteSPSTSwitch> CreateNewEntity()
        {
            // With RectangleF.Empty the new element has no bounds; the following call gives it its
            // default size.
            ConcreteSPSTSwitch element = new SPSTSwitch(Canvas.Project, Canvas.Project.GetDefaultName(typeof(SPSTSwitch), null)).CreateTypedDiagramElement(RectangleF.Empty);
            element.SetDefaultSize();
            return new CreationResult<ConcreteSPSTSwitch>(element);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteSPSTSwitch);
        }

        /// <summary>
        /// The model type, the same as the one constructed in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(SPSTSwitch);
        }
    }
}
