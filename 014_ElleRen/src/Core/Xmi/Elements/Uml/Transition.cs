/*
 * Models a UML state-machine transition as an XMI element. It holds the transition's own links
 * (container region, effect, guard, kind, redefined transition, redefinition context, source and
 * target vertex, triggers) and the namespace, redefinable, named-element and element data that a
 * transition also carries. The static Load methods either reuse what XmiElement.Load returns or
 * build a new Transition. A new Transition is then filled from XML by LoadContent or, when only an
 * attribute is present, turned into a reference by SetReferenceFromAttribute. LoadContent and
 * SaveContent walk the same members in nearly the same order, reading and writing through explicit
 * interface properties that forward to the public properties and their backing fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using GarreTix.Common.Utils;

using System.Xml.Linq;




using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Each interface this class takes part in is implemented twice: once as public properties over
/// private fields, and once as explicit members that just forward to them. Reads and writes through
/// either path therefore reach the same field.
/// </summary>
public class Transition : XmiElement, ITransition
{
    #region Fields

    /// <summary>
    /// The list fields start empty, so a Transition that has only been constructed exposes empty
    /// lists rather than null; LoadContent replaces each list with whatever LoadList returns.
    /// </summary>
    private List<ITrigger> _trigger = [];

    private List<IElementImport> _elementImport = [];

    private List<IPackageableElement> _importedMember = [];

    private List<INamedElement> _member = [];

    private List<INamedElement> _ownedMember = [];

    private List<IConstraint> _ownedRule = [];

    private List<IPackageImport> _packageImport = [];

    private List<IRedefinableElement> _redefinedElement = [];

    private List<IDependency> _clientDependency = [];

    private List<IComment> _ownedComment = [];

    private List<IRedefinableElement> _ownedElement = [];

    /// <summary>
    /// Defaults to false; SaveContent writes it as the isLeaf attribute whether or not it was ever
    /// loaded.
    /// </summary>
    private bool _isLeaf;

    /// <summary>
    /// Null until LoadContent finds a nameExpression; SaveContent writes nothing for it while it
    /// stays null.
    /// </summary>
    private IStringExpression _nameExpression;

    private INamespace _namespace;

    /// <summary>
    /// Null unless loaded; SaveContent only emits a qualifiedName element when this is not null.
    /// </summary>
    private string _qualifiedName;

    /// <summary>
    /// A reference to a VisibilityKind object, so it can be null; SaveContent skips it through the
    /// null-conditional call.
    /// </summary>
    private VisibilityKind _visibility;

    private IRedefinableElement _owner;

    #region ITransition Interface Properties

    /// <summary>
    /// The region that holds this transition, read from the "container" child or attribute; the
    /// setter accepts any value, including null, with no check.
    /// </summary>
    public IRegion Container
    {
        get
        {
            return _container;
        }
        set
        {
            _container = value;
        }
    }
    #region ITransition Interface Fields

    private IRegion _container;

    #endregion
    /// <summary>
    /// Behavior run when the transition fires, loaded from "effect"; a null value makes SaveContent
    /// leave the element out.
    /// </summary>
    public IBehavior Effect
    {
        get
        {
            return _effect;
        }
        set
        {
            _effect = value;
        }
    }
    #region ITransition Interface Fields

    private IBehavior _effect;

    #endregion
    /// <summary>
    /// Constraint read from "guard"; null means no guard element is saved.
    /// </summary>
    public IConstraint Guard
    {
        get
        {
            return _guard;
        }
        set
        {
            _guard = value;
        }
    }
    #region ITransition Interface Fields

    private IConstraint _guard;

    #endregion
    /// <summary>
    /// Holds whatever TransitionKind.Parse returned, so it is null when the text is missing or does
    /// not match one of the registered kind names, and SaveContent then writes no kind element.
    /// </summary>
    public TransitionKind Kind
    {
        get
        {
            return _kind;
        }
        set
        {
            _kind = value;
        }
    }
    #region ITransition Interface Fields

    private TransitionKind _kind;

    #endregion
    /// <summary>
    /// Loaded recursively through Transition.Load with this transition as owner, so a nested
    /// transition element becomes a child Transition and an attribute becomes a reference.
    /// </summary>
    public ITransition RedefinedTransition
    {
        get
        {
            return _redefinedTransition;
        }
        set
        {
            _redefinedTransition = value;
        }
    }
    #region ITransition Interface Fields

    private ITransition _redefinedTransition;

    #endregion
    /// <summary>
    /// Single stored value; the IRedefinableElement view wraps it in a list of one.
    /// </summary>
    public IClassifier RedefinitionContext
    {
        get
        {
            return _redefinitionContext;
        }
        set
        {
            _redefinitionContext = value;
        }
    }
    #region ITransition Interface Fields

    private IClassifier _redefinitionContext;

    #endregion
    /// <summary>
    /// Source and Target are set independently; nothing here checks that either vertex belongs to
    /// Container.
    /// </summary>
    public IVertex Source
    {
        get
        {
            return _source;
        }
        set
        {
            _source = value;
        }
    }
    #region ITransition Interface Fields

    private IVertex _source;

    #endregion
    public IVertex Target
    {
        get
        {
            return _target;
        }
        set
        {
            _target = value;
        }
    }
    #region ITransition Interface Fields

    private IVertex _target;

    #endregion
    /// <summary>
    /// The setter replaces the whole list object, so callers holding the old list no longer see
    /// later changes.
    /// </summary>
    public List<ITrigger> Trigger
    {
        get
        {
            return _trigger;
        }
        set
        {
            _trigger = value;
        }
    }
    #endregion
    #region INamespace Interface Properties

    public List<IElementImport> ElementImport
    {
        get
        {
            return _elementImport;
        }
        set
        {
            _elementImport = value;
        }
    }
    public List<IPackageableElement> ImportedMember
    {
        get
        {
            return _importedMember;
        }
        set
        {
            _importedMember = value;
        }
    }
    public List<INamedElement> Member
    {
        get
        {
            return _member;
        }
        set
        {
            _member = value;
        }
    }
    public List<INamedElement> OwnedMember
    {
        get
        {
            return _ownedMember;
        }
        set
        {
            _ownedMember = value;
        }
    }
    public List<IConstraint> OwnedRule
    {
        get
        {
            return _ownedRule;
        }
        set
        {
            _ownedRule = value;
        }
    }
    public List<IPackageImport> PackageImport
    {
        get
        {
            return _packageImport;
        }
        set
        {
            _packageImport = value;
        }
    }
    /// <summary>
    /// The explicit INamespace members forward to the public properties above; LoadContent and
    /// SaveContent go through these interface members, so both paths stay in step.
    /// </summary>
    List<IElementImport> INamespace.ElementImport
    {
        get
        {
            return ElementImport;
        }
        set
        {
            ElementImport = value;
        }
    }
    List<IPackageableElement> INamespace.ImportedMember
    {
        get
        {
            return ImportedMember;
        }
        set
        {
            ImportedMember = value;
        }
    }
    List<INamedElement> INamespace.Member
    {
        get
        {
            return Member;
        }
        set
        {
            Member = value;
        }
    }
    List<INamedElement> INamespace.OwnedMember
    {
        get
        {
            return OwnedMember;
        }
        set
        {
            OwnedMember = value;
        }
    }
    List<IConstraint> INamespace.OwnedRule
    {
        get
        {
            return OwnedRule;
        }
        set
        {
            OwnedRule = value;
        }
    }
    List<IPackageImport> INamespace.PackageImport
    {
        get
        {
            return PackageImport;
        }
        set
        {
            PackageImport = value;
        }
    }
    #endregion
    #region IRedefinableElement Interface Properties

    /// <summary>
    /// Loaded from the isLeaf attribute or element through XmlUtils.GetBoolean.
    /// </summary>
    public bool IsLeaf
    {
        get
        {
            return _isLeaf;
        }
        set
        {
            _isLeaf = value;
        }
    }
    public List<IRedefinableElement> RedefinedElement
    {
        get
        {
            return _redefinedElement;
        }
        set
        {
            _redefinedElement = value;
        }
    }
    bool IRedefinableElement.IsLeaf
    {
        get
        {
            return IsLeaf;
        }
        set
        {
            IsLeaf = value;
        }
    }
    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get
        {
            return RedefinedElement;
        }
        set
        {
            RedefinedElement = value;
        }
    }
    /// <summary>
    /// Adapts the single RedefinitionContext to the list the interface expects. The getter builds a
    /// new one-item list on each call, so adding to it does not change the transition, and when
    /// RedefinitionContext is null the list still holds one entry, a null. The setter keeps only
    /// the first item: [a, b] stores a and drops b, an empty list stores null, and a null list
    /// makes FirstOrDefault throw ArgumentNullException.
    /// </summary>
    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get
        {
            return [RedefinitionContext];
        }
        set
        {
            RedefinitionContext = value.FirstOrDefault();
        }
    }
    #endregion
    #region INamedElement Interface Properties

    /// <summary>
    /// Dependencies in which this transition is the client, loaded from "clientDependency" entries.
    /// </summary>
    public List<IDependency> ClientDependency
    {
        get
        {
            return _clientDependency;
        }
        set
        {
            _clientDependency = value;
        }
    }
    public IStringExpression NameExpression
    {
        get
        {
            return _nameExpression;
        }
        set
        {
            _nameExpression = value;
        }
    }
    public INamespace Namespace
    {
        get
        {
            return _namespace;
        }
        set
        {
            _namespace = value;
        }
    }
    public string QualifiedName
    {
        get
        {
            return _qualifiedName;
        }
        set
        {
            _qualifiedName = value;
        }
    }
    public VisibilityKind Visibility
    {
        get
        {
            return _visibility;
        }
        set
        {
            _visibility = value;
        }
    }
    List<IDependency> INamedElement.ClientDependency
    {
        get
        {
            return ClientDependency;
        }
        set
        {
            ClientDependency = value;
        }
    }
    /// <summary>
    /// Name is not declared in this class; this forwards to the Name member inherited from
    /// XmiElement.
    /// </summary>
    string INamedElement.Name
    {
        get
        {
            return Name;
        }
        set
        {
            Name = value;
        }
    }
    IStringExpression INamedElement.NameExpression
    {
        get
        {
            return NameExpression;
        }
        set
        {
            NameExpression = value;
        }
    }
    INamespace INamedElement.Namespace
    {
        get
        {
            return Namespace;
        }
        set
        {
            Namespace = value;
        }
    }
    string INamedElement.QualifiedName
    {
        get
        {
            return QualifiedName;
        }
        set
        {
            QualifiedName = value;
        }
    }
    VisibilityKind INamedElement.Visibility
    {
        get
        {
            return Visibility;
        }
        set
        {
            Visibility = value;
        }
    }
    #endregion
    #region IElement Interface Properties

    /// <summary>
    /// The element-level properties below are loaded last and saved last.
    /// </summary>
    public List<IComment> OwnedComment
    {
        get
        {
            return _ownedComment;
        }
        set
        {
            _ownedComment = value;
        }
    }
    public List<IRedefinableElement> OwnedElement
    {
        get
        {
            return _ownedElement;
        }
        set
        {
            _ownedElement = value;
        }
    }
    /// <summary>
    /// Read from the "owner" element or attribute in LoadContent, and separate from the parent
    /// XmiElement passed to the constructor.
    /// </summary>
    public IRedefinableElement Owner
    {
        get
        {
            return _owner;
        }
        set
        {
            _owner = value;
        }
    }
    List<IComment> IElement.OwnedComment
    {
        get
        {
            return OwnedComment;
        }
        set
        {
            OwnedComment = value;
        }
    }
    List<IRedefinableElement> IElement.OwnedElement
    {
        get
        {
            return OwnedElement;
        }
        set
        {
            OwnedElement = value;
        }
    }
    IRedefinableElement IElement.Owner
    {
        get
        {
            return Owner;
        }
        set
        {
            Owner = value;
        }
    }
    #endregion

    #endregion
    #region Methods

    #region Constructors
    /// <summary>
    /// Only tags the instance as XmiType.UmlTransition and hands file and parent to the base; it
    /// loads nothing, so callers use Load to get a populated object.
    /// </summary>
    internal Transition(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlTransition;
    }
    /// <summary>
    /// Resolves the transition stored under the child element or attribute called name inside
    /// parentXElem, returning null when parentXElem is null or neither form is present.
    /// </summary>
    public static ITransition Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem is null)
        {
            return null;
        }

        // Whatever XmiElement.Load yields is used as is if it is an ITransition; any other result,
        // including another element type, is treated as null and falls through to building a new
        // Transition.
        ITransition val = XmiElement.Load(file, owner, parentXElem, name) as ITransition;

        if (val is null)
        {
            // Neither a child element nor an attribute with this name exists, so there is nothing
            // to build.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
            {//no element to load
                return null;
            }

            val = new Transition(file, owner);
            // An attribute with no child element is treated as a reference to another element;
            // when both exist, the child element wins and is loaded as full content.
            if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is not null)
            {//loading a reference
                // The attribute value is passed through XmlUtils.GetValue before being stored as
                // the reference.
                val.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((Transition)val).LoadContent(parentXElem.Element(name));
            }
        }

        // May be an existing object from XmiElement.Load, a reference-only Transition, or a fully
        // loaded one.
        return val;
    }
    /// <summary>
    /// Loads from an element that is itself the transition, so there is no name lookup and no
    /// reference case; a new Transition is only built when XmiElement.Load does not give back an
    /// ITransition.
    /// </summary>
    public static ITransition Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem is null)
        {
            return null;
        }

        ITransition val = XmiElement.Load(file, owner, xelem) as ITransition;

        if (val is null)
        {
            val = new Transition(file, owner);
            ((Transition)val).LoadContent(xelem);
        }

        return val;
    }
    #endregion
    #region XmiElement Overrides

    /// <summary>
    /// Fills every property from xelem, passing this as the owner of each nested element so
    /// children hang off this transition. Lists come from LoadList with a factory per item type,
    /// and single values come from each type's Load, which returns null when the child is absent. A
    /// null xelem leaves the object unchanged.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem is null)
        {
            return;
        }

        // Base content is loaded before any transition-specific member, so inherited data is in
        // place before nested elements are built with this as their parent.
        base.LoadContent(xelem);

        #region ITransition Interface Load Content

        ((ITransition)this).Container = Region.Load(File, this, xelem, "container");

        ((ITransition)this).Effect = Behavior.Load(File, this, xelem, "effect");

        ((ITransition)this).Guard = Constraint.Load(File, this, xelem, "guard");

        ((ITransition)this).Kind = Uml.TransitionKind.Load(File, this, xelem, "kind");

        ((ITransition)this).RedefinedTransition = global::ElleRen.Core.Xmi.Elements.Uml.Transition.Load(File, this, xelem, "redefinedTransition");

        ((ITransition)this).RedefinitionContext = Classifier.Load(File, this, xelem, "redefinitionContext");

        ((ITransition)this).Source = Vertex.Load(File, this, xelem, "source");

        ((ITransition)this).Target = Vertex.Load(File, this, xelem, "target");

        ((ITransition)this).Trigger = LoadList<ITrigger>(File, this, xelem, "trigger", (file, parent, elem) => Uml.Trigger.Load(file, parent, elem));

        #endregion

        #region INamespace Interface Load Content

        ((INamespace)this).ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));

        ((INamespace)this).ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));

        ((INamespace)this).Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));

        ((INamespace)this).OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));

        ((INamespace)this).OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));

        ((INamespace)this).PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
        #endregion

        #region IRedefinableElement Interface Load Content

        ((IRedefinableElement)this).IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));

        ((IRedefinableElement)this).RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

        #endregion

        #region INamedElement Interface Load Content

        ((INamedElement)this).ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));

        ((INamedElement)this).Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");

        ((INamedElement)this).NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");

        ((INamedElement)this).Namespace = global::ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

        ((INamedElement)this).QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");

        ((INamedElement)this).Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");

        #endregion

        #region IElement Interface Load Content

        ((IElement)this).OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));

        ((IElement)this).OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));

        ((IElement)this).Owner = RedefinableElement.Load(File, this, xelem, "owner");

        #endregion
    }
    /// <summary>
    /// Writes this transition's XML body into the element the caller has already opened. Single
    /// references and kinds are skipped when null, lists go through SaveArray, and the order
    /// follows LoadContent except for isLeaf.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // Written first, before base.SaveContent and any child element, because XmlTextWriter only
        // accepts attributes while the start tag is still open.
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

        // Runs after the isLeaf attribute and before any child element of this class.
        base.SaveContent(xw);

        #region ITransition Interface Save Content

        ((IXmiElement)((ITransition)this).Container)?.Save(xw, "container");

        ((IXmiElement)((ITransition)this).Effect)?.Save(xw, "effect");

        ((IXmiElement)((ITransition)this).Guard)?.Save(xw, "guard");

        ((ITransition)this).Kind?.Save(xw, "kind");

        ((IXmiElement)((ITransition)this).RedefinedTransition)?.Save(xw, "redefinedTransition");

        ((IXmiElement)((ITransition)this).RedefinitionContext)?.Save(xw, "redefinitionContext");

        ((IXmiElement)((ITransition)this).Source)?.Save(xw, "source");

        ((IXmiElement)((ITransition)this).Target)?.Save(xw, "target");

        // Triggers are saved under "trigger", the same name LoadContent reads them from.
        SaveArray(xw, "trigger", ((ITransition)this).Trigger);


        #endregion




        #region INamespace Interface Save Content

        // The namespace lists are written after the transition members, in the same order
        // LoadContent reads them.
        SaveArray(xw, "elementImport", ((INamespace)this).ElementImport);

        SaveArray(xw, "importedMember", ((INamespace)this).ImportedMember);

        SaveArray(xw, "member", ((INamespace)this).Member);

        SaveArray(xw, "ownedMember", ((INamespace)this).OwnedMember);

        SaveArray(xw, "ownedRule", ((INamespace)this).OwnedRule);

        SaveArray(xw, "packageImport", ((INamespace)this).PackageImport);
        #endregion

        #region IRedefinableElement Interface Save Content

        // Only the redefined elements are saved for this group; IsLeaf was already written as an
        // attribute at the start.
        SaveArray(xw, "redefinedElement", ((IRedefinableElement)this).RedefinedElement);

        #endregion

        #region INamedElement Interface Save Content

        SaveArray(xw, "clientDependency", ((INamedElement)this).ClientDependency);

        ((IXmiElement)((INamedElement)this).NameExpression)?.Save(xw, "nameExpression");

        ((IXmiElement)((INamedElement)this).Namespace)?.Save(xw, "namespace");

        // Written as an element only when set; LoadContent reads it back with
        // GetAttributeOrElementValue, which covers this element form.
        if (((INamedElement)this).QualifiedName is not null)
        {
            xw.WriteElementString("qualifiedName", ((INamedElement)this).QualifiedName);
        }

        ((INamedElement)this).Visibility?.Save(xw, "visibility");

        #endregion

        #region IElement Interface Save Content

        // The element-level lists and Owner come last, matching the end of LoadContent.
        SaveArray(xw, "ownedComment", ((IElement)this).OwnedComment);

        SaveArray(xw, "ownedElement", ((IElement)this).OwnedElement);

        ((IXmiElement)((IElement)this).Owner)?.Save(xw, "owner");

        #endregion
    }
    #endregion

    #endregion
}
