using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// A UML state read from and written to an XMI model file. Each feature is stored under an
    /// element or attribute whose name matches the string key used in LoadContent and SaveContent.
    /// Renaming a key on one side only breaks round trips with existing files.
    /// </summary>
    public class State : XmiElement, IState
    {
        #region public properties

        // Connection points that are defined for the state.
        public List<IConnectionPointReference> Connection
        {
            get { return _connection; }
            set { _connection = value; }
        }
        /// <summary>
        /// The list getters return the stored instance, so callers that add to a list change the
        /// state directly. The setters accept null, and the getter then returns null until a list
        /// is assigned again.
        /// </summary>
        private List<IConnectionPointReference> _connection = new List<IConnectionPointReference>();

        // Connection points that are defined for the state.
        public List<IPseudostate> ConnectionPoint
        {
            get { return _connectionPoint; }
            set { _connectionPoint = value; }
        }
        private List<IPseudostate> _connectionPoint = new List<IPseudostate>();

        // Triggers of the state that are deferred.
        public List<ITrigger> DeferrableTrigger
        {
            get { return _deferrableTrigger; }
            set { _deferrableTrigger = value; }
        }
        private List<ITrigger> _deferrableTrigger = new List<ITrigger>();

        // An optional behavior that is executed while being in the
        // state. The execution starts when this state is entered, and
        // stops either by itself, or, when the state is exited.
        //****Subsets Element::ownedElement
        //****end
        public IBehavior DoActivity
        {
            get { return _doActivity; }
            set { _doActivity = value; }
        }
        private IBehavior _doActivity;

        // An optional Behavior that is executed whenever this state is
        // entered regardless of the transition taken to reach the state.
        //****Subsets Element::ownedElement
        //****end
        public IBehavior Entry
        {
            get { return _entry; }
            set { _entry = value; }
        }
        private IBehavior _entry;

        // An optional Behavior that is executed whenever this state is
        // exited regardless of which transition was taken out of the
        // state.
        //****Subsets Element::ownedElement
        //****end
        public IBehavior Exit
        {
            get { return _exit; }
            set { _exit = value; }
        }
        private IBehavior _exit;

        // If isComposite is true then the state is a composite state.
        public bool IsComposite
        {
            get { return _isComposite; }
            set { _isComposite = value; }
        }
        private bool _isComposite;

        // If isOrthogonal is true then the state is an orthoginal
        // composite state.
        public bool IsOrthogonal
        {
            get { return _isOrthogonal; }
            set { _isOrthogonal = value; }
        }
        private bool _isOrthogonal;

        // If isSimple is true then the state is a simple state.
        public bool IsSimple
        {
            get { return _isSimple; }
            set { _isSimple = value; }
        }
        private bool _isSimple;

        // If isSubmachineState is true, then this state refers to
        // another state machine. This means that the other state machine
        // is type included in this state machine, submachine.
        public bool IsSubmachineState
        {
            get { return _isSubmachineState; }
            set { _isSubmachineState = value; }
        }
        private bool _isSubmachineState;

        // The state that this state redefines.
        //****Subsets RedefinableElement::redefinedElement
        //****end
        public IState RedefinedState
        {
            get { return _redefinedState; }
            set { _redefinedState = value; }
        }
        private IState _redefinedState;

        // The classifier in which this state is redefined.
        //****Subsets RedefinableElement::redefinitionContext
        //****ends
        public IClassifier RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }
        private IClassifier _redefinitionContext;

        // The regions owned directly by the state. Represents the
        // composite nature of a composite state.
        public List<IRegion> Region
        {
            get { return _region; }
            set { _region = value; }
        }
        private List<IRegion> _region = new List<IRegion>();

        // A condition that must be fulfilled by all configurations of the
        // submachine state if entered and by this state if final.
        //****Subsets Namespace::ownedRule
        //****end
        public IConstraint StateInvariant
        {
            get { return _stateInvariant; }
            set { _stateInvariant = value; }
        }
        private IConstraint _stateInvariant;

        // The state machines directly contained in the state.
        //****Subsets Element::ownedElement
        //****end
        public IStateMachine Submachine
        {
            get { return _submachine; }
            set { _submachine = value; }
        }
        private IStateMachine _submachine;

        #endregion
        
        #region public properties - RedefinableElement

        /// <summary>
        /// The public properties and the explicit interface members below share the same backing
        /// fields, so a value set through either view is seen by both.
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }
        
        // Indicates whether it is possible to further redefine a
        // RedefinableElement. If the value is true, then it is not possible
        // to further redefine the RedefinableElement. Note that this
        // property is preserved through package merge operations; that is,
        // the capability to redefine a RedefinableElement is encumbered
        // upon all merged elements.
        bool IRedefinableElement.IsLeaf
        {
            get { return IsLeaf; }
            set { IsLeaf = value; }
        }
        
        // Redefinable elements that are redefined by this redefinable
        // element.
        //****Subsets Element::ownedElement
        //****end
        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get { return RedefinedElement; }
            set { RedefinedElement = value; }
        }
        
        // The contexts that this element may be redefined from.
        //****Derived
        //****Union
        //****Subsets Element::owner
        //****end
        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            // A new one-element list is built on every read, so adding to the returned list does
            // not change this state. When no context is set, the list holds a single null entry
            // and its Count is still 1.
            get { return new List<IClassifier>(){RedefinitionContext}; }
            // Only the first context is kept. An empty list clears it and extra entries are
            // dropped. A null list makes FirstOrDefault throw ArgumentNullException.
            set { RedefinitionContext = value.FirstOrDefault(); }
        }

        #region Private Members
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        #endregion

        #endregion
        
        #region public properties - Namespace

        public List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        public List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        public List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        public List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        public List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        public List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }
        
        // References the ElementImports owned by the Namespace.
        //****Subsets Namespace::member
        //****Subsets Element::ownedElement
        //****end
        List<IElementImport> INamespace.ElementImport
        { get { return this.ElementImport; } set { this.ElementImport = value; } }
        
        // References the PackagableElements that are members of this
        // Namespace as a result of PackageImports.
        //****Derived
        //****subsets Namespace::member
        //****end
        List<IPackageableElement> INamespace.ImportedMember
        {
            get { return ImportedMember; }
            set { ImportedMember = value; }
        }
        
        // A collection of NamedElements identifiable within the
        // Namespace, either by being owned or by being introduced by
        // importing or inheritance.
        //****Derived
        //****Union
        //****end
        List<INamedElement> INamespace.Member
        {
            get { return Member; }
            set { Member = value; }
        }
        
        // A collection of NamedElements owned by the Namespace.
        //****Subsets Element::ownedElement
        //****ordered
        //****changeable
        //****end
        List<INamedElement> INamespace.OwnedMember
        {
            get { return OwnedMember; }
            set { OwnedMember = value; }
        }
        
        // Specifies a set of Constraints owned by this Namespace.
        //****Subsets Namespace::ownedMember
        //****Subsets Element::ownedElement
        //****end
        List<IConstraint> INamespace.OwnedRule
        {
            get { return OwnedRule; }
            set { OwnedRule = value; }
        }
        
        // PackageImports owned by the Namespace.
        //****Subsets Namespace::elementImport
        //****Subsets Element::ownedElement
        //****end
        List<IPackageImport> INamespace.PackageImport 
        { get { return this.PackageImport; } set { this.PackageImport = value; } }

        #endregion
        
        #region public properties - Vertex

        public IRegion Container
        {
            get { return _container; }
            set { _container = value; }
        }
        private IRegion _container;

        public List<ITransition> Incoming
        {
            get { return _incoming; }
            set { _incoming = value; }
        }

        public List<ITransition> Outgoing
        {
            get { return _outgoing; }
            set { _outgoing = value; }
        }
        
        // References the container of this vertex.
        //****Union
        IRegion IVertex.Container
        {
            get { return Container; }
            set { Container = value; }
        }
        
        // References the set of transitions whose target is this vertex.
        //****subsets Element::owner
        //****end
        List<ITransition> IVertex.Incoming
        {
            get { return Incoming; }
            set { Incoming = value; }
        }
        
        // References the set of transitions whose source is this vertex.
        //****subsets Element::owner
        //****end
        List<ITransition> IVertex.Outgoing
        {
            get { return Outgoing; }
            set { Outgoing = value; }
        }
        #endregion
        
        #region public properties - NamedElement

        public List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }

        public IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }
        private IStringExpression _nameExpression;

        public INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        private INamespace _namespace;

        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        private string _qualifiedName;

        public VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }
        private VisibilityKind _visibility;

        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }
        
        //A pattern (including possible wildcards) describing a set of
        //strings; instances of this set of strings may be used as the
        //names of member elements of the namespace in place of the
        //nameExpression.
        //***Derived
        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }
        
        //References the namespace that owns the named element.
        //***Derived
        //***Union
        INamespace INamedElement.Namespace 
        { get { return this.Namespace; } set { this.Namespace = value; } }
        
        string INamedElement.QualifiedName
        {
            get { return QualifiedName; }
            set { QualifiedName = value; }
        }
        
        VisibilityKind INamedElement.Visibility
        {
            get { return Visibility; }
            set { Visibility = value; }
        }

        #endregion

        #region public properties - Element

        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }
        private IRedefinableElement _owner;

        List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }
        
        //The Elements owned by this element.
        //***Subsets Element::ownedElement
        //***Union
        //***ordered
        //***Composite
        //***end
        List<IRedefinableElement> IElement.OwnedElement
        {
            get { return OwnedElement; }
            set { OwnedElement = value; }
        }
        
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }
        #endregion

        #region private fields
        //Vertex
        private List<ITransition> _incoming = new List<ITransition>();
        
        private List<ITransition> _outgoing = new List<ITransition>();

        //Namespace
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();

        //NamedElement
        private List<IDependency> _clientDependency = new List<IDependency>();

        //Element
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        #endregion
        /// <summary>
        /// Internal, so instances are created only by the Load methods or other code in this
        /// assembly. The element kind is set here, before any content is loaded into the new state.
        /// </summary>
        internal State(XmiFile file, XmiElement parent) : base(file, parent) 
        {
            XmiType = XmiType.UmlState;
        }

        /// <summary>
        /// Loads the member called name under parentXElem. A child element holds the full state,
        /// while an attribute alone holds only a reference, so the same member can arrive in either
        /// form. Returns null when parentXElem is null or neither form is present, which leaves
        /// optional members unset.
        /// </summary>
        public new static IState Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            //Even though this is a State, it could have been referenced as a connection point!
            if (parentXElem == null)
                //Not in the model.
                return null;
            // A result that is not an IState becomes null here, so it is discarded and a new State
            // is built from the XML below.
            IState state = XmiElement.Load(file, owner, parentXElem, name) as IState;
            if (state == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                    //Not in the model.
                    return null;

                state = new State(file, owner);
                // If both a child element and an attribute carry the name, the element is loaded
                // and the attribute is ignored.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                    state.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else
                    ((State)state).LoadContent(parentXElem.Element(name));
            }
            return state;
        }

        /// <summary>
        /// Loads from an element the caller has already picked out. Unlike the overload above,
        /// there is no attribute reference form here.
        /// </summary>
        public new static IState Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
                //Not in the model.
                return null;
            IState state = XmiElement.Load(file, owner, xelem) as IState;
            if (state == null)
            {
                state = new State(file, owner);
                ((State)state).LoadContent(xelem);
            }
            return state;
        }

        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves every property at the value it had before.
            if (xelem == null)
                return;
            base.LoadContent(xelem);

            // Every property is reassigned rather than appended to, so loading into an existing
            // state replaces its lists and single members.
            Connection = LoadList<IConnectionPointReference>(File, this, xelem, "connection", (file, parent, elem) => ConnectionPointReference.Load(file, parent, elem));
            ConnectionPoint = LoadList<IPseudostate>(File, this, xelem, "connectionPoint", (file, parent, elem) => Pseudostate.Load(file, parent, elem));
            DeferrableTrigger = LoadList<ITrigger>(File, this, xelem, "deferrableTrigger", (file, parent, elem) => Trigger.Load(file, parent, elem));
            DoActivity = Behavior.Load(File, this, xelem, "doActivity");
            Entry = Behavior.Load(File, this, xelem, "entry");
            Exit = Behavior.Load(File, this, xelem, "exit");
            // Each flag may be stored either as an attribute or as a child element, and both forms
            // are read the same way.
            IsComposite = XmlUtils.GetAttributeOrElementValue(xelem, "isComposite").GetBoolean();
            IsOrthogonal = XmlUtils.GetAttributeOrElementValue(xelem, "isOrthogonal").GetBoolean();
            IsSimple = XmlUtils.GetAttributeOrElementValue(xelem, "isSimple").GetBoolean();
            IsSubmachineState = XmlUtils.GetAttributeOrElementValue(xelem, "isSubmachineState").GetBoolean();
            // The unqualified Load is this class's own static overload, so a redefined state may
            // be given either inline or as an attribute reference.
            RedefinedState = Load(File, this, xelem, "redefinedState");
            RedefinitionContext = Classifier.Load(File, this, xelem, "redefinitionContext");
            // Region, ElementImport, PackageImport and Namespace are named with the full namespace
            // because inside this class the bare names resolve to the properties of the same name,
            // not to the types.
            Region = LoadList<IRegion>(File, this, xelem, "region", (file, parent, elem) => Xmi.Elements.Uml.Region.Load(file, parent, elem) as IRegion);
            StateInvariant = Constraint.Load(File, this, xelem, "stateInvariant");
            Submachine = StateMachine.Load(File, this, xelem, "submachine");
            IsLeaf = XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf").GetBoolean();
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
            Container = Xmi.Elements.Uml.Region.Load(File, this, xelem, "container");
            Incoming = LoadList<ITransition>(File, this, xelem, "incoming", (file, parent, elem) => Transition.Load(file, parent, elem));
            Outgoing = LoadList<ITransition>(File, this, xelem, "outgoing", (file, parent, elem) => Transition.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
            // Name is assigned after the base load, so the value read here takes precedence over
            // anything set there.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }
        
        /// <summary>
        /// Writes this state's features under the element the caller has opened. Flags become
        /// attributes, and lists and single members become child elements. A single member is
        /// written only when it is set and also implements IXmiElement. A value of any other
        /// implementation of its interface is skipped without error.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The flags are written before base.SaveContent and every child element because
            // XmlTextWriter only accepts attributes while the start tag is still open. Once
            // element content has been written, WriteAttributeString throws
            // InvalidOperationException. All five flags are always written, including false ones.
            xw.WriteAttributeString("isComposite", XmlUtils.BooleanToString(_isComposite));
            xw.WriteAttributeString("isOrthogonal", XmlUtils.BooleanToString(_isOrthogonal));
            xw.WriteAttributeString("isSimple", XmlUtils.BooleanToString(_isSimple));
            xw.WriteAttributeString("isSubmachineState", XmlUtils.BooleanToString(_isSubmachineState));
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            SaveArray(xw, "connection", Connection);
            SaveArray(xw, "connectionPoint", ConnectionPoint);
            SaveArray(xw, "deferrableTrigger", DeferrableTrigger);
            (DoActivity as IXmiElement)?.Save(xw, "doActivity");
            (Entry as IXmiElement)?.Save(xw, "entry");
            (Exit as IXmiElement)?.Save(xw, "exit");
            (RedefinedState as IXmiElement)?.Save(xw, "redefinedState");
            (RedefinitionContext as IXmiElement)?.Save(xw, "redefinitionContext");
            SaveArray(xw, "region", Region);
            (StateInvariant as IXmiElement)?.Save(xw, "stateInvariant");
            (Submachine as IXmiElement)?.Save(xw, "submachine");
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            (Container as IXmiElement)?.Save(xw, "container");
            SaveArray(xw, "incoming", Incoming);
            SaveArray(xw, "outgoing", Outgoing);
            SaveArray(xw, "clientDependency", ClientDependency);
            (NameExpression as IXmiElement)?.Save(xw, "nameExpression");
            (Namespace as IXmiElement)?.Save(xw, "namespace");
            // A null qualified name is left out, but an empty string is still written as an empty
            // element.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility is written only when it has been set, so a state never given one has no
            // visibility element.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            (Owner as IXmiElement)?.Save(xw, "owner");
        }
        
    }
}
