/*
 * Relation tool that draws JSD connection-end links between diagram elements. It builds an unnamed
 * model ConnectionEnd and returns its diagram element as a ConcreteRelation. It is the only JSD
 * relation tool here that reports itself as not symmetric.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class ConnectionEndTool : DiagramTools.Base.RelationTool
    {
        public ConnectionEndTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnectionEnd);
        }

        public override Type GetElementType()
        {
            return typeof(ConnectionEnd);
        }

        /// <summary>
        /// False, whereas ConnectionStartTool and ConnectorTool both return true.
        /// </summary>
        public override bool IsSymmetric()
        {
            return false;
        }

        /// <summary>
        /// The model element gets an empty name. The tool's stereotype is added only when it is
        /// neither null nor empty. The cast throws InvalidCastException if the created element is
        /// not a ConcreteRelation.
        /// </summary>
        public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            ConnectionEnd element = new ConnectionEnd(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                element.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)element.CreateDiagramElement(RectangleF.Empty);
        }
    }
}
