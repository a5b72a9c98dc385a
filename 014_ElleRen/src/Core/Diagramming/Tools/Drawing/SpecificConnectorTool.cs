/*
 * Drawing tool for a symmetric generic connector. CreateRelationship builds a UniversalConnector
 * with the tool's stereotype and cap types. Both AdjustCreation and PenUp hand the connector's
 * model elements to the canvas's RequestNewElementType. When the diagram is a QuickDiagram, the
 * result is stored as its LastUsedConnectorType.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ElleRen.Core.Conversion;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;
using ElleRen.Core.Converting;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
	public class SpecificConnectorTool : RelationTool
    {
		public SpecificConnectorTool(CanvasProcessor canvas, ToolDefinition definition, SpecificConnectorToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

		public override ConcreteRelation CreateRelationship()
        {
            UniversalConnector connector = new UniversalConnector(Canvas.Project, "");

            AddStereotypeTo(connector);
			// Parameters must be SpecificConnectorToolParameters, or these casts throw
			// InvalidCastException.
			connector.StartCapType = ((SpecificConnectorToolParameters) Parameters).StartCapType;
			connector.EndCapType = ((SpecificConnectorToolParameters) Parameters).EndCapType;

            // An empty rectangle is passed as the bounds, and the cast throws if the created
            // element is not a ConcreteRelation.
            return (ConcreteRelation) connector.CreateDiagramElement(RectangleF.Empty);
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override Type GetElementType()
        {
            return typeof(UniversalConnector);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUniversalConnector);
        }

        protected override void AdjustCreation(IList<ConcreteDiagramElementBase> elements)
        {
            // The model elements of all created elements go into one request, with no
            // CanBeConvertedAtOnce check, before base.AdjustCreation runs.
            var normType = this.Canvas.RequestNewElementType(elements.Select(x=>x.ModelElement).ToList(), true);
            if (Canvas.Diagram is QuickDiagram qdiag)
                qdiag.LastUsedConnectorType = normType;
            base.AdjustCreation(elements);
        }

		public override void PenUp(PenEventArgs e)
		{
            // This reads editedRelationship before base.PenUp runs, the reverse of
            // SpecificBlockTool's order; a null relationship or model element skips the request.
            var rel = this.editedRelationship?.ModelElement;
            if (rel != null)
            {
                if (ElementConvertor.CanBeConvertedAtOnce([rel]))
                {
                    var normType = this.Canvas.RequestNewElementType([rel], true);
                    if (Canvas.Diagram is QuickDiagram qdiag)
                        qdiag.LastUsedConnectorType = normType;
                }
            }
            base.PenUp(e);
        }
    }
}
