/*
 * Models one UML execution environment element that is read from and written back to an XMI
 * document. The two static Load overloads first ask XmiElement.Load for an existing
 * IExecutionEnvironment. If they get none, they build a new instance and fill it through
 * LoadContent, which reads each feature from an attribute or child element of the same name.
 * SaveContent reverses this: it writes the four boolean flags as attributes, then the base
 * content, then each list and single reference as child elements in a fixed order. The properties
 * are plain field wrappers, and every explicit interface member forwards to a public property, so
 * each UML interface view reads and writes the same storage.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Implements the UML classifier, class, namespace, deployment-target, templateable and
/// structured-classifier interfaces in one object. Every list field starts as an empty list, so
/// reading a list property after construction yields an empty list rather than null until a caller
/// assigns null. Single-valued references start null and stay null when the source XML lacks them.
/// </summary>
public class ExecutionEnvironment : XmiElement, IExecutionEnvironment
{
    //<nestedNode>
    private List<INode> _nestedNode = new List<INode>();
    //<extension>
    private List<IExtension> _extension = new List<IExtension>();
    //<isAbstract>
    private bool _isAbstract;
    //<isActive>
    private bool _isActive;
    //<nestedClassifier>
    private List<IClassifier> _nestedClassifier = new List<IClassifier>();
    //<ownedAttribute>
    private List<IProperty> _ownedAttribute = new List<IProperty>();
    //<ownedOperation>
    private List<IOperation> _ownedOperation = new List<IOperation>();
    //<ownedReception>
    private List<IReception> _ownedReception = new List<IReception>();
    //<superClass>
    private List<IClass> _superClass = new List<IClass>();
    //<deployedElement>
    private List<IPackageableElement> _deployedElement = new List<IPackageableElement>();
    //<deployment>
    private List<IDeployment> _deployment = new List<IDeployment>();
    //<classifierBehavior>
    private IBehavior _classifierBehavior;
    //<interfaceRealization>
    private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();
    //<ownedBehavior>
    private List<IBehavior> _ownedBehavior = new List<IBehavior>();
    //<ownedPort>
    private List<IPort> _ownedPort = new List<IPort>();
    //<attribute>
    private List<IProperty> _attribute = new List<IProperty>();
    //<collaborationUse>
    private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
    //<feature>
    private List<IFeature> _feature = new List<IFeature>();
    //<general>
    private List<IClassifier> _general = new List<IClassifier>();
    //<generalization>
    private List<IGeneralization> _generalization = new List<IGeneralization>();
    //<inheritedMember>
    private List<INamedElement> _inheritedMember = new List<INamedElement>();
    //<isFinalSpecialization>
    private bool _isFinalSpecialization;
    //<ownedTemplateSignature>
    private IRedefinableTemplateSignature _ownedTemplateSignature;
    //<ownedUseCase>
    private List<IUseCase> _ownedUseCase = new List<IUseCase>();
    //<powertypeExtent>
    private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
    //<redefinedClassifier>
    private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
    //<representation>
    private ICollaborationUse _representation;
    //<substitution>
    private List<ISubstitution> _substitution = new List<ISubstitution>();
    //<templateParameter>
    private IClassifierTemplateParameter _templateParameter;
    //<useCase>
    private List<IUseCase> _useCase = new List<IUseCase>();
    //<elementImport>
    private List<IElementImport> _elementImport = new List<IElementImport>();
    //<importedMember>
    private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
    //<member>
    private List<INamedElement> _member = new List<INamedElement>();
    //<ownedMember>
    private List<INamedElement> _ownedMember = new List<INamedElement>();
    //<ownedRule>
    private List<IConstraint> _ownedRule = new List<IConstraint>();
    //<packageImport>
    private List<IPackageImport> _packageImport = new List<IPackageImport>();
    //<package>
    private IPackage _package;
    //<templateBinding>
    private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
    //<isLeaf>
    private bool _isLeaf;
    //<redefinedElement>
    private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
    //<redefinitionContext>
    private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    //<clientDependency>
    private List<IDependency> _clientDependency = new List<IDependency>();
    //<nameExpression>
    private IStringExpression _nameExpression;
    //<namespace>
    private INamespace _namespace;
    //<qualifiedName>
    private string _qualifiedName;
    //<visibility>
    private VisibilityKind _visibility;
    //<ownedComment>
    private List<IComment> _ownedComment = new List<IComment>();
    //<ownedElement>
    private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
    //<owner>
    private IRedefinableElement _owner;
    //<owningTemplateParameter>
    private ITemplateParameter _owningTemplateParameter;
    //<ownedConnector>
    private List<IConnector> _ownedConnector = new List<IConnector>();
    //<part>
    private List<IProperty> _part = new List<IProperty>();
    //<role>
    private List<IConnectableElement> _role = new List<IConnectableElement>();
    /// <summary>
    /// Internal, so callers obtain instances through the static Load methods rather than
    /// constructing them directly; the owner passed in becomes the base parent of the element.
    /// </summary>
    internal ExecutionEnvironment(XmiFile file, XmiElement parent) : base(file, parent)
    {
        // Tags the instance with its XMI kind on the base class, so shared base code can tell this
        // element apart from other UML element types.
        XmiType = XmiType.UmlExecutionEnvironment;
    }

    /// <summary>
    /// Loads the feature called name beneath parentXElem, where the value may appear either as a
    /// child element holding full content or as an attribute holding a reference. Returns null when
    /// the parent is missing or neither form is present.
    /// </summary>
    public static IExecutionEnvironment Load(XmiFile file, XmiElement owner, XElement parentXElem,
        string name)
    {
        // A missing parent means the feature cannot exist, so the method returns null without
        // consulting the base loader.
        if (parentXElem is null)
        {
            return null;
        }

        // When the base loader returns an IExecutionEnvironment, the pattern binds it to o and the
        // method returns it untouched, with no content reloaded. A null result or an element of
        // another type falls into the block, and the block assigns o on every path that continues.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IExecutionEnvironment o)
        {
            // Neither a child element nor an attribute named name exists, so there is nothing to
            // build and null is returned instead of an empty instance.
            if (parentXElem.Element(name) is null &&
                parentXElem.Attribute(name) is null) return null;
            // A fresh instance is created only after confirming that at least one of the two forms
            // exists.
            o = new ExecutionEnvironment(file, owner);
            // An attribute alone means the XML stores only a reference, and its text is handed to
            // SetReferenceFromAttribute. Whenever a child element exists, even alongside an
            // attribute of the same name, the else branch loads full content from the element, so
            // the element form wins.
            if (parentXElem.Element(name) is null &&
                parentXElem.Attribute(name) is not null)
            {
                o.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            }
            else
            {
                ((ExecutionEnvironment)o).LoadContent(parentXElem.Element(name));
            }
        }

        // o is either the element found by the base loader, a reference-only instance, or a fully
        // loaded one.
        return o;

    }

    /// <summary>
    /// Loads from an element that is already the execution environment itself, as the per-item
    /// factory used when reading lists. Unlike the named overload, it never looks for attribute
    /// references.
    /// </summary>
    public static IExecutionEnvironment Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        // A null element yields null, which lets list loaders pass through entries that are
        // absent.
        if (xelem is null)
        {
            return null;
        }

        // Reuses whatever the base loader resolves for this element. Otherwise it creates a new
        // instance and reads its content directly from xelem.
        if (XmiElement.Load(file, owner, xelem) is not IExecutionEnvironment o)
        {
            o = new ExecutionEnvironment(file, owner);
            ((ExecutionEnvironment)o).LoadContent(xelem);
        }

        return o;
    }

    /// <summary>
    /// Fills every feature from xelem. List features go through LoadList with a factory lambda that
    /// calls the matching type's element Load. Single references use that type's named Load, and
    /// scalars use XmlUtils.GetAttributeOrElementValue. Each assignment replaces the current list
    /// or value, so calling this twice does not merge results.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
        // Returning early on null leaves all fields at their constructor defaults: empty lists,
        // null references and false flags.
        if (xelem is null)
        {
            return;
        }

        // Base content is read first, so members populated by the base class are in place before
        // this class overwrites its own features.
        base.LoadContent(xelem);
        // Each factory receives the element's file, this instance as parent and one child element,
        // so every loaded item is owned by this execution environment.
        NestedNode = LoadList<INode>(File, this, xelem, "nestedNode", (file, parent, elem) => {return Node.Load(file, parent, elem);});
        // The type name is fully qualified because, inside this class, the bare name Extension
        // binds to the property of that name rather than to the element type. The same applies to
        // Deployment, CollaborationUse, Feature, UseCase and the other qualified calls below.
        Extension = LoadList<IExtension>(File, this, xelem, "extension", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem);});
        // The flag may come from an attribute or a child element. Whatever GetBoolean returns for
        // a missing value becomes the stored flag.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsActive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isActive"));
        NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier", (file, parent, elem) => {return Classifier.Load(file, parent, elem);});
        // OwnedAttribute, Attribute and Part all use Property.Load but read differently named XML
        // features, and each result goes into its own separate list.
        OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) => {return Property.Load(file, parent, elem);});
        OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (file, parent, elem) => {return Operation.Load(file, parent, elem);});
        OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception", (file, parent, elem) => {return Reception.Load(file, parent, elem);});
        SuperClass = LoadList<IClass>(File, this, xelem, "superClass", (file, parent, elem) => {return Class.Load(file, parent, elem);});
        DeployedElement = LoadList<IPackageableElement>(File, this, xelem, "deployedElement", (file, parent, elem) => {return PackageableElement.Load(file, parent, elem);});
        Deployment = LoadList<IDeployment>(File, this, xelem, "deployment", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.Deployment.Load(file, parent, elem);});
        // Single-valued features use the named Load overload, which returns null when the feature
        // is absent, so ClassifierBehavior stays null in that case.
        ClassifierBehavior = Behavior.Load(File, this, xelem, "classifierBehavior");
        InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem);});
        OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (file, parent, elem) => {return Behavior.Load(file, parent, elem);});
        OwnedPort = LoadList<IPort>(File, this, xelem, "ownedPort", (file, parent, elem) => {return Port.Load(file, parent, elem);});
        Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => {return Property.Load(file, parent, elem);});
        CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem);});
        Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem);});
        General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => {return Classifier.Load(file, parent, elem);});
        Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem);});
        InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => {return NamedElement.Load(file, parent, elem);});
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        // The named loader returns the redefinable signature type directly, which matches the
        // field type used by both the IClassifier and ITemplateableElement views.
        OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem);});
        PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => {return GeneralizationSet.Load(file, parent, elem);});
        RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => {return Classifier.Load(file, parent, elem);});
        // Representation is one collaboration use and is loaded by name, separately from the
        // CollaborationUse list filled earlier.
        Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem);});
        // Stored as a classifier template parameter, which is why the IParameterableElement view
        // must cast when it is assigned.
        TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem);});
        ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem);});
        ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => {return PackageableElement.Load(file, parent, elem);});
        Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => {return NamedElement.Load(file, parent, elem);});
        OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => {return NamedElement.Load(file, parent, elem);});
        OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => {return Constraint.Load(file, parent, elem);});
        PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem);});
        Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => {return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem);});
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => {return RedefinableElement.Load(file, parent, elem);});
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => {return Classifier.Load(file, parent, elem);});
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => {return Dependency.Load(file, parent, elem);});
        // Name has no field in this class and is assigned through the inherited Name property,
        // which the INamedElement view also forwards to.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
        // Read from either form, while SaveContent always writes it back as a child element, which
        // the attribute-or-element read accepts on the next load.
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        // Visibility is loaded as an object through VisibilityKind.Load, so it can be null, and
        // SaveContent skips it in that case.
        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => {return Comment.Load(file, parent, elem);});
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => {return RedefinableElement.Load(file, parent, elem);});
        // Owner is read as a redefinable element reference named owner. This is separate from the
        // base parent supplied by whoever loaded this instance.
        Owner = RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        OwnedConnector = LoadList<IConnector>(File, this, xelem, "ownedConnector", (file, parent, elem) => {return Connector.Load(file, parent, elem);});
        Part = LoadList<IProperty>(File, this, xelem, "part", (file, parent, elem) => {return Property.Load(file, parent, elem);});
        // Role is the last feature read. Features are read by name, so the order of these
        // assignments does not depend on the order of elements in the XML.
        Role = LoadList<IConnectableElement>(File, this, xelem, "role", (file, parent, elem) => {return ConnectableElement.Load(file, parent, elem);});
    }

    /// <summary>
    /// Writes this element's content into a start tag that the caller has already opened. The
    /// boolean attributes must come before any child element, because XmlTextWriter cannot add
    /// attributes once element content has been written.
    /// </summary>
    public override void SaveContent(XmlTextWriter xw)
    {
        
        // The four flags are always written, including when false, so a saved element always
        // carries them explicitly.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isActive", XmlUtils.BooleanToString(_isActive));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        // Base content is written after the attributes so that anything the base emits as child
        // elements does not precede them.
        base.SaveContent(xw);
        // Each list is handed to SaveArray under the same name LoadContent reads, which keeps save
        // and load symmetric.
        SaveArray(xw, "nestedNode", NestedNode);
        SaveArray(xw, "extension", Extension);
        SaveArray(xw, "nestedClassifier", NestedClassifier);
        SaveArray(xw, "ownedAttribute", OwnedAttribute);
        SaveArray(xw, "ownedOperation", OwnedOperation);
        SaveArray(xw, "ownedReception", OwnedReception);
        SaveArray(xw, "superClass", SuperClass);
        SaveArray(xw, "deployedElement", DeployedElement);
        SaveArray(xw, "deployment", Deployment);
        // Single references are written only when non-null, so an absent behavior produces no
        // element, and a reload turns that absence back into null.
        ClassifierBehavior?.Save(xw, "classifierBehavior");
        SaveArray(xw, "interfaceRealization", InterfaceRealization);
        SaveArray(xw, "ownedBehavior", OwnedBehavior);
        SaveArray(xw, "ownedPort", OwnedPort);
        SaveArray(xw, "attribute", Attribute);
        SaveArray(xw, "collaborationUse", CollaborationUse);
        SaveArray(xw, "feature", Feature);
        SaveArray(xw, "general", General);
        SaveArray(xw, "generalization", Generalization);
        SaveArray(xw, "inheritedMember", InheritedMember);
        OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", OwnedUseCase);
        SaveArray(xw, "powertypeExtent", PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
        Representation?.Save(xw, "representation");
        SaveArray(xw, "substitution", Substitution);
        TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", UseCase);
        SaveArray(xw, "elementImport", ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", PackageImport);
        Package?.Save(xw, "package");
        SaveArray(xw, "templateBinding", TemplateBinding);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        Namespace?.Save(xw, "namespace");
        // QualifiedName is a plain string and is written as a text element only when set. An empty
        // string is still written, because only null is skipped.
        if (QualifiedName is not null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        // Visibility is an object with its own Save, so it is serialized like the other single
        // references instead of as an attribute.
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        SaveArray(xw, "ownedConnector", OwnedConnector);
        SaveArray(xw, "part", Part);
        // Role is written last, matching the order in which LoadContent reads the
        // structured-classifier features.
        SaveArray(xw, "role", Role);
    }


    /// <summary>
    /// Like every public property here, the setter stores the caller's list reference itself, so
    /// later changes to that list show through this property.
    /// </summary>
    public List<INode> NestedNode
    {
        get => _nestedNode;
        set => _nestedNode = value;
    }

    /// <summary>
    /// Explicit INode implementation that forwards to the public property, so both views share one
    /// field.
    /// </summary>
    List<INode> INode.NestedNode
    {
        get => NestedNode;
        set => NestedNode = value;
    }
    public List<IExtension> Extension
    {
        get => _extension;
        set => _extension = value;
    }

    /// <summary>
    /// The IClass view forwards to the public Extension property; this. qualification makes the
    /// member access explicit next to the type of the same name.
    /// </summary>
    List<IExtension> IClass.Extension
    {
        get => this.Extension;
        set => this.Extension = value;
    }
    public bool IsAbstract
    {
        get => _isAbstract;
        set => _isAbstract = value;
    }

    /// <summary>
    /// Several interfaces declare the same flags, and each explicit member reads and writes the
    /// single backing field through the public property.
    /// </summary>
    bool IClassifier.IsAbstract
    {
        get => IsAbstract;
        set => IsAbstract = value;
    }

    public bool IsActive
    {
        get => _isActive;
        set => _isActive = value;
    }

    bool IClass.IsActive
    {
        get => IsActive;
        set => IsActive = value;
    }
    public List<IClassifier> NestedClassifier
    {
        get => _nestedClassifier;
        set => _nestedClassifier = value;
    }

    List<IClassifier> IClass.NestedClassifier
    {
        get => NestedClassifier;
        set => NestedClassifier = value;
    }
    /// <summary>
    /// This public list also backs the IStructuredClassifier.OwnedAttribute view further down.
    /// </summary>
    public List<IProperty> OwnedAttribute
    {
        get => _ownedAttribute;
        set => _ownedAttribute = value;
    }
    public List<IOperation> OwnedOperation
    {
        get => _ownedOperation;
        set => _ownedOperation = value;
    }

    List<IOperation> IClass.OwnedOperation
    {
        get => OwnedOperation;
        set => OwnedOperation = value;
    }
    public List<IReception> OwnedReception
    {
        get => _ownedReception;
        set => _ownedReception = value;
    }

    List<IReception> IClass.OwnedReception
    {
        get => OwnedReception;
        set => OwnedReception = value;
    }
    public List<IClass> SuperClass
    {
        get => _superClass;
        set => _superClass = value;
    }

    List<IClass> IClass.SuperClass
    {
        get => SuperClass;
        set => SuperClass = value;
    }
    public List<IPackageableElement> DeployedElement
    {
        get => _deployedElement;
        set => _deployedElement = value;
    }

    /// <summary>
    /// The deployment-target view exposes the same list the XML deployedElement feature is loaded
    /// into.
    /// </summary>
    List<IPackageableElement> IDeploymentTarget.DeployedElement
    {
        get => DeployedElement;
        set => DeployedElement = value;
    }
    public List<IDeployment> Deployment
    {
        get => _deployment;
        set => _deployment = value;
    }

    List<IDeployment> IDeploymentTarget.Deployment
    {
        get => this.Deployment;
        set => this.Deployment = value;
    }
    public IBehavior ClassifierBehavior
    {
        get => _classifierBehavior;
        set => _classifierBehavior = value;
    }

    /// <summary>
    /// The behaviored-classifier view returns whatever LoadContent assigned, which is null when the
    /// XML had no classifierBehavior.
    /// </summary>
    IBehavior IBehavioredClassifier.ClassifierBehavior
    {
        get => ClassifierBehavior;
        set => ClassifierBehavior = value;
    }
    public List<IInterfaceRealization> InterfaceRealization
    {
        get => _interfaceRealization;
        set => _interfaceRealization = value;
    }

    List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
    {
        get => this.InterfaceRealization;
        set => this.InterfaceRealization = value;
    }
    public List<IBehavior> OwnedBehavior
    {
        get => _ownedBehavior;
        set => _ownedBehavior = value;
    }

    List<IBehavior> IBehavioredClassifier.OwnedBehavior
    {
        get => OwnedBehavior;
        set => OwnedBehavior = value;
    }
    public List<IPort> OwnedPort
    {
        get => _ownedPort;
        set => _ownedPort = value;
    }

    List<IPort> IEncapsulatedClassifier.OwnedPort
    {
        get => OwnedPort;
        set => OwnedPort = value;
    }
    public List<IProperty> Attribute
    {
        get => _attribute;
        set => _attribute = value;
    }

    /// <summary>
    /// Attribute is a list independent of OwnedAttribute and Part. Changing one does not update the
    /// others.
    /// </summary>
    List<IProperty> IClassifier.Attribute
    {
        get => Attribute;
        set => Attribute = value;
    }
    public List<ICollaborationUse> CollaborationUse
    {
        get => _collaborationUse;
        set => _collaborationUse = value;
    }

    List<ICollaborationUse> IClassifier.CollaborationUse
    {
        get => this.CollaborationUse;
        set => this.CollaborationUse = value;
    }
    public List<IFeature> Feature
    {
        get => _feature;
        set => _feature = value;
    }

    List<IFeature> IClassifier.Feature
    {
        get => this.Feature;
        set => this.Feature = value;
    }
    public List<IClassifier> General
    {
        get => _general;
        set => _general = value;
    }

    List<IClassifier> IClassifier.General
    {
        get => General;
        set => General = value;
    }
    public List<IGeneralization> Generalization
    {
        get => _generalization;
        set => _generalization = value;
    }

    List<IGeneralization> IClassifier.Generalization
    {
        get => this.Generalization;
        set => this.Generalization = value;
    }
    public List<INamedElement> InheritedMember
    {
        get => _inheritedMember;
        set => _inheritedMember = value;
    }

    List<INamedElement> IClassifier.InheritedMember
    {
        get => InheritedMember;
        set => InheritedMember = value;
    }
    public bool IsFinalSpecialization
    {
        get => _isFinalSpecialization;
        set => _isFinalSpecialization = value;
    }

    bool IClassifier.IsFinalSpecialization
    {
        get => IsFinalSpecialization;
        set => IsFinalSpecialization = value;
    }
    /// <summary>
    /// Typed as the redefinable signature, which lets the ITemplateableElement view below return it
    /// as the more general signature type.
    /// </summary>
    public IRedefinableTemplateSignature OwnedTemplateSignature
    {
        get => _ownedTemplateSignature;
        set => _ownedTemplateSignature = value;
    }

    IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }
    public List<IUseCase> OwnedUseCase
    {
        get => _ownedUseCase;
        set => _ownedUseCase = value;
    }

    List<IUseCase> IClassifier.OwnedUseCase
    {
        get => OwnedUseCase;
        set => OwnedUseCase = value;
    }
    public List<IGeneralizationSet> PowertypeExtent
    {
        get => _powertypeExtent;
        set => _powertypeExtent = value;
    }

    List<IGeneralizationSet> IClassifier.PowertypeExtent
    {
        get => PowertypeExtent;
        set => PowertypeExtent = value;
    }
    public List<IClassifier> RedefinedClassifier
    {
        get => _redefinedClassifier;
        set => _redefinedClassifier = value;
    }

    List<IClassifier> IClassifier.RedefinedClassifier
    {
        get => RedefinedClassifier;
        set => RedefinedClassifier = value;
    }
    /// <summary>
    /// A single collaboration use, distinct from the CollaborationUse list exposed above.
    /// </summary>
    public ICollaborationUse Representation
    {
        get => _representation;
        set => _representation = value;
    }

    ICollaborationUse IClassifier.Representation
    {
        get => Representation;
        set => Representation = value;
    }
    public List<ISubstitution> Substitution
    {
        get => _substitution;
        set => _substitution = value;
    }

    List<ISubstitution> IClassifier.Substitution
    {
        get => this.Substitution;
        set => this.Substitution = value;
    }
    /// <summary>
    /// Holds the classifier-specific template parameter that both the IClassifier view and the
    /// IParameterableElement view read and write.
    /// </summary>
    public IClassifierTemplateParameter TemplateParameter
    {
        get => _templateParameter;
        set => _templateParameter = value;
    }

    IClassifierTemplateParameter IClassifier.TemplateParameter
    {
        get => this.TemplateParameter;
        set => this.TemplateParameter = value;
    }
    public List<IUseCase> UseCase
    {
        get => _useCase;
        set => _useCase = value;
    }

    List<IUseCase> IClassifier.UseCase
    {
        get => this.UseCase;
        set => this.UseCase = value;
    }
    public List<IElementImport> ElementImport
    {
        get => _elementImport;
        set => _elementImport = value;
    }

    List<IElementImport> INamespace.ElementImport
    {
        get => this.ElementImport;
        set => this.ElementImport = value;
    }
    public List<IPackageableElement> ImportedMember
    {
        get => _importedMember;
        set => _importedMember = value;
    }

    List<IPackageableElement> INamespace.ImportedMember
    {
        get => ImportedMember;
        set => ImportedMember = value;
    }
    public List<INamedElement> Member
    {
        get => _member;
        set => _member = value;
    }

    List<INamedElement> INamespace.Member
    {
        get => Member;
        set => Member = value;
    }
    public List<INamedElement> OwnedMember
    {
        get => _ownedMember;
        set => _ownedMember = value;
    }

    List<INamedElement> INamespace.OwnedMember
    {
        get => OwnedMember;
        set => OwnedMember = value;
    }
    public List<IConstraint> OwnedRule
    {
        get => _ownedRule;
        set => _ownedRule = value;
    }

    List<IConstraint> INamespace.OwnedRule
    {
        get => OwnedRule;
        set => OwnedRule = value;
    }
    public List<IPackageImport> PackageImport
    {
        get => _packageImport;
        set => _packageImport = value;
    }

    List<IPackageImport> INamespace.PackageImport
    {
        get => this.PackageImport;
        set => this.PackageImport = value;
    }
    public IPackage Package
    {
        get => _package;
        set => _package = value;
    }

    /// <summary>
    /// The IType view shares the single Package reference that LoadContent reads from the package
    /// feature.
    /// </summary>
    IPackage IType.Package
    {
        get => this.Package;
        set => this.Package = value;
    }

    /// <summary>
    /// The getter widens to the general signature type. The setter casts back, so assigning a
    /// signature that is not an IRedefinableTemplateSignature throws InvalidCastException, while
    /// null passes through unchanged.
    /// </summary>
    ITemplateSignature ITemplateableElement.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value;
    }
    public List<ITemplateBinding> TemplateBinding
    {
        get => _templateBinding;
        set => _templateBinding = value;
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding
    {
        get => this.TemplateBinding;
        set => this.TemplateBinding = value;
    }
    public bool IsLeaf
    {
        get => _isLeaf;
        set => _isLeaf = value;
    }

    bool IRedefinableElement.IsLeaf
    {
        get => IsLeaf;
        set => IsLeaf = value;
    }
    public List<IRedefinableElement> RedefinedElement
    {
        get => _redefinedElement;
        set => _redefinedElement = value;
    }

    List<IRedefinableElement> IRedefinableElement.RedefinedElement
    {
        get => RedefinedElement;
        set => RedefinedElement = value;
    }
    public List<IClassifier> RedefinitionContext
    {
        get => _redefinitionContext;
        set => _redefinitionContext = value;
    }

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }
    public List<IDependency> ClientDependency
    {
        get => _clientDependency;
        set => _clientDependency = value;
    }

    List<IDependency> INamedElement.ClientDependency
    {
        get => ClientDependency;
        set => ClientDependency = value;
    }

    /// <summary>
    /// Forwards to the inherited Name property, which LoadContent sets from the name attribute or
    /// element.
    /// </summary>
    string INamedElement.Name
    {
        get => Name;
        set => Name = value;
    }
    public IStringExpression NameExpression
    {
        get => _nameExpression;
        set => _nameExpression = value;
    }

    IStringExpression INamedElement.NameExpression
    {
        get => NameExpression;
        set => NameExpression = value;
    }
    public INamespace Namespace
    {
        get => _namespace;
        set => _namespace = value;
    }

    INamespace INamedElement.Namespace
    {
        get => this.Namespace;
        set => this.Namespace = value;
    }
    /// <summary>
    /// Stored as given rather than computed from Name and Namespace, so it holds exactly what was
    /// loaded or last assigned.
    /// </summary>
    public string QualifiedName
    {
        get => _qualifiedName;
        set => _qualifiedName = value;
    }

    string INamedElement.QualifiedName
    {
        get => QualifiedName;
        set => QualifiedName = value;
    }
    /// <summary>
    /// Can be null when the XML carries no visibility feature, in which case SaveContent omits it.
    /// </summary>
    public VisibilityKind Visibility
    {
        get => _visibility;
        set => _visibility = value;
    }

    VisibilityKind INamedElement.Visibility
    {
        get => Visibility;
        set => Visibility = value;
    }
    public List<IComment> OwnedComment
    {
        get => _ownedComment;
        set => _ownedComment = value;
    }

    List<IComment> IElement.OwnedComment
    {
        get => OwnedComment;
        set => OwnedComment = value;
    }
    public List<IRedefinableElement> OwnedElement
    {
        get => _ownedElement;
        set => _ownedElement = value;
    }

    /// <summary>
    /// OwnedElement is typed as redefinable elements, matching the loader used for it in
    /// LoadContent.
    /// </summary>
    List<IRedefinableElement> IElement.OwnedElement
    {
        get => OwnedElement;
        set => OwnedElement = value;
    }
    public IRedefinableElement Owner
    {
        get => _owner;
        set => _owner = value;
    }

    /// <summary>
    /// The IElement owner view returns the reference loaded from the owner feature.
    /// </summary>
    IRedefinableElement IElement.Owner
    {
        get => Owner;
        set => Owner = value;
    }
    public ITemplateParameter OwningTemplateParameter
    {
        get => _owningTemplateParameter;
        set => _owningTemplateParameter = value;
    }

    ITemplateParameter IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    /// <summary>
    /// The general template parameter view shares storage with the classifier TemplateParameter
    /// property. Its setter casts to IClassifierTemplateParameter, so any other parameter type
    /// throws InvalidCastException.
    /// </summary>
    ITemplateParameter IParameterableElement.TemplateParameter
    {
        get => this.TemplateParameter;
        set => this.TemplateParameter = (IClassifierTemplateParameter)value;
    }

    /// <summary>
    /// The structured-classifier view of owned attributes uses the same list as the public
    /// OwnedAttribute property.
    /// </summary>
    List<IProperty> IStructuredClassifier.OwnedAttribute
    {
        get => OwnedAttribute;
        set => OwnedAttribute = value;
    }
    public List<IConnector> OwnedConnector
    {
        get => _ownedConnector;
        set => _ownedConnector = value;
    }

    List<IConnector> IStructuredClassifier.OwnedConnector
    {
        get => OwnedConnector;
        set => OwnedConnector = value;
    }
    public List<IProperty> Part
    {
        get => _part;
        set => _part = value;
    }

    /// <summary>
    /// Part is kept as its own loaded list and is not derived from OwnedAttribute.
    /// </summary>
    List<IProperty> IStructuredClassifier.Part
    {
        get => Part;
        set => Part = value;
    }
    public List<IConnectableElement> Role
    {
        get => _role;
        set => _role = value;
    }

    /// <summary>
    /// The last interface view forwards to Role, so edits made through IStructuredClassifier are
    /// saved as role elements.
    /// </summary>
    List<IConnectableElement> IStructuredClassifier.Role
    {
        get => Role;
        set => Role = value;
    }
}
