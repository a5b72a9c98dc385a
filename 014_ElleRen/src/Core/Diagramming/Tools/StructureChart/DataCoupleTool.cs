/*
 * Creates data couples between diagram elements: CreateRelationship builds a DataCouple model
 * element, applies stereotypes and returns its diagram element as a ConcreteRelation, and the type
 * methods report DataCouple and ConcreteDataCouple.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.StructureChart;
using ElleRen.Core.Projecting;

using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.StructureChart
{

    public class DataCoupleTool : RelationTool
    {

        public override bool IsSymmetric()
        {
            return false;
        }

        public DataCoupleTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(
            canvas, definition, parameters)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            // Unlike the entity tools, this tool takes no default name from the project, and
            // stereotypes are set on the model element before the diagram element exists.
            var newElement = new DataCouple(Canvas.Project, "");
            AddStereotypeTo(newElement);
            return (ConcreteRelation)newElement.CreateDiagramElement(RectangleF.Empty);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteDataCouple);
        }

        public override Type GetElementType()
        {
            return typeof(DataCouple);
        }
    }
}
