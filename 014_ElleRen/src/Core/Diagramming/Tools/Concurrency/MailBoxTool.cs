/*
 * Creates mailbox entities for a diagram canvas. CreateNewEntity builds the model object, derives
 * its diagram element, adds a stereotype and returns the element in a creation result. The two
 * type getters report which model type and which diagram type this tool works with.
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
    public class MailBoxTool : EntityTool<ConcreteConcurrencyMailBox>
    {
        public MailBoxTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteConcurrencyMailBox> CreateNewEntity()
        {
            // The default name is looked up by the model type, not the diagram type. The diagram
            // element starts from an empty rectangle, with zero position and size.
            ConcreteConcurrencyMailBox concreteElement = new ConcurrencyMailBox(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ConcurrencyMailBox))).CreateTypedDiagramElement(RectangleF.Empty);

            AddStereotypeTo(concreteElement);

            return new CreationResult<ConcreteConcurrencyMailBox>(concreteElement);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteConcurrencyMailBox);
        }

        /// <summary>
        /// This is the model-side type, while GetConcreteElementType returns the matching
        /// diagram-side type.
        /// </summary>
        public override System.Type GetElementType()
        {
            return typeof(ConcurrencyMailBox);
        }
    }
}
