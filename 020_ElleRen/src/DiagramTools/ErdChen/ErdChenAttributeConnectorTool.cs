/*
 * Draws connector links in a Chen-style ER diagram that join an attribute to an entity or to
 * another attribute. CreateRelationship creates the connector model element with an empty name,
 * wraps it in its diagram element and applies the tool's stereotype. The two CanBe checks limit
 * which endpoints are accepted, and IsSymmetric reports the link as undirected.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.ErdChen
{
    /// <summary>
    /// This class describes the tool which is used for creation of link type.
    /// </summary>
    public class ErdChenAttributeConnectorTool : RelationTool
    {
        /// <summary>
        /// Initializes a new instance of the ErdChenAttributeConnectorTool class.
        /// </summary>
        /// <param name="canvas">The drawing area.</param>
        public ErdChenAttributeConnectorTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
            : base(canvas, definition, parameters)
        {
            // Temporary tools are turned off for this tool.
            AllowTemporaryTools = false;
        }

        private ErdChenParticipationType type;
        public ErdChenParticipationType Type
        {
            get { return type; }
            set { type = value; }
        }

        private string startMultiplicity;
        public string StartMultiplicity
        {
            get { return startMultiplicity; }
            set { startMultiplicity = value; }
        }

        private string endMultiplicity;
        public string EndMultiplicity
        {
            get { return endMultiplicity; }
            set { endMultiplicity = value; }
        }

        public override Core.DiagramItems.Concrete.ConcreteRelation CreateRelationship()
        {
            // The connector starts with an empty name, and AddStereotypeTo applies the stereotype
            // to the model element before the diagram element is returned.
            ErdChenAttributeConnector connector = new ErdChenAttributeConnector(Canvas.Project, "");
            ConcreteErdChenAttributeConnector concreteConnector = new ConcreteErdChenAttributeConnector(connector);
            AddStereotypeTo(connector);
            return concreteConnector;
        }

        /// <summary>
        /// Accepts a pair only when the base check passes and at least one end is an
        /// ErdChenAttribute. Entity to entity is rejected, while entity to attribute and attribute
        /// to attribute are allowed.
        /// </summary>
        protected override bool CanBeItemsInRelation(Core.Projecting.IModelElement fromElement, Core.Projecting.IModelElement toElement)
        {
            return base.CanBeItemsInRelation(fromElement, toElement) &&
                (fromElement is ErdChenAttribute || toElement is ErdChenAttribute);
        }

        /// <summary>
        /// A single endpoint may be a Chen entity or a Chen attribute, and the pair rule above
        /// narrows the combinations.
        /// </summary>
        protected override bool CanBeItemInRelation(Core.Projecting.IModelElement item)
        {
            return item is ErdChenEntity ||
                item is ErdChenAttribute;
        }

        /// <summary>
        /// Determines whether the tool's direction is symmetric.
        /// </summary>
        /// <returns>True if symmetric; otherwise, false.</returns>
        public override bool IsSymmetric()
        {
            // Reports the connector as symmetric whatever its multiplicity fields hold.
            return true;
        }

        public override Core.Projecting.IConcreteDiagramElement GetElement()
        {
            // Builds a new connector on every call.
            return CreateRelationship();
        }

        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenAttributeConnector);
        }

        public override System.Type GetElementType()
        {
            return typeof(ErdChenAttributeConnector);
        }
    }
}
