/*
 * Reads and writes the XML form of a UML interface for an XMI document. The two static Load
 * overloads first ask the shared XmiElement loader for an IInterface. They build a new Interface
 * only when that gives nothing, and fill it either as a reference taken from an attribute or
 * through LoadContent. LoadContent runs the base loading first, then fills each member list,
 * single reference and flag from the child element or attribute of the same name, passing this
 * interface as the parent of each child. SaveContent goes the other way: it writes the three flags
 * as attributes, then the base content, then each member as child content.
 */
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml;

public partial class Interface
{
    /// <summary>
    /// Loads a Interface from an XML element identified by name.
    /// Handles both attribute references and inline elements.
    /// Returns null if neither the element nor its backing data is present.
    /// </summary>
    public static IInterface? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
    {
        // A missing parent means there is nothing to search, so null comes back before the shared
        // loader is ever called.
        if (parentXElem == null)
            return null;

        // The as cast turns a result that is not an IInterface into null too, so such a result is
        // treated like no result and falls into the branch below.
        var element = XmiElement.Load(file, owner, parentXElem, name) as IInterface;
        if (element == null)
        {
            // Not yet cached — check if data exists in XML
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                return null;

            // The new instance gets the given owner as its parent before any content is read, so
            // nested children loaded afterwards already have a parent object to attach to.
            element = new Interface(file, owner);
            // A child element wins over an attribute: the value is taken as a reference only when
            // the attribute exists and no child element does. For example, a protocol attribute
            // with no protocol child gives a reference holding the attribute's value. A protocol
            // child element is parsed inline even if a protocol attribute is also present.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
                element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
            else
                ((Interface)element).LoadContent(parentXElem.Element(name));
        }
        // The result may be an instance the shared loader returned rather than one just built, so
        // callers cannot assume it reflects this particular XML.
        return element;
    }

    /// <summary>
    /// Loads a Interface from an inline XML element, relying on the XmiElement cache.
    /// Returns a cached instance if one exists, otherwise creates a new one and loads content.
    /// </summary>
    public static IInterface? Load(XmiFile file, XmiElement? owner, XElement? xelem)
    {
        // Null input gives null without touching the shared loader.
        if (xelem == null)
            return null;

        // Uses the same lookup-first order as the named overload; there is no attribute case here
        // because the element itself carries the data.
        var element = XmiElement.Load(file, owner, xelem) as IInterface;
        if (element == null)
        {
            // Only a freshly created instance has LoadContent run on it; an instance returned by
            // the shared loader is passed back without being reread from xelem.
            element = new Interface(file, owner);
            ((Interface)element).LoadContent(xelem);
        }
        return element;
    }

    /// <summary>
    /// Fills this interface from one element, base part first, then each member in turn.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        // Returning early on null leaves every member at its current value, so the empty lists set
        // at construction remain.
        if (xelem == null) return;
        // The base content is loaded before any member here is assigned, so whatever the base
        // reads from the same element is already in place.
        base.LoadContent(xelem);

        // Each LoadList call assigns the list it returns in place of the current one, so earlier
        // contents are not kept. The argument this is passed as parent so each child is loaded
        // with this interface as its owner.
        NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
        OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) => Uml.Property.Load(file, parent, elem));
        OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (file, parent, elem) => Uml.Operation.Load(file, parent, elem));
        OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception", (file, parent, elem) => Uml.Reception.Load(file, parent, elem));
        // Single-valued members go through their own type's four-argument Load with the member
        // name, so each can come from either a child element or an attribute.
        Protocol = Uml.ProtocolStateMachine.Load(File, this, xelem, "protocol");
        // Redefined interfaces reuse the three-argument Interface.Load, so each entry is looked up
        // through the shared loader before a new Interface is built for it.
        RedefinedInterface = LoadList<IInterface>(File, this, xelem, "redefinedInterface", (file, parent, elem) => Interface.Load(file, parent, elem));
        Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => Uml.Property.Load(file, parent, elem));
        CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => Uml.CollaborationUse.Load(file, parent, elem));
        Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => Uml.Feature.Load(file, parent, elem));
        General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
        Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => Uml.Generalization.Load(file, parent, elem));
        InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
        // Flags are read from either an attribute or a child element, and the text is turned into
        // a bool by XmlUtils.GetBoolean.
        IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
        IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
        OwnedTemplateSignature = Uml.RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
        OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
        PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => Uml.GeneralizationSet.Load(file, parent, elem));
        RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
        Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
        Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => Uml.Substitution.Load(file, parent, elem));
        TemplateParameter = Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
        UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => Uml.UseCase.Load(file, parent, elem));
        ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem));
        ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => Uml.PackageableElement.Load(file, parent, elem));
        Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
        OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => Uml.NamedElement.Load(file, parent, elem));
        OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Uml.Constraint.Load(file, parent, elem));
        PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem));
        Package = Uml.Package.Load(File, this, xelem, "package");
        TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => Uml.TemplateBinding.Load(file, parent, elem));
        IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
        RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
        RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Uml.Classifier.Load(file, parent, elem));
        ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Uml.Dependency.Load(file, parent, elem));
        // Name and qualifiedName are read as plain strings from an attribute or element, with no
        // element object created for them.
        Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
        NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
        Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
        QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
        Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");
        OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem));
        OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
        Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");
        OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }

    /// <summary>
    /// The caller must already have opened this element's start tag on xw, since the method begins
    /// by writing attributes onto it.
    /// </summary>
    public override void SaveContent(System.Xml.XmlTextWriter xw)
    {
        // The three flags come first because XmlTextWriter accepts attributes only while the start
        // tag is still open. Once any child content has been written, an attribute write throws
        // InvalidOperationException.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);
        SaveArray(xw, "nestedClassifier", NestedClassifier);
        SaveArray(xw, "ownedAttribute", OwnedAttribute);
        SaveArray(xw, "ownedOperation", OwnedOperation);
        SaveArray(xw, "ownedReception", OwnedReception);
        // Single references are written only when set; a null member produces no output at all.
        Protocol?.Save(xw, "protocol");
        SaveArray(xw, "redefinedInterface", RedefinedInterface);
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
        // qualifiedName is written as a child element, which LoadContent reads back through its
        // attribute-or-element lookup.
        if (QualifiedName != null)
            xw.WriteElementString("qualifiedName", QualifiedName);
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
    }
}
