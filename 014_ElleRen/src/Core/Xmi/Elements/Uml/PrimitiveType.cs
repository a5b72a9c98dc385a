using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// A primitive type defines a predefined data type, without any relevant substructure (i.e., it has no parts in 
/// the context of UML).
/// 
/// A primitive datatype may have an algebra and operations defined outside of UML, for example, mathematically.
/// </summary>
public class PrimitiveType : XmiElement, IPrimitiveType
{
    #region Private data members
    /// <summary>
    /// Every list starts empty, so an instance that was never loaded reports empty collections
    /// rather than null until a setter assigns something else.
    /// </summary>
    private List<IProperty> _ownedAttribute = [];
    private List<IOperation> _ownedOperation = [];
    private List<IProperty> _attribute = [];
    private List<ICollaborationUse> _collaborationUse = [];
    private List<IFeature> _feature = [];
    private List<IClassifier> _general = [];
    private List<IGeneralization> _generalization = [];
    private List<INamedElement> _inheritedMember = [];
    private bool _isAbstract;
    private bool _isFinalSpecialization;
    private IRedefinableTemplateSignature? _ownedTemplateSignature;
    private List<IUseCase> _ownedUseCase = [];
    private List<IGeneralizationSet> _powertypeExtent = [];
    private List<IClassifier> _redefinedClassifier = [];
    private ICollaborationUse? _representation;
    private List<ISubstitution> _substitution = [];
    private IClassifierTemplateParameter? _templateParameter;
    private List<IUseCase> _useCase = [];
    private List<IElementImport> _elementImport = [];
    private List<IPackageableElement> _importedMember = [];
    private List<INamedElement> _member = [];
    private List<INamedElement> _ownedMember = [];
    private List<IConstraint> _ownedRule = [];
    private List<IPackageImport> _packageImport = [];
    private IPackage? _package;
    private List<ITemplateBinding> _templateBinding = [];
    private bool _isLeaf;
    private List<IRedefinableElement> _redefinedElement = [];
    private List<IClassifier> _redefinitionContext = [];
    private List<IDependency> _clientDependency = [];
    private IStringExpression? _nameExpression;
    private INamespace? _namespace;
    private string? _qualifiedName;
    private VisibilityKind? _visibility;
    private List<IComment> _ownedComment = [];
    private List<IRedefinableElement> _ownedElement = [];
    private IRedefinableElement? _owner;
    private ITemplateParameter? _owningTemplateParameter;
    #endregion

    #region Internal constructors
    /// <summary>
    /// Internal constructor for the PrimitiveType class
    /// </summary>
    /// <param name="file">The containing <see cref="XmiFile"/></param>
    /// <param name="parent">The owner of the element</param>
    internal PrimitiveType(XmiFile file, XmiElement? parent)
        : base(file, parent)
    {
        // This is set once at construction, so every instance carries the primitive-type tag
        // whether it was created by Load or directly.
        XmiType = XmiType.UmlPrimitiveType;
    }
    #endregion

    #region Public properties

    /// <summary>
    /// The attributes owned by the DataType.
    /// </summary>
    public List<IProperty> OwnedAttribute { get => _ownedAttribute; set => _ownedAttribute = value; }

    /// <summary>
    /// The operations owned by the DataType.
    /// </summary>
    public List<IOperation> OwnedOperation { get => _ownedOperation; set => _ownedOperation = value; }

    /// <summary>
    /// Refers to all of the Properties that are direct (i.e., not inherited or imported) attributes of the classifier.
    /// </summary>
    public List<IProperty> Attribute { get => _attribute; set => _attribute = value;  }

    /// <summary>
    /// References the collaborations which the classifier is using to represent itself.
    /// </summary>
    public List<ICollaborationUse> CollaborationUse { get => _collaborationUse; set => _collaborationUse = value;  }

    /// <summary>
    /// References the features of the classifier.
    /// </summary>
    public List<IFeature> Feature { get => _feature; set => _feature = value;  }

    /// <summary>
    /// References the general classifiers that are specified for this classifier.
    /// </summary>
    public List<IClassifier> General { get => _general; set => _general = value;  }

    /// <summary>
    /// References the Generalization relationships for this Classifier. These include Generalizations 
    /// referencing Classifiers for which this Classifier is a specialization and other Generalizations 
    /// referencing Classifiers that are specializations of this Classifier.
    /// </summary>
    public List<IGeneralization> Generalization { get => _generalization; set => _generalization = value;  }

    /// <summary>
    /// References the NamedElements that are inherited by this Classifier from all of its general Classifiers.
    /// </summary>
    public List<INamedElement> InheritedMember { get => _inheritedMember; set => _inheritedMember = value;  }

