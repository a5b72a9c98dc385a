/*
 * Builds IDEF1X connectors for the diagram editor by wrapping a new Idef1xConnector model element
 * in a ConcreteIdef1xConnector and tagging it with the tool's stereotype when one is set, while
 * restricting which element pairs it may join.
 */
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdIDEF1X;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.BaseTools;

namespace ElleRen.DiagramTools.ErdIdef1xTools
{
    ///<summary>
    ///Tool to create concrete Idef1x connector (relation).
    ///</summary>
    public class Idef1xConnectorTool : RelationTool
    {
        public Idef1xConnectorTool(SimDiagramControl control) : base(control)
        {
        }

        public Idef1xConnectorTool(SimDiagramControl control, string stereotype)
            : base(control, stereotype)
        {
        }

        public override ConcreteRelation CreateRelationship()
        {
            var idef1xRelation = new Idef1xConnector(Control.Project, "");
            ConcreteRelation c = new ConcreteIdef1xConnector(idef1xRelation);
            // A null or empty stereotype leaves the connector untagged.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                idef1xRelation.Stereotypes.Add(Stereotype);
            }
            return c;
        }

        public override bool IsSymmetric()
        {
            return true;
        }

        public override ConcreteDiagramItem GetElement()
        {
            // Each call builds a fresh connector through CreateRelationship.
            return CreateRelationship();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteIdef1xConnector);
        }

        public override System.Type GetElementType()
        {
            return typeof(Idef1xConnector);
        }
        /// <summary>
        /// At least one end must be a category discriminator; a discriminator start accepts a
        /// discriminator or entity end, and any other start must be an entity, so
        /// entity-to-discriminator passes while entity-to-entity fails.
        /// </summary>
        protected override bool CanBeItemsInRelation(ModelElement fromElement, ModelElement toElement)
        {
            if ((fromElement is Idef1xCategoryDiscriminator) || (toElement is Idef1xCategoryDiscriminator))
            {
                if (!(fromElement is Idef1xCategoryDiscriminator)) return (fromElement is Idef1xEntity);

                return (toElement is Idef1xCategoryDiscriminator) || (toElement is Idef1xEntity);
            }
            return false;
        }
    }
}
