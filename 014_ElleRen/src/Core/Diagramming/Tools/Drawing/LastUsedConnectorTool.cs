/*
 * Builds a universal connector and sets its stereotype and its start and end cap types from the
 * tool's SpecificConnectorToolParameters. On a QuickDiagram with a last-used connector type, it
 * then runs a ConvertElementCommand on the connector's model base before creating the diagram
 * element. IsSymmetric always returns true.
 */
using ElleRen.Core.Diagrams.Other;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Model;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    public class LastUsedConnectorTool : RelationTool
    {
        public LastUsedConnectorTool(
            CanvasProcessor canvas,
            ToolDefinition definition,
            SpecificConnectorToolParameters parameters)
            : base(canvas, definition, parameters)
        {

        }

        public override ConcreteRelation CreateRelationship()
        {
            var relation = new UniversalConnector(Canvas.Project,"");
            AddStereotypeTo(relation);
            // The constructor takes SpecificConnectorToolParameters, and these casts depend on
            // Parameters still holding that type.
            relation.StartCapType=((SpecificConnectorToolParameters)Parameters).StartCapType;
            relation.EndCapType=((SpecificConnectorToolParameters)Parameters).EndCapType;

            ModelElementBase newRelation = relation.Base;

            // On any other diagram, or when LastUsedConnectorType is null, the conversion is
            // skipped and the connector stays universal.
            if (Canvas.Diagram is QuickDiagram diag && diag.LastUsedConnectorType is not null)
            {
                Commands.Command command = new ConvertElementCommand(
                    [newRelation],
                    diag.LastUsedConnectorType.Type);
                command.Execute();
            }

            // The diagram element is created from the model after any conversion, with an empty
            // rectangle as bounds. The cast throws InvalidCastException if the model returns
            // something other than a ConcreteRelation.
            return (ConcreteRelation)newRelation.Model.
                CreateDiagramElement(RectangleF.Empty);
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
    }
}
