using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;


namespace ElleRen.DiagramTools.ErdChenTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ErdChenAttributeConnector"/> relations.
    /// </summary>
    public class ErdChenAttributeConnectorTool : BaseTools.RelationTool
    {
        #region Fields
        private ErdChenParticipationType type;

        private string startMultiplicity = null;
        private string endMultiplicity = null;
        #endregion

        /// <summary>
        /// Gets or sets the participation type of the tool.
        /// </summary>
        /// <value>Type of the tool.</value>
        public ErdChenParticipationType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        public string StartMultiplicity
        {
            get { return this.startMultiplicity; }
            set { this.startMultiplicity = value; }
        }

        public string EndMultiplicity
        {
            get { return this.endMultiplicity; }
            set { this.endMultiplicity = value; }
        }

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenAttributeConnectorTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public ErdChenAttributeConnectorTool(SimDiagramControl control, string stereotype)
            : base(control, stereotype)
        {
            // Both constructors disable temporary tools, because the one-argument constructor
            // chains to this one.
            this.AllowTemporaryTools = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenAttributeConnectorTool"/> class with the
        /// specified parameters.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where the
        /// tool will be currently used.</param>
        public ErdChenAttributeConnectorTool(SimDiagramControl control)
            : this(control, null)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CreateRelationship()"/>.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            ErdChenAttributeConnector newItem = new ErdChenAttributeConnector(this.Control.Project, "");
            // The concrete wrapper holds newItem, so a stereotype added after wrapping still
            // applies to the relation that is returned.
            ConcreteRelation concreteItem = new ConcreteErdChenAttributeConnector(newItem);
            if (!string.IsNullOrEmpty(this.Stereotype))
            {
                newItem.Stereotypes.Add(this.Stereotype);
            }
            return concreteItem;
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CanBeItemsInRelation"/>.
        /// </summary>
        protected override bool CanBeItemsInRelation(ModelElement fromElement, ModelElement toElement)
        {
            // At least one end must be an ErdChenAttribute. With the per-item rule below, this
            // allows attribute–entity and attribute–attribute links, but never entity–entity.
            return base.CanBeItemsInRelation(fromElement, toElement) &&
                (fromElement is ErdChenAttribute || toElement is ErdChenAttribute);
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CanBeItemInRelation(ModelElement)"/>.
        /// </summary>
        protected override bool CanBeItemInRelation(ModelElement item)
        {
            // Only entities and attributes can be either end of the connector.
            return item is ErdChenEntity || item is ErdChenAttribute;
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.IsSymmetric"/>.
        /// </summary>
        public override bool IsSymmetric()
        {
            return true;
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.GetElement"/>.
        /// </summary>
        public override ConcreteDiagramItem GetElement()
        {
            // Every call builds a new relation, never a cached one.
            return CreateRelationship();
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenAttribute);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(ErdChenAttribute);
        }
        #endregion
    }
}
