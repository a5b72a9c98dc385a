/*
 * Reads and writes a UML final state held in an XMI document. The two static Load overloads either
 * accept what XmiElement.Load returns or build a new FinalState, which fills itself from XML in
 * LoadContent and writes itself back in SaveContent. Loading by name under a parent element treats
 * a lone attribute as a reference and a child element as full content. Each State, Vertex,
 * Namespace, NamedElement and Element feature is a public property, exposed again through explicit
 * interface members that forward to it. Saving writes the five boolean flags as attributes first,
 * then the base content, then child elements in a fixed order.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Holds every feature a UML state carries, even though a final state leaves most of them
    /// empty, so a round trip through LoadContent and SaveContent keeps whatever the source file
    /// contained.
    /// </summary>
    public class FinalState : XmiElement, IFinalState
    {
        /// <summary>
        /// Internal, so outside code gets instances only through the static Load overloads; the
        /// parent passed here becomes the owner of every child loaded later by LoadContent.
        /// </summary>
        internal FinalState(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its XMI kind before any content is loaded.
            XmiType = XmiType.UmlFinalState;
        }

        /// <summary>
        /// Loads the feature called name from a parent element, where the feature may appear either
        /// as a child element or as an attribute of the parent; returns null when the parent is
        /// null or carries neither form.
        /// </summary>
        public static IFinalState? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
        {
            if (parentXElem == null) {
                return null;
            }

            // XmiElement.Load is asked first; the as cast turns both a null result and an object
            // of some other element type into null, and either case falls through to building a
            // new FinalState below.
            var xmlElem = XmiElement.Load(file, owner, parentXElem, name) as IFinalState;

            // Three cases follow: no child element and no attribute gives null; an attribute alone
            // gives a reference-only instance; a child element gives a fully loaded instance, even
            // when an attribute of the same name is also present.
            if (xmlElem == null) {
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) == null) {
                    return null;
                }

                // The instance is created before the reference check, so the attribute case
                // returns an object whose XmiType is set but whose content properties keep their
                // defaults.
                xmlElem = new FinalState(file, owner);

                // A single attribute means it's a reference
                if (parentXElem.Element(name) == null &&
                    parentXElem.Attribute(name) != null) {
                    // The attribute's text is stored as a reference and the method returns at
                    // once, so LoadContent never runs for this instance.
                    xmlElem.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                    return xmlElem;
                }

                (xmlElem as FinalState)?.LoadContent(parentXElem.Element(name));
            }

            return xmlElem;
        }

        /// <summary>
        /// Loads a final state straight from its own element rather than by name under a parent; a
        /// null element gives null.
        /// </summary>
        public static IFinalState? Load(XmiFile file, XmiElement owner, XElement? xelem)
        {
            if (xelem == null) {
                return null;
            }

            // The same base lookup and cast as the named overload; only when it yields nothing
            // usable is a fresh instance built and filled from xelem.
            var xmlElem = XmiElement.Load(file, owner, xelem) as IFinalState;

            if (xmlElem == null) {
                xmlElem = new FinalState(file, owner);
                (xmlElem as FinalState)?.LoadContent(xelem);
            }

            return xmlElem;
        }

        /// <summary>
        /// Fills every property from xelem. A null element leaves all properties as they are,
        /// including the empty lists set by the property initializers.
        /// </summary>
        protected override void LoadContent(XElement? xelem)
        {
            if (xelem == null) {
                return;
            }

            // The base class loads its part first, so the assignments below are made after it and
            // win for any property both set.
            base.LoadContent(xelem);

            // Each LoadList call gets a factory lambda that forwards to the matching element
            // type's three-argument Load, passing this instance as parent, and the resulting list
            // replaces the property's initial empty list.
            Connection = LoadList(File, this, xelem, "connection",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return ConnectionPointReference.Load(file, parent, elem); });
            ConnectionPoint = LoadList(File, this, xelem, "connectionPoint",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Pseudostate.Load(file, parent, elem); });
            DeferrableTrigger = LoadList(File, this, xelem, "deferrableTrigger",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Trigger.Load(file, parent, elem); });
            DoActivity = Behavior.Load(File, this, xelem, "doActivity");
            Entry = Behavior.Load(File, this, xelem, "entry");
            Exit = Behavior.Load(File, this, xelem, "exit");
            // Whatever form these flags are read from, SaveContent writes all five back only as
            // attributes.
            IsComposite = xelem.GetAttributeOrElementValue("isComposite").GetBoolean();
            IsOrthogonal = xelem.GetAttributeOrElementValue("isOrthogonal").GetBoolean();
            IsSimple = xelem.GetAttributeOrElementValue("isSimple").GetBoolean();
            IsSubmachineState = xelem.GetAttributeOrElementValue("isSubmachineState").GetBoolean();
            // RedefinedState and RedefinitionContext are single values here; the list-typed
            // IRedefinableElement.RedefinitionContext view further down is built from this one
            // Classifier.
            RedefinedState = State.Load(File, this, xelem, "redefinedState");
            RedefinitionContext = Classifier.Load(File, this, xelem, "redefinitionContext");
            // The full namespace is needed because inside this class the simple name Region
            // resolves to the List<IRegion> property, not the element type; ElementImport,
            // PackageImport, Namespace and Container's loader below are qualified for the same
            // reason.
            Region = LoadList(File, this, xelem, "region", (file, parent, elem) =>
            { return ElleRen.Core.Xmi.Elements.Uml.Region.Load(file, parent, elem); });
            StateInvariant = Constraint.Load(File, this, xelem, "stateInvariant");
            Submachine = StateMachine.Load(File, this, xelem, "submachine");
            IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
            RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return RedefinableElement.Load(file, parent, elem); });
            ElementImport = LoadList(File, this, xelem, "elementImport", (file, parent, elem) =>
            { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
            ImportedMember = LoadList(File, this, xelem, "importedMember",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return PackageableElement.Load(file, parent, elem); });
            Member = LoadList(File, this, xelem, "member",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return NamedElement.Load(file, parent, elem); });
            OwnedMember = LoadList(File, this, xelem, "ownedMember",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return NamedElement.Load(file, parent, elem); });
            OwnedRule = LoadList(File, this, xelem, "ownedRule",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Constraint.Load(file, parent, elem); });
            PackageImport = LoadList(File, this, xelem, "packageImport", (file, parent, elem) =>
            { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
            Container = ElleRen.Core.Xmi.Elements.Uml.Region.Load(File, this, xelem, "container");
            Incoming = LoadList(File, this, xelem, "incoming",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Transition.Load(file, parent, elem); });
            Outgoing = LoadList(File, this, xelem, "outgoing",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Transition.Load(file, parent, elem); });
            ClientDependency = LoadList(File, this, xelem, "clientDependency",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Dependency.Load(file, parent, elem); });
            // Name and QualifiedName are read as plain strings, while NameExpression and Namespace
            // are loaded as elements owned by this instance.
            Name = xelem.GetAttributeOrElementValue("name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList(File, this, xelem, "ownedComment",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return Comment.Load(file, parent, elem); });
            OwnedElement = LoadList(File, this, xelem, "ownedElement",
                (XmiFile file, XmiElement parent, XElement? elem) =>
                    { return RedefinableElement.Load(file, parent, elem); });
            // Owner is loaded through RedefinableElement.Load, matching the IRedefinableElement
            // type of the property.
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// Writes the content of the element whose start tag the caller has already opened; the
        /// caller also closes it.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // Attributes come before base.SaveContent and every child element because
            // XmlTextWriter accepts attributes only while the current start tag is still open;
            // writing one after a child element throws InvalidOperationException.
            xw.WriteAttributeString("isComposite", IsComposite.BooleanToString());
            xw.WriteAttributeString("isOrthogonal", IsOrthogonal.BooleanToString());
            xw.WriteAttributeString("isSimple", IsSimple.BooleanToString());
            xw.WriteAttributeString("isSubmachineState", IsSubmachineState.BooleanToString());
            xw.WriteAttributeString("isLeaf", IsLeaf.BooleanToString());

            // Anything the base writes lands between the flag attributes and the child elements
            // below, so any attributes it writes still precede all child content.
            base.SaveContent(xw);

            // Lists go through SaveArray, while single-valued features use the null-conditional
            // call, so a null property writes no element at all.
            SaveArray(xw, "connection", Connection);
            SaveArray(xw, "connectionPoint", ConnectionPoint);
            SaveArray(xw, "deferrableTrigger", DeferrableTrigger);
            DoActivity?.Save(xw, "doActivity");
            Entry?.Save(xw, "entry");
            Exit?.Save(xw, "exit");
            RedefinedState?.Save(xw, "redefinedState");
            RedefinitionContext?.Save(xw, "redefinitionContext");
            SaveArray(xw, "region", Region);
            StateInvariant?.Save(xw, "stateInvariant");
            Submachine?.Save(xw, "submachine");
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            Container?.Save(xw, "container");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // QualifiedName is the one string property written directly, as a child element, and
            // only when it is not null, so a missing name is not turned into an empty element.
            if (QualifiedName != null) {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }

            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        /// <summary>
        /// Each explicit interface member up to the public properties forwards to the public
        /// property of the same name, so the interface view and the class view share one value;
        /// only IRedefinableElement.RedefinitionContext converts between forms.
        /// </summary>
        List<IConnectionPointReference> IState.Connection
        {
            get => Connection;
            set => Connection = value;
        }

        List<IPseudostate> IState.ConnectionPoint
        {
            get => ConnectionPoint;
            set => ConnectionPoint = value;
        }

        List<ITrigger> IState.DeferrableTrigger
        {
            get => DeferrableTrigger;
            set => DeferrableTrigger = value;
        }

        IBehavior IState.DoActivity
        {
            get => DoActivity;
            set => DoActivity = value;
        }

        IBehavior IState.Entry
        {
            get => Entry;
            set => Entry = value;
        }

        IBehavior IState.Exit
        {
            get => Exit;
            set => Exit = value;
        }

        bool IState.IsComposite
        {
            get => IsComposite;
            set => IsComposite = value;
        }

        bool IState.IsOrthogonal
        {
            get => IsOrthogonal;
            set => IsOrthogonal = value;
        }

        bool IState.IsSimple
        {
            get => IsSimple;
            set => IsSimple = value;
        }

        bool IState.IsSubmachineState
        {
            get => IsSubmachineState;
            set => IsSubmachineState = value;
        }

        IState IState.RedefinedState
        {
            get => RedefinedState;
            set => RedefinedState = value;
        }

        IClassifier IState.RedefinitionContext
        {
            get => RedefinitionContext;
            set => RedefinitionContext = value;
        }

        List<IRegion> IState.Region
        {
            get => Region;
            set => Region = value;
        }

        IConstraint IState.StateInvariant
        {
            get => StateInvariant;
            set => StateInvariant = value;
        }

        IStateMachine IState.Submachine
        {
            get => Submachine;
            set => Submachine = value;
        }

        bool IRedefinableElement.IsLeaf
        {
            get => IsLeaf;
            set => IsLeaf = value;
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get => RedefinedElement;
            set => RedefinedElement = value;
        }

        /// <summary>
        /// Maps the single RedefinitionContext to the list shape the interface demands.
        /// </summary>
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            // Each read builds a new one-item list, so adding to the returned list leaves the
            // stored value unchanged; when RedefinitionContext is null the list holds one null
            // item rather than none.
            get => new List<IClassifier>() { RedefinitionContext };
            // Only the first item is kept: setting [A, B] stores A and a later read returns [A];
            // an empty list stores null, and a null list makes FirstOrDefault throw
            // ArgumentNullException.
            set => RedefinitionContext = value.FirstOrDefault();
        }

        List<IElementImport> INamespace.ElementImport
        {
            get => ElementImport;
            set => ElementImport = value;
        }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get => ImportedMember;
            set => ImportedMember = value;
        }

        List<INamedElement> INamespace.Member
        {
            get => Member;
            set => Member = value;
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get => OwnedMember;
            set => OwnedMember = value;
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get => OwnedRule;
            set => OwnedRule = value;
        }

        List<IPackageImport> INamespace.PackageImport
        {
            get => PackageImport;
            set => PackageImport = value;
        }

        IRegion IVertex.Container
        {
            get => Container;
            set => Container = value;
        }

        List<ITransition> IVertex.Incoming
        {
            get => Incoming;
            set => Incoming = value;
        }

        List<ITransition> IVertex.Outgoing
        {
            get => Outgoing;
            set => Outgoing = value;
        }

        List<IDependency> INamedElement.ClientDependency
        {
            get => ClientDependency;
            set => ClientDependency = value;
        }

        string? INamedElement.Name
        {
            get => Name;
            set => Name = value;
        }

        IStringExpression? INamedElement.NameExpression
        {
            get => NameExpression;
            set => NameExpression = value;
        }

        INamespace? INamedElement.Namespace
        {
            get => Namespace;
            set => Namespace = value;
        }

        string? INamedElement.QualifiedName
        {
            get => QualifiedName;
            set => QualifiedName = value;
        }

        VisibilityKind? INamedElement.Visibility
        {
            get => Visibility;
            set => Visibility = value;
        }

        List<IComment> IElement.OwnedComment
        {
            get => OwnedComment;
            set => OwnedComment = value;
        }

        List<IRedefinableElement> IElement.OwnedElement
        {
            get => OwnedElement;
            set => OwnedElement = value;
        }

        IRedefinableElement? IElement.Owner
        {
            get => Owner;
            set => Owner = value;
        }

        /// <summary>
        /// List properties start empty so a newly built or reference-only instance never exposes a
        /// null collection; LoadContent replaces each list as a whole rather than adding to it.
        /// </summary>
        public List<IConnectionPointReference> Connection { get; set; } = new List<IConnectionPointReference>();

        public List<IPseudostate> ConnectionPoint { get; set; } = new List<IPseudostate>();

        public List<ITrigger> DeferrableTrigger { get; set; } = new List<ITrigger>();

        /// <summary>
        /// Single-valued features start as null and stay null unless LoadContent assigns them;
        /// SaveContent writes nothing for a null one.
        /// </summary>
        public IBehavior? DoActivity { get; set; }

        public IBehavior? Entry { get; set; }

        public IBehavior? Exit { get; set; }

        /// <summary>
        /// The flags default to false, and SaveContent writes all five on every save, default
        /// values included.
        /// </summary>
        public bool IsComposite { get; set; }

        public bool IsOrthogonal { get; set; }

        public bool IsSimple { get; set; }

        public bool IsSubmachineState { get; set; }

        public IState? RedefinedState { get; set; }

        /// <summary>
        /// The same value backs both IState.RedefinitionContext and the list-typed
        /// IRedefinableElement.RedefinitionContext.
        /// </summary>
        public IClassifier? RedefinitionContext { get; set; }

        public List<IRegion> Region { get; set; } = new List<IRegion>();

        public IConstraint? StateInvariant { get; set; }

        public IStateMachine? Submachine { get; set; }

        public bool IsLeaf { get; set; }

        public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();

        public List<IElementImport> ElementImport { get; set; } = new List<IElementImport>();

        public List<IPackageableElement> ImportedMember { get; set; } = new List<IPackageableElement>();

        public List<INamedElement> Member { get; set; } = new List<INamedElement>();

        public List<INamedElement> OwnedMember { get; set; } = new List<INamedElement>();

        public List<IConstraint> OwnedRule { get; set; } = new List<IConstraint>();

        public List<IPackageImport> PackageImport { get; set; } = new List<IPackageImport>();

        /// <summary>
        /// The Region that contains this vertex, loaded from the container feature; distinct from
        /// the Region list of regions the state itself owns.
        /// </summary>
        public IRegion? Container { get; set; }

        public List<ITransition> Incoming { get; set; } = new List<ITransition>();

        public List<ITransition> Outgoing { get; set; } = new List<ITransition>();

        public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();

        public IStringExpression? NameExpression { get; set; }

        public INamespace? Namespace { get; set; }

        public string? QualifiedName { get; set; }

        /// <summary>
        /// Visibility is loaded and saved as an element through VisibilityKind.Load and Save rather
        /// than as an attribute string.
        /// </summary>
        public VisibilityKind? Visibility { get; set; }

        public List<IComment> OwnedComment { get; set; } = new List<IComment>();

        public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();

        public IRedefinableElement? Owner { get; set; }
    }
}
