/*
 * Pool tool for the canvas. CreateNewEntity constructs a ConcurrencyPool for the canvas's project
 * under that type's default name, creates its typed diagram element from RectangleF.Empty, adds a
 * stereotype and returns it inside a CreationResult.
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
    public class PoolTool : EntityTool<ConcreteConcurrencyPool>
    {
        public PoolTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencyPool> CreateNewEntity()
        {
            // The model object is built and converted in one expression, so no separate reference
            // to it is kept here.
            ConcreteConcurrencyPool concreteElement = new ConcurrencyPool(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyPool))).CreateTypedDiagramElement(RectangleF.Empty);

            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencyPool>(concreteElement);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyPool);
        }

        /// <summary>
        /// This is the model type. Its default name is also the one used in CreateNewEntity.
        /// </summary>
        public override Type GetElementType()
        {
            return typeof(ConcurrencyPool);
        }
    }
}