    /// <summary>
    /// If true, the Classifier is abstract and cannot be instantiated directly. Abstract Classifiers are typically 
    /// used to define incomplete concepts that will be further refined in specializations.
    /// </summary>
    public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }

    /// <summary>
    /// If true, it is not possible to further specialize a Classifier. All subclassing is prohibited, and 
    /// attempts to specialize the Classifier would have no effect.This supports the modeling of 
    /// situations in which generalization from a Classifier is prohibited.
    /// </summary>
    public bool IsFinalSpecialization { get => _isFinalSpecialization; set => _isFinalSpecialization = value; }

    /// <summary>
    /// References the signature of this classifier if it is a redefinable template signature (as opposed to just a template signature).
    /// </summary>
    public IRedefinableTemplateSignature? OwnedTemplateSignature { get => _ownedTemplateSignature; set => _ownedTemplateSignature = value; }

    /// <summary>
    /// References the use cases that are defined within the namespace of this classifier. These use cases apply to instances of this classifier in the same way that use cases apply to the system as a whole.
    /// </summary>
    public List<IUseCase> OwnedUseCase { get => _ownedUseCase; set => _ownedUseCase = value; }

    /// <summary>
    /// References the generalization sets where this classifier is a power type.
    /// </summary>
    public List<IGeneralizationSet> PowertypeExtent { get => _powertypeExtent; set => _powertypeExtent = value; }

    /// <summary>
    /// References any classifier that this classifier redefines (as described in superclass RedefinableElement).
    /// </summary>
    public List<IClassifier> RedefinedClassifier { get => _redefinedClassifier; set => _redefinedClassifier = value; }

    /// <summary>
    /// References the collaborations which the classifier is using to represent itself.
    /// </summary>
    public ICollaborationUse? Representation { get => _representation; set => _representation = value; }

    /// <summary>
    /// References the substitutions that are owned by this Classifier.
    /// </summary>
    public List<ISubstitution> Substitution { get => _substitution; set => _substitution = value;  }

    /// <summary>
    /// References the ClassifierTemplateParameter for this Classifier. If the Classifier is not a template, this association is empty.
    /// </summary>
    public IClassifierTemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value;  }

    /// <summary>
    /// References the use cases that this classifier may realize as part of its behavior using a Realization relationship (rather than directly).To get the use cases that are defined within the namespace of this classifier (similar to the actors that are defined within a system as a whole), navigate to the ownedUseCase association directly.
    /// </summary>
    public List<IUseCase> UseCase { get => _useCase; set => _useCase = value;  }

    /// <summary>
    /// References the ElementImports owned by the Namespace.
    /// </summary>
    public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value;  }

    /// <summary>
    /// References the PackageableElements that are members of this Namespace as a result of element imports.
    /// </summary>
    public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value;  }

    /// <summary>
    /// References the NamedElements that are members of this Namespace.
    /// </summary>
    public List<INamedElement> Member { get => _member; set => _member = value;  }

    /// <summary>
    /// References the NamedElements that are owned members of this Namespace.
    /// </summary>
    public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value;  }

    /// <summary>
    /// References the Constraints that are owned by this Namespace.
    /// </summary>
    public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value;  }

    /// <summary>
    /// References the PackageImports owned by the Namespace.
    /// </summary>
    public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value;  }

    /// <summary>
    /// References the owning Package. A root package has no owning package.
    /// </summary>
    public IPackage? Package { get => _package; set => _package = value;  }

    /// <summary>
    /// References the TemplateBindings that specify the bindings of the formal TemplateParameters of the template associated with the TemplateableElement.
    /// </summary>
    public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value;  }

    /// <summary>
    /// Indicates whether it is possible to further redefine a RedefinableElement. If the value is true, then it is not possible to further redefine the RedefinableElement.
    /// </summary>
    public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }

    /// <summary>
    /// The properties of the RedefinableElement that it redefines.
    /// </summary>
    public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }

    /// <summary>
    /// References the contexts in which this element may be redefined.
    /// </summary>
    public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }

    /// <summary>
    /// Specifies the dependencies that reference the client.
    /// </summary>
    public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value;  }

    /// <summary>
    /// owns a ValueSpecification that is used instead of the name attribute for a name that involves expressions.
    /// </summary>
    public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value;  }

    /// <summary>
    /// references the Namespace that owns the NamedElement.
    /// </summary>
    public INamespace? Namespace { get => _namespace; set => _namespace = value;  }

    /// <summary>
    /// Corresponds to the attribute qualifiedName.
    /// </summary>
    public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value;  }

    /// <summary>
    /// A NamedElement can be one of four visibilities: public, private, protected or package.A public 
    /// visibility (indicated by a "+") means that the NamedElement may be used by other 
    /// NamedElements. A private visibility (indicated by a "-") means that the NamedElement may not 
    /// be used by other NamedElements. A protected visibility (indicated by "#") means that the NamedElement 
    /// may only be used by other NamedElements that specialize this NamedElements enclosing Namespace. 
    /// A package visibility (indicated by a "~") means that the NamedElement may only be used by NamedElements 
    /// that are part of NamedElements enclosing namespace (see Figure 7.16 Elements access – Example
    /// ).This is similar to Java.
    /// </summary>
    public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }

    /// <summary>
    /// The Comments owned by this element.
    /// </summary>
    public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value;  }

    /// <summary>
    /// The elements owned by this element.
    /// </summary>
    public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value;  }

    /// <summary>
    /// References the owner of the element.
    /// </summary>
    public IRedefinableElement? Owner { get => _owner; set => _owner = value;  }

    /// <summary>
    /// References the TemplateParameter.
    /// </summary>
    public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value;  }
    #endregion

    #region Explicit properties

    #region · IDataType ·
    /// <summary>
    /// The explicit interface members below forward to the public properties, so both views read
    /// and write the same fields. Assigning a list through an interface stores that list instance
    /// itself.
    /// </summary>
    List<IProperty> IDataType.OwnedAttribute
    {
        get => OwnedAttribute;
        set => OwnedAttribute = value;
    }
    List<IOperation> IDataType.OwnedOperation
    {
        get => OwnedOperation;
        set => OwnedOperation = value;
    }

    #endregion

    #region · IClassifier ·

    List<IProperty> IClassifier.Attribute
    {
        get => Attribute;
        set => Attribute = value;
    }

    List<ICollaborationUse> IClassifier.CollaborationUse
    {
        get => this.CollaborationUse;
        set => this.CollaborationUse = value;
    }

    List<IFeature> IClassifier.Feature
    {
        get => this.Feature;
        set => this.Feature = value;
    }

    List<IClassifier> IClassifier.General
    {
        get => General;
        set => General = value;
    }

    List<IGeneralization> IClassifier.Generalization
    {
        get => this.Generalization;
        set => this.Generalization = value;
    }

    List<INamedElement> IClassifier.InheritedMember
    {
        get => InheritedMember;
        set => InheritedMember = value;
    }

    bool IClassifier.IsAbstract
    {
        get => IsAbstract;
        set => IsAbstract = value;
    }

    bool IClassifier.IsFinalSpecialization
    {
        get => IsFinalSpecialization;
        set => IsFinalSpecialization = value;
    }

    IRedefinableTemplateSignature? IClassifier.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        set => OwnedTemplateSignature = value;
    }

    List<IUseCase> IClassifier.OwnedUseCase
    {
        get => OwnedUseCase;
        set => OwnedUseCase = value;
    }

    List<IGeneralizationSet> IClassifier.PowertypeExtent
    {
        get => PowertypeExtent;
        set => PowertypeExtent = value;
    }

    List<IClassifier> IClassifier.RedefinedClassifier
    {
        get => RedefinedClassifier;
        set => RedefinedClassifier = value;
    }

    ICollaborationUse? IClassifier.Representation
    {
        get => Representation;
        set => Representation = value;
    }

    List<ISubstitution> IClassifier.Substitution
    {
        get => this.Substitution;
        set => this.Substitution = value;
    }

    IClassifierTemplateParameter? IClassifier.TemplateParameter
    {
        get => this.TemplateParameter;
        set => this.TemplateParameter = value;
    }

    List<IUseCase> IClassifier.UseCase
    {
        get => this.UseCase;
        set => this.UseCase = value;
    }
    #endregion

    #region · INamespace ·

    List<IElementImport> INamespace.ElementImport
    {
        get => this.ElementImport;
        set => this.ElementImport = value;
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
        get => this.PackageImport;
        set => this.PackageImport = value;
    }

    #endregion

    #region · IType ·
    IPackage? IType.Package
    {
        get => this.Package;
        set => this.Package = value;
    }
    #endregion

    #region · ITemplateableElement ·

    ITemplateSignature? ITemplateableElement.OwnedTemplateSignature
    {
        get => OwnedTemplateSignature;
        // The interface accepts any ITemplateSignature, but the field holds only the redefinable
        // kind. Assigning a signature that isn't an IRedefinableTemplateSignature throws
        // InvalidCastException, while null is stored as null.
        set => OwnedTemplateSignature = (IRedefinableTemplateSignature?)value;
    }

    List<ITemplateBinding> ITemplateableElement.TemplateBinding
    {
        get => this.TemplateBinding;
        set => this.TemplateBinding = value;
    }

    #endregion

    #region · IRedefinableElement ·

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

    List<IClassifier> IRedefinableElement.RedefinitionContext
    {
        get => RedefinitionContext;
        set => RedefinitionContext = value;
    }

    #endregion

    #region · INamedElement ·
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
        get => this.Namespace;
        set => this.Namespace = value;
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
    #endregion

    #region · IElement ·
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
    #endregion

    #region · IParameterableElement ·

    ITemplateParameter? IParameterableElement.OwningTemplateParameter
    {
        get => OwningTemplateParameter;
        set => OwningTemplateParameter = value;
    }

    ITemplateParameter? IParameterableElement.TemplateParameter
    {
        get => this.TemplateParameter;
        // This shares its backing field with IClassifier.TemplateParameter, so setting either view
        // changes both. A value that isn't an IClassifierTemplateParameter throws
        // InvalidCastException, and null clears the field.
        set => this.TemplateParameter = (IClassifierTemplateParameter?)value;
    }

    #endregion

    #endregion

    #region Public load methods
    /// <summary>
    /// Loads the primitive type stored under name beneath parentXElem, either as a full child
    /// element or as an attribute reference. A null parent returns null before the base loader is
    /// asked.
    /// </summary>
    public static IPrimitiveType? Load(XmiFile file, XmiElement owner, XElement? parentXElem, string name)
    {
        if (parentXElem == null)
        {
            return null;
        }

        // Whatever the base loader returns is used only if it already is an IPrimitiveType. Any
        // other result, including null, falls through, and a new PrimitiveType is built from the
        // XML under the given name.
        if (XmiElement.Load(file, owner, parentXElem, name) is not IPrimitiveType result)
        {
            // Neither a child element nor an attribute with this name exists, so there is nothing
            // to build and the caller gets null.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
            {
                return null;
            }

            result = new PrimitiveType(file, owner);

            // An attribute alone is treated as a reference to an element defined elsewhere, so
            // only its value is kept. If the child element exists, it is read in full even when an
            // attribute with the same name is also present. The check above guarantees that the
            // child is non-null in the else branch.
            if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
            {
                // The null-forgiving operator holds because the condition just tested that the
                // attribute exists.
                result.SetReferenceFromAttribute(parentXElem.Attribute(name)!.GetValue());
            }
            else
            {
                ((PrimitiveType)result).LoadContent(parentXElem.Element(name));
            }
        }

        return result;
    }

    /// <summary>
    /// Loads from the element itself rather than from a named child, so there is no reference form
    /// here. An element that the base loader doesn't resolve to an IPrimitiveType is always read in
    /// full.
    /// </summary>
    public static IPrimitiveType? Load(XmiFile file, XmiElement owner, XElement? xelem)
    {
        if (xelem == null)
        {
            return null;
        }

        if (XmiElement.Load(file, owner, xelem) is not IPrimitiveType result)
        {
            result = new PrimitiveType(file, owner);
            ((PrimitiveType)result).LoadContent(xelem);
        }

        return result;
    }
    #endregion

    #region Protected methods

    /// <summary>
    /// Fills every property from xelem and replaces each list and reference outright, so anything
    /// set before the call is discarded. A null element leaves the instance unchanged.
    /// </summary>
    protected override void LoadContent(XElement? xelem)
    {
        if (xelem == null)
        {
            return;
        }

        base.LoadContent(xelem);

        // Every element loader is written with its full namespace. Inside this class, names such
        // as CollaborationUse, Feature, Package, Namespace or TemplateParameter bind to this
        // type's own properties, not to the element classes.
        OwnedAttribute = XmiElement.LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) =>
            Xmi.Elements.Uml.Property.Load(file, parent, elem));

        OwnedOperation = XmiElement.LoadList<IOperation>(File, this, xelem, "ownedOperation", (file, parent, elem) =>
            Xmi.Elements.Uml.Operation.Load(file, parent, elem));

        Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) =>
            Xmi.Elements.Uml.Property.Load(file, parent, elem));

        this.CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) =>
            Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));

        this.Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) =>
            Xmi.Elements.Uml.Feature.Load(file, parent, elem));

        General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) =>
            Xmi.Elements.Uml.Classifier.Load(file, parent, elem));

        this.Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) =>
            Xmi.Elements.Uml.Generalization.Load(file, parent, elem));

        InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) =>
            Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));

        // Each flag may come either from an attribute or from a child element. The same applies to
        // isLeaf, name and qualifiedName below.
        IsAbstract = xelem.GetAttributeOrElementValue("isAbstract").GetBoolean();
        IsFinalSpecialization = xelem.GetAttributeOrElementValue("isFinalSpecialization").GetBoolean();

        OwnedTemplateSignature = Xmi.Elements.Uml.RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");

        OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) =>
            Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

        PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) =>
            Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem));

        RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) =>
            Xmi.Elements.Uml.Classifier.Load(file, parent, elem));

        Representation = Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");

        this.Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) =>
            Xmi.Elements.Uml.Substitution.Load(file, parent, elem));

        // This goes into the field shared with IParameterableElement.TemplateParameter, so both
        // interface views see the loaded value.
        this.TemplateParameter = Xmi.Elements.Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");

        this.UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) =>
            Xmi.Elements.Uml.UseCase.Load(file, parent, elem));

        this.ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) =>
            Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));

        ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) =>
            Xmi.Elements.Uml.PackageableElement.Load(file, parent, elem));

        Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) =>
            Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));

        OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) =>
            Xmi.Elements.Uml.NamedElement.Load(file, parent, elem));

        OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) =>
            Xmi.Elements.Uml.Constraint.Load(file, parent, elem));

        this.PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) =>
            Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));

        this.Package = Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");

        this.TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) =>
            Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));

        IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();

        RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) =>
            Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));

        RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) =>
            Xmi.Elements.Uml.Classifier.Load(file, parent, elem));

        ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) =>
            Xmi.Elements.Uml.Dependency.Load(file, parent, elem));

        // Name is not declared in this class and is inherited. It is read here together with the
        // other NamedElement data.
        Name = xelem.GetAttributeOrElementValue("name");

        NameExpression = Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");

        this.Namespace = Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");

        QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");

        Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

        OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) =>
            Xmi.Elements.Uml.Comment.Load(file, parent, elem));

        OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) =>
            Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem));

        Owner = Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");

        OwningTemplateParameter = Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
    }

    public override void SaveContent(XmlTextWriter xw)
    {
        // XmlTextWriter accepts attributes only while the start tag is still open. Once any
        // element content has been written, WriteAttributeString throws InvalidOperationException.
        // These three flags therefore come before base.SaveContent and before every child element,
        // and any new attribute has to be added here with them.
        xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
        xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
        // isLeaf is always written as an attribute even though it is read from either form. A file
        // that held it as a child element therefore comes back with an attribute instead.
        xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
        base.SaveContent(xw);

        SaveArray(xw, "ownedAttribute", OwnedAttribute);
        SaveArray(xw, "ownedOperation", OwnedOperation);
        SaveArray(xw, "attribute", Attribute);
        SaveArray(xw, "collaborationUse", this.CollaborationUse);
        SaveArray(xw, "feature", this.Feature);
        SaveArray(xw, "general", General);
        SaveArray(xw, "generalization", this.Generalization);
        SaveArray(xw, "inheritedMember", InheritedMember);
        // Single-valued references are written only when set, so a null one produces no output at
        // all.
        this.OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
        SaveArray(xw, "ownedUseCase", OwnedUseCase);
        SaveArray(xw, "powertypeExtent", PowertypeExtent);
        SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
        Representation?.Save(xw, "representation");
        SaveArray(xw, "substitution", this.Substitution);
        this.TemplateParameter?.Save(xw, "templateParameter");
        SaveArray(xw, "useCase", this.UseCase);
        SaveArray(xw, "elementImport", this.ElementImport);
        SaveArray(xw, "importedMember", ImportedMember);
        SaveArray(xw, "member", Member);
        SaveArray(xw, "ownedMember", OwnedMember);
        SaveArray(xw, "ownedRule", OwnedRule);
        SaveArray(xw, "packageImport", this.PackageImport);
        this.Package?.Save(xw, "package");
        SaveArray(xw, "templateBinding", this.TemplateBinding);
        SaveArray(xw, "redefinedElement", RedefinedElement);
        SaveArray(xw, "redefinitionContext", RedefinitionContext);
        SaveArray(xw, "clientDependency", ClientDependency);
        NameExpression?.Save(xw, "nameExpression");
        this.Namespace?.Save(xw, "namespace");
        // The qualified name is written as a child element rather than an attribute. It is omitted
        // when null, but an empty string is still written.
        if (QualifiedName != null)
        {
            xw.WriteElementString("qualifiedName", QualifiedName);
        }
        Visibility?.Save(xw, "visibility");
        SaveArray(xw, "ownedComment", OwnedComment);
        SaveArray(xw, "ownedElement", OwnedElement);
        Owner?.Save(xw, "owner");
        OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
    }
    #endregion
}
