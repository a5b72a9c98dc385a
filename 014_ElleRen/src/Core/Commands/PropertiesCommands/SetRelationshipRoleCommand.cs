using System;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Diagramming;
using ElleRen.Types;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    /// <summary>
    /// This command controls the undo and redo for the ends of a relationship
    /// </summary>
    public class SetRelationshipRoleCommand : ChangeTrackedCommand
    {
        #region Fields
        private string oldRoleName;
        private string newRoleName;
        private string oldMultiplicity;
        private string newMultiplicity;
        private ElleRen.Core.DiagramItems.Uml.UmlAssociationNavigability oldNavigability;
        private ElleRen.Core.DiagramItems.Uml.UmlAssociationNavigability newNavigability;
        private ElleRen.Core.DiagramItems.Uml.UmlAggregationKind oldAssociationType;
        private ElleRen.Core.DiagramItems.Uml.UmlAggregationKind newAssociationType;
        private ElleRen.Types.VisibilityType newVisibilityType;
        private ElleRen.Types.VisibilityType oldVisibilityType;
        private bool oldIsOwned;
        private bool newIsOwned;
        private UmlAssociationRole role;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the role.
        /// </summary>
        /// <value>The role.</value>
        public UmlAssociationRole Role => role;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="SetRelationshipRoleCommand"/> class.
        /// </summary>
        /// <param name="role">The role.</param>
        /// <param name="roleName">Name of the role.</param>
        /// <param name="multiplicity">The multiplicity.</param>
        /// <param name="navigability">The navigability.</param>
        /// <param name="associationType">Type of the association.</param>
        /// <param name="visibilityType">Type of the visibility.</param>
        /// <param name="isOwned">if set to <c>true</c> [is owned].</param>
        public SetRelationshipRoleCommand(UmlAssociationRole role, string roleName, string multiplicity, UmlAssociationNavigability navigability, UmlAggregationKind associationType, ElleRen.Types.VisibilityType visibilityType, bool isOwned)
            : base(role.Attribute)
        {
            this.role = role;
            newRoleName = roleName;
            newMultiplicity = multiplicity;
            newNavigability = navigability;
            newAssociationType = associationType;
            newIsOwned = isOwned;

            // A null or LastUsed visibility is resolved here, once, so redo reapplies the same
            // concrete visibility rather than re-resolving it later.
            if (visibilityType == null || visibilityType == VisibilityType.LastUsed)
                newVisibilityType = LastUsedSettings.LastUsedOperationVisibility ?? VisibilityType.Private;
            else
                newVisibilityType = visibilityType;
        }
        #endregion

        #region Methods
        /// <summary>
        /// When overridden in a derived class, executes the specific command.
        /// </summary>
        protected override void SpecificExecute()
        {
            // The last used role visibility is updated on every execute and redo, but undo leaves
            // it unchanged.
            LastUsedSettings.LastUsedRoleVisibility = newVisibilityType;

            // All six old values are captured before any setter runs, so a setter with side
            // effects on another role property cannot corrupt the saved state.
            oldRoleName = Role.RoleName;
            oldMultiplicity = Role.Multiplicity;
            oldNavigability = Role.Navigability;
            oldAssociationType = Role.AssociationType;
            oldVisibilityType = Role.Visibility;
            oldIsOwned = Role.IsOwned;

            Role.RoleName = newRoleName;
            Role.Multiplicity = newMultiplicity;
            Role.Navigability = newNavigability;
            Role.AssociationType = newAssociationType;
            Role.Visibility = newVisibilityType;
            Role.IsOwned = newIsOwned;
        }

        /// <summary>
        /// Specifics the undo.
        /// </summary>
        protected override void SpecificUndo()
        {
            // Undo restores the properties in the same order execute set them.
            Role.RoleName = oldRoleName;
            Role.Multiplicity = oldMultiplicity;
            Role.Navigability = oldNavigability;
            Role.AssociationType = oldAssociationType;
            Role.Visibility = oldVisibilityType;
            Role.IsOwned = oldIsOwned;
        }

        /// <summary>
        /// Specifics the redo.
        /// </summary>
        protected override void SpecificRedo()
        {
            // Redo re-captures the old values from the role's current state before reapplying the
            // new ones.
            SpecificExecute();
        }
        #endregion
    }
}
