/*
 * Describes one permitted kind of connection in the metamodel: a source element type with an
 * optional stereotype, a target type with an optional stereotype, and the relationship type that
 * joins them. The constructors chain down to the fourteen-argument one, which stores every value;
 * the other overloads supply nulls and false for what they omit. After construction,
 * HideFromContextBar, SetPreferredDirection and SetIcon each return the same instance, so they can
 * be chained. GetPreferredPosition chooses between the configured direction and its opposite,
 * depending on which end the caller starts from.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Svg;
using System;

namespace ElleRen.Core.MetaModel
{
    public class AllowedTransition
    {
        /// <summary>
        /// Starts true, so a transition shows in the context bar until HideFromContextBar or the
        /// setter turns it off.
        /// </summary>
        private bool showInContextBar = true;
        /// <summary>
        /// The from/to types and stereotypes, the relationship type, the flags and the definition
        /// delegate are assigned only in the constructors and exposed through getters alone, so
        /// they cannot change after construction.
        /// </summary>
        private ElementType fromElement;
        private string fromStereotype;
        private ElementType toElement;
        private string toStereotype;
        private ElementType relationship;
        private bool isReversed;
        private bool isDefault;
        private int priority;
        private ElementAdditionalDefinitionDelegate relationshipDefinition;
        /// <summary>
        /// Stays null unless the overload that takes it is used or the property is assigned
        /// afterwards.
        /// </summary>
        private Func<Diagram, bool> allowanceFunc;
        private Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction;

        public string Id { get; set; }

        public string LocalizedName { get; set; }
        public string Name { get; set; }
        public AnyImage Icon { get; set; }

        public ElementType FromElement { get { return fromElement; } }
        public string FromStereotype {  get { return fromStereotype; } }
        public ElementType ToElement { get { return toElement; } }
        public string ToStereotype { get { return toStereotype; } }
        public ElementType Relationship { get { return relationship; } }

        public bool IsReversed { get { return isReversed; } }

        public bool IsDefault { get { return isDefault; } }

        public bool ShowInContextBar { get => showInContextBar; set => showInContextBar = value; }

        public int Priority { get => priority; set => priority = value; }

        /// <summary>
        /// No constructor assigns this, so it keeps the enum's default value until
        /// SetPreferredDirection or the setter changes it.
        /// </summary>
        public TransitionDirection PreferredDirection { get; set; }

        public ElementAdditionalDefinitionDelegate RelationshipDefinition { get { return relationshipDefinition; } }

        public Func<Diagram, bool> AllowanceFunc { get => allowanceFunc; set => allowanceFunc = value; }
        public Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> CreationAction { get => creationAction; set => creationAction = value; }
        /// <summary>
        /// Every other overload ends up here; Id, Name and LocalizedName go straight to the
        /// auto-properties, and everything else goes to the backing fields.
        /// </summary>
        public AllowedTransition(string id, string name, string localizedName, ElementType fromElement, string fromStereotype, ElementType toElement, string toStereotype, ElementType relationship, ElementAdditionalDefinitionDelegate relationshipDefinition, bool isReversed, bool isDefault, Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction, AnyImage icon, int priority)
        {
            Id = id;
            Name = name;
            LocalizedName = localizedName;
            this.fromElement = fromElement;
            this.fromStereotype = fromStereotype;
            this.toElement = toElement;
            this.toStereotype = toStereotype;
            this.relationship = relationship;
            this.isReversed = isReversed;
            this.isDefault = isDefault;
            this.relationshipDefinition = relationshipDefinition;
            this.creationAction = creationAction;
            this.Icon = icon;
            this.Priority = priority;
        }

        /// <summary>
        /// This overload passes an empty id down the chain and then replaces it in its own body,
        /// which runs after the chained constructor has finished.
        /// </summary>
        public AllowedTransition(string name, string localizedName, ElementType fromElement, string fromStereotype, ElementType toElement, string toStereotype, ElementType relationship, ElementAdditionalDefinitionDelegate relationshipDefinition, bool isReversed, bool isDefault, Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction, AnyImage icon, int priority)
            : this("", name, localizedName, fromElement, fromStereotype, toElement, toStereotype, relationship, relationshipDefinition, isReversed, isDefault, creationAction, icon, priority) 
        {
            // Joins, in this order, localizedName, "_", the from type's Id, the from stereotype,
            // "To", the to type's Id, the to stereotype, "With" and the relationship's Id, then
            // removes whitespace; for example "Uses", "Actor", "UseCase" and "Association" with
            // null stereotypes gives "Uses_ActorToUseCaseWithAssociation" plus whatever the helper
            // returns for the empty stereotypes. A null stereotype becomes "" before it reaches
            // the helper, but fromElement, toElement and relationship are dereferenced here, so
            // they must be non-null.
            Id = StringUtils.RemoveAllWhitespaces(localizedName + "_" + fromElement.Id + StringUtils.CapitalizeFirstLetterAndRestToLower(fromStereotype ?? "") + "To" + toElement.Id + StringUtils.CapitalizeFirstLetterAndRestToLower(toStereotype ?? "") + "With" + relationship.Id);
        }

        /// <summary>
        /// The shortest form sets no stereotypes, no relationship definition, no creation action
        /// and no icon, and both flags are false.
        /// </summary>
        public AllowedTransition(string name, string localizedName, ElementType fromElement, ElementType toElement, ElementType relationship, int priority)
            : this(name, localizedName, fromElement, null, toElement, null, relationship, null, false, false, null, null, priority)
        { }

        public AllowedTransition(string name, string localizedName, ElementType fromElement, ElementType toElement, ElementType relationship, Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction, AnyImage icon, int priority)
            : this(name, localizedName, fromElement, null, toElement, null, relationship, null, false, false, creationAction, icon, priority) { }

        /// <summary>
        /// This is the only constructor that sets allowanceFunc; it assigns it after the whole
        /// chain, including the generated Id, has run.
        /// </summary>
        public AllowedTransition(string name, string localizedName, ElementType fromElement, string fromStereotype, ElementType toElement, string toStereotype, ElementType relationship, ElementAdditionalDefinitionDelegate relationshipDefinition, bool isReversed, bool isDefault, Action<IConcreteDiagramElement, IConcreteDiagramElement, bool, ConcreteRelation> creationAction, AnyImage icon, Func<Diagram, bool> allowanceFunc, int priority)
            : this(name, localizedName, fromElement, fromStereotype, toElement, toStereotype, relationship, relationshipDefinition, isReversed, isDefault, creationAction, icon, priority)
        {
            this.allowanceFunc = allowanceFunc;
        }

        /// <summary>
        /// The check is an exact match between fromElement.Type and the runtime type of the
        /// caller's model element, so a subclass counts as the other end. If PreferredDirection is
        /// Down and the caller's element is not of that exact type, the result is Up.
        /// </summary>
        public TransitionDirection GetPreferredPosition(IConcreteDiagramElement from)
        {
            if (fromElement.Type == (from.ModelElement).GetType())
                return PreferredDirection;
            else
                return GetInvertedDirection(PreferredDirection);
        }

        /// <summary>
        /// Any value other than the four named directions, Default included, maps to Default.
        /// </summary>
        private TransitionDirection GetInvertedDirection(TransitionDirection preferredDirection)
        {
            switch (preferredDirection)
            {
                case TransitionDirection.Down: return TransitionDirection.Up;
                case TransitionDirection.Up: return TransitionDirection.Down;
                case TransitionDirection.Left: return TransitionDirection.Right;
                case TransitionDirection.Right: return TransitionDirection.Left;
                default: return TransitionDirection.Default;
            }
        }

        public AllowedTransition HideFromContextBar()
        {
            showInContextBar = false;
            return this;
        }

        public AllowedTransition SetPreferredDirection(TransitionDirection direction)
        {
            PreferredDirection = direction;
            return this;
        }

        public override string ToString()
        {
            return LocalizedName;
        }

        /// <summary>
        /// A null image is ignored and the current Icon is kept, yet the instance is still returned
        /// so a chain can continue.
        /// </summary>
        public AllowedTransition SetIcon(AnyImage anyImage)
        {
            if (anyImage == null)
                return this;

            this.Icon = anyImage;

            return this;
        }
    }
}
