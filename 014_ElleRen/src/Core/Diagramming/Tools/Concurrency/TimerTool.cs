/*
 * Timer tool for the canvas. CreateNewEntity makes a ConcurrencyTimer with the project's default
 * name for that type, converts it into a zero-size diagram element, adds a stereotype and returns
 * it.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concurrency;
using ElleRen.Core.DiagramItems.Processes;
using ElleRen.Core.DiagramItems.Processors;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Resources.Properties;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Concurrency
{
    public class TimerTool : EntityTool<ConcreteConcurrencyTimer>
    {
        public TimerTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencyTimer> CreateNewEntity()
        {
            // An empty rectangle gives zero position and size, and the name comes from the model
            // type.
            ConcreteConcurrencyTimer concreteElement = new ConcurrencyTimer(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyTimer))).CreateTypedDiagramElement(RectangleF.Empty);

            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencyTimer>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyTimer);
        }

        /// <summary>
        /// This is the model type, and it pairs with the diagram type from GetConcreteElementType.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ConcurrencyTimer);
        }
    }
}
