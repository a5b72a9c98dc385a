using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools.ErdIdef1x
{
    /// <summary>
    /// Diagram tool to draw an IDEF1X connector between two model elements.
    /// </summary>
    public class Idef1xConnectorTool: RelationTool
    {
        /// <summary>
        /// Initialize a new instance of the Idef1xConnectorTool class.
		/// </summary>
        /// <param name="canvas">The canvas to draw the connector on.</param>
        public Idef1xConnectorTool(CanvasProcessor canvas) : base(canvas) { }

        /// <summary>
        /// Initialize a new instance of the Idef1xConnectorTool class.
		/// </summary>
        /// <param name="canvas">The canvas to draw the connector on.</param>
        /// <param name="stereotype">The stereotype of the connector to make.</param>
        public Idef1xConnectorTool(CanvasProcessor canvas, string stereotype) : base(canvas, stereotype) { }

        /// <summary>
        /// Make a new connector object.
        /// </summary>
        /// <returns>The new connector object.</returns>
        public override ConcreteRelation CreateRelationship()
        {
            // The connector is created with an empty name; the drawing object wraps it so the
            // diagram and the model share one relation.
            Idef1xConnector rel = new Idef1xConnector(Canvas.Project, "");
            ConcreteIdef1xConnector drawingObj = new ConcreteIdef1xConnector(rel);

            // A null or empty stereotype leaves the connector untagged.
            if (!String.IsNullOrEmpty(Stereotype))
            {
                ((ModelElement)rel).AddStereotype(Stereotype);
            }

            return drawingObj;
        }

        /// <summary>
        /// Determines if two model elements can be linked together.
		/// </summary>
        /// <param name="fromElement">The first model element candidate.</param>
        /// <param name="toElement">The second model element candidate.</param>
		/// <returns>True if the model elements can be linked, false otherwise.</returns>
        protected override bool CanBeItemsInRelation(IModelElement fromElement, IModelElement toElement)
        {
            // A link is allowed only when at least one end is a category discriminator; two
            // entities, or any pair without a discriminator, are rejected here.
            if ((fromElement as Idef1xCategoryDiscriminator != null || toElement as Idef1xCategoryDiscriminator != null))
            {
                if (fromElement as Idef1xCategoryDiscriminator == null)
                {
                    // The discriminator is the target, so the source must be an entity; a
                    // discriminator-to-discriminator pair is handled in the other branch.
                    return fromElement as Idef1xEntity != null;
                }
                else
                {
                    // The source is a discriminator, so the target may be another discriminator or
                    // an entity.
                    return toElement as Idef1xCategoryDiscriminator != null || toElement as Idef1xEntity != null;
                }                
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Is this relation type symmetric with respect to the direction of distinction.
        /// </summary>
        /// <returns>
        /// True if it is symmetric, false if not.
        /// </returns>
        public override bool IsSymmetric()
        {
            // Returning true means the direction in which the two ends are picked carries no
            // meaning for this connector.
            return true;
        }

        public override IConcreteDiagramElement GetElement()
        {
            // Each call builds a fresh connector and model relation rather than reusing one.
            return this.CreateRelationship();
        }

        /// <summary>
        /// These two types must stay in step with the objects built in CreateRelationship.
        /// </summary>
        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xConnector);
        }

        public override Type GetElementType()
        {
            return typeof(Idef1xConnector);
        }
    }
}
