/*
 * Relation tool that draws JSD connection-start links. It creates an unnamed ConnectionStart model
 * element and hands back its diagram element as a ConcreteRelation. Unlike the connection-end
 * tool, it reports the relation as symmetric.
 */
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Jsd;
using ElleRen.Core.Projecting;
using System;
using System.Drawing;

namespace ElleRen.DiagramTools.Jsd
{
    public class ConnectionStartTool : DiagramTools.Base.RelationTool
    {
        public ConnectionStartTool(CanvasProcessor canvas)
            : base(canvas)
        {

        }
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteConnectionStart);
        }

        public override Type GetElementType()
        {
            return typeof(ConnectionStart);
        }

        /// <summary>
        /// True, the same as ConnectorTool; ConnectionEndTool returns false.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        /// <summary>
        /// Builds the ConnectionStart with an empty name and adds the stereotype only when one is
        /// set. The direct cast throws if the diagram element is not a ConcreteRelation.
        /// </summary>
        public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            ConnectionStart element = new ConnectionStart(this.Canvas.Project, "");
            if (!string.IsNullOrEmpty(Stereotype))
            {
                element.AddStereotype(Stereotype);
            }
            return (ConcreteRelation)element.CreateDiagramElement(RectangleF.Empty);
        }
    }
}
