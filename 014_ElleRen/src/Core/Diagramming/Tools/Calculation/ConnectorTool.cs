/*
 * Canvas tool that draws connectors between calculation elements. CreateRelationship makes an
 * unnamed CdConnector, applies the tool's stereotype and returns its diagram element.
 * CanBeItemInRelation accepts only items implementing ICdCalculationElement, and IsSymmetric marks
 * the relation as non-symmetric.
 */
using System;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.CalculationDiagram;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Calculation
{
    public class ConnectorTool : RelationTool
    {
        public ConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) :
            base(canvas, definition, parameters)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            // Connectors get an empty name, while the entity tools ask the project for a default
            // name.
            CdConnector newConnector = new CdConnector(Canvas.Project, "");
            AddStereotypeTo(newConnector);
            return (ConcreteRelation)newConnector.CreateDiagramElement(System.Drawing.RectangleF.Empty);
        }

        protected override bool CanBeItemInRelation(IModelElement item)
        {
            return item is ICdCalculationElement;
        }

        /// <summary>
        /// Tells the base tool that source and target are not interchangeable.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCdConnector);
        }

        public override Type GetElementType()
        {
            return typeof(CdConnector);
        }
    }
}
