/*
 * Models a UML Reception that is read from and written to XMI. The static Load methods either
 * return the element the XmiElement loader already gives back as an IReception, or build a new
 * Reception. A new Reception then fills its properties from the XML through LoadContent, or
 * records a reference when only an attribute names it. SaveContent writes the same properties
 * back: boolean flags as attributes first, then nested elements for references and lists. Each
 * property declared here is a plain field-backed accessor, and the explicit interface members
 * forward to those public properties, so every interface view shares one state.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Scalar references start as null and every list starts empty, so a freshly constructed Reception
/// can have items added to its collections without a null check, until a setter replaces one.
/// </summary>
public class Reception : XmiElement, IReception
{
    public ISignal Signal
    {
        get { return _signal; }
        set { _signal = value; }
    }

    public CallConcurrencyKind Concurrency
    {
        get { return _concurrency; }
        set { _concurrency = value; }
    }

    public bool IsAbstract
    {
        get { return _isAbstract; }
        set { _isAbstract = value; }
    }

    /// <summary>
    /// The setter stores the caller's list reference itself rather than a copy, so later changes to
    /// that list show through this property and through IBehavioralFeature.Method alike.
    /// </summary>
    public List<IBehavior> Method
    {
        get { return _method; }
        set { _method = value; }
    }

    public List<IParameter> OwnedParameter
    {
        get { return _ownedParameter; }
        set { _ownedParameter = value; }
    }

    public List<IParameterSet> OwnedParameterSet
    {
        get { return _ownedParameterSet; }
        set { _ownedParameterSet = value; }
    }

    public List<IType> RaisedException
    {
        get { return _raisedException; }
        set { _raisedException = value; }
    }

    public IClassifier FeaturingClassifier
    {
        get { return _featuringClassifier; }
        set { _featuringClassifier = value; }
    }

    public bool IsStatic
    {
        get { return _isStatic; }
        set { _isStatic = value; }
    }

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

    public List<IClassifier> RedefinitionContext
    {
        get { return _redefinitionContext; }
        set { _redefinitionContext = value; }
    }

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

    public INamespace Namespace
    {
        get { return _namespace; }
        set { _namespace = value; }
    }

    /// <summary>
    /// Read as plain text from "qualifiedName" and saved as a child element only when it is
    /// non-null, so an unset value simply disappears from the output.
    /// </summary>
    public string QualifiedName
    {
        get { return _qualifiedName; }
        set { _qualifiedName = value; }
    }

    public VisibilityKind Visibility
    {
        get { return _visibility; }
        set { _visibility = value; }
    }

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

    /// <summary>
    /// The explicit interface implementations from here on forward to the public properties rather
    /// than to the fields. Any logic later added to a public accessor therefore also applies when
    /// the object is used through IBehavioralFeature, IFeature, INamespace, IRedefinableElement,
    /// INamedElement or IElement.
    /// </summary>
    CallConcurrencyKind IBehavioralFeature.Concurrency
    {
        get { return Concurrency; }
        set { Concurrency = value; }
    }

    bool IBehavioralFeature.IsAbstract
    {
        get { return IsAbstract; }
        set { IsAbstract = value; }
    }

    List<IBehavior> IBehavioralFeature.Method
    {
        get { return Method; }
        set { Method = value; }
    }

    List<IParameter> IBehavioralFeature.OwnedParameter
    {
        get { return OwnedParameter; }
        set { OwnedParameter = value; }
    }

    List<IParameterSet> IBehavioralFeature.OwnedParameterSet
    {
        get { return OwnedParameterSet; }
        set { OwnedParameterSet = value; }
    }

    List<IType> IBehavioralFeature.RaisedException
    {
        get { return RaisedException; }
        set { RaisedException = value; }
    }

    IClassifier IFeature.FeaturingClassifier
    {
        get { return FeaturingClassifier; }
        set { FeaturingClassifier = value; }
    }

    bool IFeature.IsStatic
    {
        get { return IsStatic; }
        set { IsStatic = value; }
    }

    List<IElementImport> INamespace.ElementImport
    {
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
        get { return RedefinitionContext; }
        set { RedefinitionContext = value; }
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get { return ClientDependency; }
        set { ClientDependency = value; }
    }

    /// <summary>
    /// Name has no field in this class; it forwards to the inherited Name member, which LoadContent
    /// fills from "name".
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

    /// <summary>
    /// Backing state for the properties above; the interface views read and write these same
    /// fields, so each value exists once.
    /// </summary>
    private ISignal _signal;
    private CallConcurrencyKind _concurrency;
    private bool _isAbstract;
    /// <summary>
    /// Collection expressions give each new instance its own empty list, so two Receptions share a
    /// list only if a setter assigns the same one to both.
    /// </summary>
    private List<IBehavior> _method = [];
    private List<IParameter> _ownedParameter = [];
    private List<IParameterSet> _ownedParameterSet = [];
    private List<IType> _raisedException = [];
    private IClassifier _featuringClassifier;
    private bool _isStatic;

    private IStringExpression _nameExpression;
    private INamespace _namespace;
    private string _qualifiedName;
    private VisibilityKind _visibility;

    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];

    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];

    private List<IDependency> _clientDependency = [];
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement _owner;

    /// <summary>
    /// Tagging XmiType here marks the instance as a UML reception before any content is loaded; the
    /// constructor is internal, so code outside this assembly obtains instances through Load.
    /// </summary>
    internal Reception(XmiFile file, XmiElement parent) : base(file, parent)
    {
        XmiType = XmiType.UmlReception;
    }

    /// <summary>
    /// Resolves the child called name under parentXElem. When XmiElement.Load yields something that
    /// is already an IReception, that object is returned unchanged; otherwise a new Reception is
    /// built only if an element or attribute with that name exists.
    /// </summary>
    public static new IReception Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
    {
        if (parentXElem == null) return null;
        if (XmiElement.Load(file, owner, parentXElem, name) is not IReception result)
        {
            // With neither an element nor an attribute called name, the property is absent, so
            // null is returned instead of an empty Reception.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
            result = new Reception(file, owner);
            // An attribute alone carries a reference: for <p r="x1"/> loaded with name "r", "x1"
            // goes to SetReferenceFromAttribute and no content is read. When a child element
            // exists it wins, even if an attribute with the same name is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                result.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((Reception)result).LoadContent(parentXElem.Element(name));
        }

        return result;
    }

    /// <summary>
    /// Variant for when xelem is itself the reception element. A non-null xelem never yields null,
    /// because a fresh Reception is built and filled whenever the base loader gives no IReception.
    /// </summary>
    public static new IReception Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if (xelem == null) return null;
        if (XmiElement.Load(file, owner, xelem) is not IReception result)
        {
            result = new Reception(file, owner);
            ((Reception)result).LoadContent(xelem);
        }

        return result;
    }

    /// <summary>
    /// A null element leaves every property unchanged. base.LoadContent runs first, then every
    /// property below is assigned, so any values already on this instance are replaced, lists
    /// included.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        if (xelem == null) return;
        base.LoadContent(xelem);

        // Every nested loader receives this reception as parent, so loaded children are attached
        // to it rather than to the owner passed into Load.
        Signal = ElleRen.Core.Xmi.Elements.Uml.Signal.Load(File, this, xelem, "signal");
        Concurrency = CallConcurrencyKind.Load(File, this, xelem, "concurrency");
        // The boolean flags are parsed from the value that GetAttributeOrElementValue returns for
        // the name, while SaveContent writes them as attributes.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        // Each LoadList call gets a factory that turns one XML element into a typed child, so the
        // target list decides which Load overload runs. RedefinedElement and OwnedElement both use
        // RedefinableElement.Load, and RedefinitionContext shares Classifier.Load with
        // FeaturingClassifier.
        Method = LoadList(File, this, xelem, "method", (file, parent, elem) => Behavior.Load(file, parent, elem));
        OwnedParameter = LoadList(File, this, xelem, "ownedParameter",
            (file, parent, elem) => Parameter.Load(file, parent, elem));
        OwnedParameterSet = LoadList(File, this, xelem, "ownedParameterSet",
            (file, parent, elem) => ParameterSet.Load(file, parent, elem));
        RaisedException = LoadList(File, this, xelem, "raisedException",
            (file, parent, elem) => Type.Load(file, parent, elem));
        FeaturingClassifier = Classifier.Load(File, this, xelem, "featuringClassifier");
        IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));
        ElementImport = LoadList(File, this, xelem, "elementImport",
            (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
        ImportedMember = LoadList(File, this, xelem, "importedMember",
            (file, parent, elem) => PackageableElement.Load(file, parent, elem));
        Member = LoadList(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedMember = LoadList(File, this, xelem, "ownedMember",
            (file, parent, elem) => NamedElement.Load(file, parent, elem));
        OwnedRule = LoadList(File, this, xelem, "ownedRule",
            (file, parent, elem) => Constraint.Load(file, parent, elem));
        PackageImport = LoadList(File, this, xelem, "packageImport",
            (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList(File, this, xelem, "redefinedElement",
            (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext",
            (file, parent, elem) => Classifier.Load(file, parent, elem));
        ClientDependency = LoadList(File, this, xelem, "clientDependency",
            (file, parent, elem) => Dependency.Load(file, parent, elem));
        // Name and QualifiedName are kept as raw strings rather than loaded as elements, so they
        // carry no parent link.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList(File, this, xelem, "ownedComment",
            (file, parent, elem) => Comment.Load(file, parent, elem));
        OwnedElement = LoadList(File, this, xelem, "ownedElement",
            (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
    }

    /// <summary>
    /// Writes this reception's body into an element the caller has already started; the start and
    /// end tags themselves are not written here.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        // The three flags are written before base.SaveContent and the child elements, because
        // XmlTextWriter rejects attributes once element content has begun. Moving these lines
        // lower would throw whenever earlier content had been written.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);

        // References are saved through the null-conditional call, so a null value produces no
        // element at all rather than an empty one.
        Signal?.Save(xw, "signal");
        Concurrency?.Save(xw, "concurrency");
        // Each list is saved under the same name that LoadContent passes to LoadList, which keeps
        // save and load paired for a round trip.
        SaveArray(xw, "method", Method);
        SaveArray(xw, "ownedParameter", OwnedParameter);
        SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
        SaveArray(xw, "raisedException", RaisedException);
        FeaturingClassifier?.Save(xw, "featuringClassifier");
        SaveArray(xw, "elementImport", ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", PackageImport);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is written as a child element rather than an attribute, and only when it
        // is non-null.
        if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        // Owner is written last, mirroring its position as the last property read in LoadContent.
        Owner?.Save(xw, "owner");
    }
}
