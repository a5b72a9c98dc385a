using ElleRen.Core;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.ErdChen;
using ElleRen.Core.UserInterface;
using ElleRen.Core.Projecting;


namespace ElleRen.DiagramTools.ErdChenTools
{
    /// <summary>
    /// Represents a tool for creating <see cref="ErdChenParticipation"/> relations.
    /// </summary>
    /// <seealso cref="BaseTools.RelationTool"/>
    public class ErdChenParticipationTool : BaseTools.RelationTool
    {
        #region Fields
        private ErdChenParticipationType type;
        private string multiplicity;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the type of the tool.
        /// </summary>
        /// <value>Type of the tool</value>
        public ErdChenParticipationType Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// Gets or sets the multiplicity for the new relation.
        /// </summary>
        /// <value>The multiplicity.</value>
        public string Multiplicity
        {
            get { return this.multiplicity; }
            set { this.multiplicity = value; }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenParticipationTool"/> class with the
        /// specified tool type and multiplicity.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where this
        /// tool will be used.</param>
        /// <param name="type">Type of participation this tool will create.</param>
        /// <param name="multiplicity">Multiplicity of any new relation of this tool.</param>
        public ErdChenParticipationTool(SimDiagramControl control, ErdChenParticipationType type,
            string multiplicity) : base(control)
        {
            this.AllowTemporaryTools = false;
            this.type = type;
            // Multiplicity may be null when the two-argument constructor is used. It is copied to
            // each new relation unchanged.
            this.multiplicity = multiplicity;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ErdChenParticipationTool"/> class with the
        /// specified tool type and multiplicity.
        /// </summary>
        /// <param name="control">The <see cref="SimDiagramControl"/> where this
        /// tool will be used.</param>
        /// <param name="type">Type of participation this tool will create.</param>
        public ErdChenParticipationTool(SimDiagramControl control, ErdChenParticipationType type)
            : this(control, type, null)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CreateRelationship()"/>.
        /// </summary>
        public override ConcreteRelation CreateRelationship()
        {
            ErdChenParticipation newRelationship = new ErdChenParticipation(this.Control.Project, "");
            ConcreteRelation newItem = new ConcreteErdChenParticipation(newRelationship);
            // The current Type and Multiplicity are read at creation time, so changes to the tool
            // apply to the next relation only.
            newRelationship.ParticipationType = Type;
            newRelationship.Multiplicity = multiplicity;
            // A null or empty stereotype adds nothing.
            if (!string.IsNullOrEmpty(Stereotype))
            {
                newRelationship.Stereotypes.Add(Stereotype);
            }
            return newItem;
        }

        /// <summary>
        /// Overrides <see cref="BaseTools.RelationTool.CanBeItemInRelation"/>.
        /// </summary>
        protected override bool CanBeItemInRelation(ModelElement item)
        {
            // Each end must be an entity or a relationship. No pair rule is added here beyond the
            // base one.
            return item is ErdChenEntity || item is ErdChenRelationship;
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
            // Every call builds a new participation, never a cached one.
            return CreateRelationship();
        }

        /// <summary>
        /// Gets the type of the concrete element this tool can create.
        /// </summary>
        /// <returns>General type of the concrete element created by this tool.</returns>
        public override System.Type GetConcreteElementType()
        {
            return typeof(ConcreteErdChenParticipation);
        }

        /// <summary>
        /// Gets the type of the element this tool can create.
        /// </summary>
        /// <returns>General type of the element created by this tool.</returns>
        public override System.Type GetElementType()
        {
            return typeof(ErdChenParticipation);
        }
        #endregion
    }
}
