using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo when the attributes
    /// of the start and end roles of an association are changed
    /// </summary>
    public class SetUmlAssociationAttributesCommand : ChangeTrackedCommand
    {
        #region Fields
        private AttributeField oldFromAttribute;
        private AttributeField oldToAttribute;
        private AttributeField newFromAttribute;
        private AttributeField newToAttribute;
        private UmlAssociation relation;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the relation.
        /// </summary>
        /// <value>The relation.</value>
        public UmlAssociation Relation => relation;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SetUmlAssociationAttributesCommand"/> class.
        /// </summary>
        /// <param name="relation">The relation.</param>
        /// <param name="fromAttribute">From attribute.</param>
        /// <param name="toAttribute">To attribute.</param>
        public SetUmlAssociationAttributesCommand(UmlAssociation relation, AttributeField fromAttribute, AttributeField toAttribute)
            : base(relation)
        {
            this.relation = relation;
            newFromAttribute = fromAttribute;
            newToAttribute = toAttribute;
        }
        #endregion

        #region Methods
        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The old attribute objects are captured, but only their Uid values are written back
            // on undo.
            oldFromAttribute = Relation.StartRole.Attribute;
            oldToAttribute = Relation.EndRole.Attribute;

            // Roles are linked by attribute id, so each new attribute must be non-null to supply
            // its Uid.
            Relation.StartRole.AttributeID = newFromAttribute.Uid;
            Relation.EndRole.AttributeID = newToAttribute.Uid;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            // Undo dereferences the saved attributes, so a role that had no attribute at execute
            // time leaves nothing to restore from.
            Relation.StartRole.AttributeID = oldFromAttribute.Uid;
            Relation.EndRole.AttributeID = oldToAttribute.Uid;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo reapplies the new ids directly, without capturing the old attributes again.
            Relation.StartRole.AttributeID = newFromAttribute.Uid;
            Relation.EndRole.AttributeID = newToAttribute.Uid;
        }
        #endregion
    }
}
