/*
 * Relation tool for general-purpose connectors. CreateRelationship makes a UniversalConnector in
 * the canvas's project and adds the tool's stereotype when it is non-empty. It returns the
 * connector's diagram element cast to ConcreteRelation. IsSymmetric returns true, and the element
 * types reported are UniversalConnector and ConcreteUniversalConnector.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Drawing
{
    public class UniversalConnectorTool : RelationTool
    {
        public UniversalConnectorTool(CanvasProcessor canvas)
            : base(canvas)
        { }

        public override ConcreteRelation CreateRelationship()
        {
            var relations = new UniversalConnector(Canvas.Project);
            if (!string.IsNullOrEmpty(Stereotype))
            {
                relations.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)relations.CreateDiagramElement();
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override System.Type GetElementType()
        {
            return typeof(UniversalConnector);
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteUniversalConnector);
        }
    }
}
