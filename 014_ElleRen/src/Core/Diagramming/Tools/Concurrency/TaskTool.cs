/*
 * Task tool for the canvas. It creates a ConcurrencyTask under the project's default name for that
 * type, derives its typed diagram element from RectangleF.Empty, adds a stereotype and returns it
 * in a CreationResult.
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
    public class TaskTool : EntityTool<ConcreteConcurrencyTask>
    {
        public TaskTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencyTask> CreateNewEntity()
        {
            ConcreteConcurrencyTask concreteElement = new ConcurrencyTask(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyTask))).CreateTypedDiagramElement(RectangleF.Empty);

            // The stereotype is added before the return, so the element handed back already has
            // it.
            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencyTask>(concreteElement);
        }

        /// <summary>
        /// This is the diagram-side type that CreateNewEntity returns.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyTask);
        }

        public override Type GetElementType()
        {
            return typeof(ConcurrencyTask);
        }
    }
}
