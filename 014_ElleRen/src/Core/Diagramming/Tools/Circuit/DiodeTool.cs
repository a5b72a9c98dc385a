/*
 * Tool for diodes: it creates a Diode model and its ConcreteDiode element on request and reports
 * both types. Its pen-down override forwards to the base class unchanged.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Circuit;
using System;
using System.Drawing;
namespace ElleRen.Core.Diagramming.Tools.Circuit
{
    public class DiodeTool : EntityTool<ConcreteDiode>
    {
        public DiodeTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// Delegates the whole pen-down event to EntityTool without extra handling.
        /// </summary>
        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
        }

        public override CreationResult<ConcreteDiode> CreateNewEntity()
        {
            // The element is named through the project's default for Diode. It is created with
            // RectangleF.Empty bounds and receives its default size before being returned.
            ConcreteDiode cdiode = new Diode(Canvas.Project, Canvas.Project.GetDefaultName(typeof(Diode), null)).CreateTypedDiagramElement(RectangleF.Empty);
            cdiode.SetDefaultSize();
            return new CreationResult<ConcreteDiode>(cdiode);
        }

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteDiode);
        }

        public override Type GetElementType()
        {
            return typeof (Diode);
        }
    }
}
