/*
 * Models a UML state-machine region as an XMI element. Each UML feature has its own backing field:
 * the region's extended region, redefinition context, state, state machine, vertices and
 * transitions, plus the namespace, redefinable-element, named-element and element features. The
 * static Load overloads keep any IRegion that XmiElement.Load returns. Otherwise they build a new
 * Region, which either holds an attribute reference or is filled by LoadContent from a child
 * element. SaveContent writes the features back under the names LoadContent reads, and the
 * explicit interface members forward to the public properties, so both views share the same
 * fields.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    public class Region : XmiElement,
        IRegion
    {
        private IRegion _extendedRegion;

        public new IRegion ExtendedRegion
        {
            get { return _extendedRegion; }
            set { _extendedRegion = value; }
        }

        private IClassifier _redefinitionContext;

        /// <summary>
        /// Holds a single classifier, while the IRedefinableElement view further down exposes it as
        /// a list with exactly one entry.
        /// </summary>
        public new IClassifier RedefinitionContext
        {
            get { return _redefinitionContext; }
            set { _redefinitionContext = value; }
        }

        private IState _state;

        public IState State
        {
            get { return _state; }
            set { _state = value; }
        }

        private IStateMachine _stateMachine;

        public IStateMachine StateMachine
        {
            get { return _stateMachine; }
            set { _stateMachine = value; }
        }

        /// <summary>
        /// Starts as an empty list, but LoadContent replaces it with the list LoadList returns, so
        /// a reference taken before a load no longer tracks this region afterwards.
        /// </summary>
        private List<IVertex> _subvertex = new List<IVertex>();

        public List<IVertex> Subvertex
        {
            get { return _subvertex; }
            set { _subvertex = value; }
        }

        private List<ITransition> _transition = new List<ITransition>();

        public List<ITransition> Transition
        {
            get { return _transition; }
            set { _transition = value; }
        }

        //Inherited from Namespace

        private List<IElementImport> _elementImport = new List<IElementImport>();

        public new List<IElementImport> ElementImport
        {
            get { return _elementImport; }
            set { _elementImport = value; }
        }

        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();

        public new List<IPackageableElement> ImportedMember
        {
            get { return _importedMember; }
            set { _importedMember = value; }
        }

        private List<INamedElement> _member = new List<INamedElement>();

        public new List<INamedElement> Member
        {
            get { return _member; }
            set { _member = value; }
        }

        private List<INamedElement> _ownedMember = new List<INamedElement>();

        public new List<INamedElement> OwnedMember
        {
            get { return _ownedMember; }
            set { _ownedMember = value; }
        }

        private List<IConstraint> _ownedRule = new List<IConstraint>();

        public new List<IConstraint> OwnedRule
        {
            get { return _ownedRule; }
            set { _ownedRule = value; }
        }

        private List<IPackageImport> _packageImport = new List<IPackageImport>();

        public new List<IPackageImport> PackageImport
        {
            get { return _packageImport; }
            set { _packageImport = value; }
        }

        //Inherited from RedefinableElement

        private bool _isLeaf;

        /// <summary>
        /// Defaults to false and is the only feature this class writes itself as an XML attribute
        /// rather than through Save, SaveArray or WriteElementString.
        /// </summary>
        public bool IsLeaf
        {
            get { return _isLeaf; }
            set { _isLeaf = value; }
        }

        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> RedefinedElement
        {
            get { return _redefinedElement; }
            set { _redefinedElement = value; }
        }

        //Inherited from NamedElement

        private List<IDependency> _clientDependency = new List<IDependency>();

        public new List<IDependency> ClientDependency
        {
            get { return _clientDependency; }
            set { _clientDependency = value; }
        }
        private IStringExpression _nameExpression;

        public new IStringExpression NameExpression
        {
            get { return _nameExpression; }
            set { _nameExpression = value; }
        }
        private INamespace _namespace;

        public new INamespace Namespace
        {
            get { return _namespace; }
            set { _namespace = value; }
        }
        /// <summary>
        /// A plain string read from either an attribute or a child element named qualifiedName;
        /// SaveContent always writes it back as an element, and only when it is not null.
        /// </summary>
        private string _qualifiedName;

        public new string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        private VisibilityKind _visibility;

        public new VisibilityKind Visibility
        {
            get { return _visibility; }
            set { _visibility = value; }
        }

        //Inherited from  Element

        private List<IComment> _ownedComment = new List<IComment>();
        public List<IComment> OwnedComment
        {
            get { return _ownedComment; }
            set { _ownedComment = value; }
        }
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

        public List<IRedefinableElement> OwnedElement
        {
            get { return _ownedElement; }
            set { _ownedElement = value; }
        }
        private IRedefinableElement _owner;

        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly, such as the Load methods below, creates
        /// regions; the element is tagged XmiType.UmlRegion after the base constructor has run.
        /// </summary>
        internal Region(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            XmiType = XmiType.UmlRegion;
        }

        /// <summary>
        /// Resolves the feature called name under parentXElem. An IRegion from XmiElement.Load is
        /// kept as is; otherwise, with neither a child element nor an attribute of that name, the
        /// result is null. With only an attribute, as in extendedRegion="x", the new Region gets
        /// that value through SetReferenceFromAttribute and loads no content; with a child element
        /// it is parsed by LoadContent, and the element wins even when the attribute is also
        /// present.
        /// </summary>
        public static IRegion Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
            {
                return null;
            }
            // A non-null result of another type fails the as-cast too and falls through to
            // building a Region below.
            IRegion newObj = XmiElement.Load(file, owner, parentXElem, name) as IRegion;
            if (newObj == null)
            {
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                newObj = new Region(file, owner);
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                {
                    // XmlUtils.GetValue supplies the attribute's text; no nested content is read
                    // in this case.
                    newObj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Region)newObj).LoadContent(parentXElem.Element(name));
                }
            }
            return newObj;
        }

        /// <summary>
        /// Works on an element the caller has already selected, so there is no attribute form to
        /// fall back on: without an existing IRegion it always builds a new Region and fills it
        /// from xelem.
        /// </summary>
        public static IRegion Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            IRegion newObj = XmiElement.Load(file, owner, xelem) as IRegion;
            if (newObj == null)
            {
                newObj = new Region(file, owner);
                ((Region)newObj).LoadContent(xelem);
            }
            return newObj;
        }

        /// <summary>
        /// A null element leaves every feature as it was. base.LoadContent runs first, then each
        /// feature is read by its XMI name with this region passed as owner of nested objects;
        /// every name SaveContent writes is read back here.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            if (xelem == null)
            {
                return;
            }
            base.LoadContent(xelem);
            // Uses this class's own named Load, so a nested extended region follows the same
            // attribute-or-element rules as the region holding it.
            ExtendedRegion = Load(File, this, xelem, "extendedRegion");
            RedefinitionContext = Classifier.Load(File, this, xelem, "redefinitionContext");
            // Types are qualified with Uml. here and below because this class has properties of
            // the same names (State, StateMachine, Transition and others), and a plain simple name
            // would resolve to the property.
            State = Uml.State.Load(File, this, xelem, "state");
            StateMachine = Uml.StateMachine.Load(File, this, xelem, "stateMachine");
            Subvertex = LoadList<IVertex>(File, this, xelem, "subvertex", (file, parent, elem) => Vertex.Load(file, parent, elem));
            Transition = LoadList<ITransition>(File, this, xelem, "transition", (file, parent, elem) => Uml.Transition.Load(file, parent, elem));
            ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
            ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
            Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
            OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
            PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
            IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
            // Name is not declared in this class; it is inherited and set here from an attribute
            // or element called name.
            Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
            Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
            QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
            OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
            OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
            Owner = RedefinableElement.Load(File, this, xelem, "owner");
        }

        /// <summary>
        /// The caller must leave a start tag open on xw. isLeaf is written as an attribute before
        /// base.SaveContent because an XmlWriter accepts attributes only until element content
        /// begins. After that, single references are written only when set, and each list goes
        /// through SaveArray under its feature name.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            base.SaveContent(xw);
            // A null reference writes no element at all.
            ExtendedRegion?.Save(xw, "extendedRegion");
            RedefinitionContext?.Save(xw, "redefinitionContext");
            State?.Save(xw, "state");
            StateMachine?.Save(xw, "stateMachine");
            SaveArray(xw, "subvertex", Subvertex);
            SaveArray(xw, "transition", Transition);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
            // A null qualified name is skipped entirely rather than written as an empty element.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
        }

        //Inherited from Namespace
        List<IElementImport> INamespace.ElementImport
        {
            // This member and the explicit members below forward to the public properties, so
            // callers typed as an interface read and replace the same backing fields as callers
            // typed as Region.
            get { return ElementImport; }
            set { ElementImport = value; }
        }

        List<IPackageableElement> INamespace.ImportedMember
        {
            get { return ImportedMember; }
            set { ImportedMember = value; }
        }

        List<INamedElement> INamespace.Member
        {
            get { return Member; }
            set { Member = value; }
        }

        List<INamedElement> INamespace.OwnedMember
        {
            get { return OwnedMember; }
            set { OwnedMember = value; }
        }

        List<IConstraint> INamespace.OwnedRule
        {
            get { return OwnedRule; }
            set { OwnedRule = value; }
        }

        List<IPackageImport> INamespace.PackageImport
        {
            get { return PackageImport; }
            set { PackageImport = value; }
        }

        //Inherited from RedefinableElement
        bool IRedefinableElement.IsLeaf
        {
            get { return IsLeaf; }
            set { IsLeaf = value; }
        }

        List<IRedefinableElement> IRedefinableElement.RedefinedElement
        {
            get { return RedefinedElement; }
            set { RedefinedElement = value; }
        }

        List<IClassifier> IRedefinableElement.RedefinitionContext
        {
            // Builds a new one-entry list on each call, holding null when no context is set.
            // Changing the returned list does not change the region: Add(c) on it is lost by the
            // next get.
            get { return new List<IClassifier>() { RedefinitionContext }; }
            // Keeps only the first classifier: setting [a, b] stores a and drops b, an empty list
            // stores null, and a null list makes FirstOrDefault throw ArgumentNullException.
            set { RedefinitionContext = value.FirstOrDefault(); }
        }

        //Inherited from NamedElement
        List<IDependency> INamedElement.ClientDependency
        {
            get { return ClientDependency; }
            set { ClientDependency = value; }
        }

        /// <summary>
        /// Forwards to the inherited Name, which LoadContent fills from the name attribute or
        /// element.
        /// </summary>
        string INamedElement.Name
        {
            get { return Name; }
            set { Name = value; }
        }

        IStringExpression INamedElement.NameExpression
        {
            get { return NameExpression; }
            set { NameExpression = value; }
        }

        INamespace INamedElement.Namespace
        {
            get { return Namespace; }
            set { Namespace = value; }
        }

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

        //Inherited from Element
        List<IComment> IElement.OwnedComment
        {
            get { return OwnedComment; }
            set { OwnedComment = value; }
        }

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
    }
}
