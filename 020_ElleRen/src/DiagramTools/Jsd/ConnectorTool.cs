/*
 * Relation tool for plain JSD connectors. Each call creates an unnamed Connector model element,
 * adds the current stereotype if there is one, and returns its diagram element as a symmetric
 * ConcreteRelation.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class ConnectorTool : DiagramTools.Base.RelationTool
    {
        public ConnectorTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnector);
        }

        public override Type GetElementType()
        {
            return typeof(Connector);
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        /// <summary>
        /// The empty string is the connector's name. With a null or empty Stereotype nothing is
        /// added. The cast throws InvalidCastException if the element is of another type.
        /// </summary>
        public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            Connector element = new Connector(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                element.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)element.CreateDiagramElement(RectangleF.Empty);
        }
    }
}
