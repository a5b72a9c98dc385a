/*
 * Semaphore tool for the canvas. CreateNewEntity makes a ConcurrencySemaphore that takes the
 * project's default name for its type, turns it into a diagram element with empty bounds, adds a
 * stereotype and returns it. The getters expose the model type and the diagram type.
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
    public class SemaphoreTool : EntityTool<ConcreteConcurrencySemaphore>
    {
        public SemaphoreTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencySemaphore> CreateNewEntity()
        {
            // The model type is passed to GetDefaultName, so naming follows the model type and not
            // the diagram class.
            ConcreteConcurrencySemaphore concreteElement = new ConcurrencySemaphore(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencySemaphore))).CreateTypedDiagramElement(RectangleF.Empty);

            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencySemaphore>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencySemaphore);
        }

        /// <summary>
        /// This is the model type, while GetConcreteElementType returns the diagram type.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ConcurrencySemaphore);
        }
    }
}
