/*
 * Queue tool for the canvas. It produces a ConcurrencyQueue with the project's default name for
 * that type, builds a typed diagram element from it with an empty rectangle, adds a stereotype and
 * returns it.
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
    public class QueueTool : EntityTool<ConcreteConcurrencyQueue>
    {
        public QueueTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        /// <summary>
        /// The result is built in three steps: build the element, add the stereotype, then wrap it.
        /// Only the diagram element goes into the result.
        /// </summary>
        public override CreationResult<ConcreteConcurrencyQueue> CreateNewEntity()
        {
            ConcreteConcurrencyQueue concreteElement = new ConcurrencyQueue(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyQueue))).CreateTypedDiagramElement(RectangleF.Empty);

            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencyQueue>(concreteElement);
        }

        /// <summary>
        /// Together with GetElementType, this tells the base tool which pair of types it creates.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyQueue);
        }

        public override Type GetElementType()
        {
            return typeof(ConcurrencyQueue);
        }
    }
}
