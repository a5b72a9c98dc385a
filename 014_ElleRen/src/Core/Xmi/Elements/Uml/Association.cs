/*
 * Holds a UML association read from an XMI document and writes it back out, keeping its UML
 * properties as plain fields behind public properties. The static Load overloads do one of three
 * things: return an element that the base XmiElement.Load yields as an association, build a new
 * Association and fill it through LoadContent, or record a reference from an attribute value when
 * the named slot is only an attribute. LoadContent runs the base loader first. It then assigns
 * each property from the attribute or child element of the same name, using LoadList with a
 * per-type factory for list-valued ones. SaveContent writes the four flags as attributes, then the
 * base content, then each list and each non-null single value. The explicit interface
 * implementations forward to the public properties, so every interface view reads and writes the
 * same fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Association derives from XmiElement and implements IAssociation. The explicit
    /// implementations below show that it is also reached as IRelationship, IClassifier, IElement,
    /// INamespace, IType, ITemplateableElement, IRedefinableElement, INamedElement and
    /// IParameterableElement, all backed by the one set of fields.
    /// </summary>
    public class Association : 
    ElleRen.Core.Xmi.Elements.XmiElement, 
    ElleRen.Core.Xmi.Elements.Uml.IAssociation
    {
        #region Fields

         /// <summary>
         /// Each list-valued field starts as an empty list, so a getter on a fresh instance returns
         /// an empty list rather than null. That holds until a setter or LoadContent replaces the
         /// reference.
         /// </summary>
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IType> _endType = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IType>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> _memberEnd = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> _navigableOwnedEnd = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> _ownedEnd = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty>();
        /// <summary>
        /// The boolean flags default to false. SaveContent writes each of them as an attribute
        /// whether true or false, so they always appear in the output.
        /// </summary>
        bool _isDerived;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> _relatedElement = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> _attribute = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse> _collaborationUse = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IFeature> _feature = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IFeature>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> _general = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralization> _generalization = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralization>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _inheritedMember = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
        bool _isAbstract;
        bool _isFinalSpecialization;
        /// <summary>
        /// Single-valued references start as null. SaveContent writes such a reference only when it
        /// is non-null, so an unset value leaves no element in the output.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IRedefinableTemplateSignature _ownedTemplateSignature;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> _ownedUseCase = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralizationSet> _powertypeExtent = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralizationSet>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> _redefinedClassifier = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier>();
        ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse _representation;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ISubstitution> _substitution = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ISubstitution>();
        ElleRen.Core.Xmi.Elements.Uml.IClassifierTemplateParameter _templateParameter;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> _useCase = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IComment> _ownedComment = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IComment>();
         /// <summary>
         /// _ownedElement, _relatedElement and _redefinedElement are all typed as
         /// IRedefinableElement. LoadContent fills each of them through RedefinableElement.Load,
         /// matching this type.
         /// </summary>
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> _ownedElement = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>();
        /// <summary>
        /// _owner is a UML property loaded from an "owner" slot. It is separate from the parent
        /// XmiElement passed to the constructor.
        /// </summary>
        ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement _owner;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IElementImport> _elementImport = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IElementImport>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageableElement> _importedMember = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageableElement>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _member = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> _ownedMember = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IConstraint> _ownedRule = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IConstraint>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageImport> _packageImport = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageImport>();
        ElleRen.Core.Xmi.Elements.Uml.IPackage _package;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ITemplateBinding> _templateBinding = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ITemplateBinding>();
        bool _isLeaf;
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> _redefinedElement = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> _redefinitionContext = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier>();
         System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IDependency> _clientDependency = new System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IDependency>();
        ElleRen.Core.Xmi.Elements.Uml.IStringExpression _nameExpression;
        ElleRen.Core.Xmi.Elements.Uml.INamespace _namespace;
        /// <summary>
        /// A null _qualifiedName means SaveContent writes no qualifiedName element. The value is
        /// stored as loaded or set and is never derived from Namespace or Name in this class.
        /// </summary>
        string _qualifiedName;
        VisibilityKind _visibility;
        /// <summary>
        /// _owningTemplateParameter is a different field from _templateParameter, and each has its
        /// own load slot and save branch.
        /// </summary>
        ITemplateParameter _owningTemplateParameter;
        #endregion
        
        #region Properties
// implemented from Relationship
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IType> EndType
{
    // The getter returns the stored list itself, not a copy. Adding to or removing from it changes
    // this association directly, and the same is true of every list property in this class.
    get
    {
        return _endType;
    }
    
    set
    {
            // The setter stores the caller's list reference, so later changes the caller makes to
            // that list show up here. LoadContent replaces this reference when content is loaded.
            _endType = value;
            
    }
}

/// <summary>
/// IsDerived is read by LoadContent from an isDerived attribute or child element through
/// XmlUtils.GetBoolean. SaveContent always writes it back as an attribute.
/// </summary>
public bool IsDerived
{
    get
    {
        return _isDerived;
    }
    
    set
    {
            _isDerived = value;
            
    }
}

/// <summary>
/// MemberEnd is filled from memberEnd entries, and each entry is parsed through Property.Load.
/// </summary>
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> MemberEnd
{
    get
    {
        return _memberEnd;
    }
    
    set
    {
            _memberEnd = value;
            
    }
}

/// <summary>
/// NavigableOwnedEnd, MemberEnd and OwnedEnd each load their entries through Property.Load from
/// their own slot. They are saved separately, and nothing in this class ties an entry in one list
/// to an entry in another.
/// </summary>
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> NavigableOwnedEnd
{
    get
    {
        return _navigableOwnedEnd;
    }
    
    set
    {
            _navigableOwnedEnd = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> OwnedEnd
{
    get
    {
        return _ownedEnd;
    }
    
    set
    {
            _ownedEnd = value;
            
    }
}

/// <summary>
/// RelatedElement is also exposed through the explicit IRelationship implementation, which forwards
/// here.
/// </summary>
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> RelatedElement
{
    get
    {
        return _relatedElement;
    }
    
    set
    {
            _relatedElement = value;
            
    }
}

/// <summary>
/// Attribute is loaded from "attribute" entries through Property.Load and saved under the same
/// name.
/// </summary>
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> Attribute
{
    get
    {
        return _attribute;
    }
    
    set
    {
            _attribute = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse> CollaborationUse
{
    get
    {
        return _collaborationUse;
    }
    
    set
    {
            _collaborationUse = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IFeature> Feature
{
    get
    {
        return _feature;
    }
    
    set
    {
            _feature = value;
            
    }
}

/// <summary>
/// General and RedefinedClassifier both hold IClassifier items loaded through Classifier.Load. Each
/// comes from its own slot name.
/// </summary>
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> General
{
    get
    {
        return _general;
    }
    
    set
    {
            _general = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralization> Generalization
{
    get
    {
        return _generalization;
    }
    
    set
    {
            _generalization = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> InheritedMember
{
    get
    {
        return _inheritedMember;
    }
    
    set
    {
            _inheritedMember = value;
            
    }
}

/// <summary>
/// IsAbstract follows the same pattern as the other flags: it is read from an attribute or child
/// element and always saved as an attribute.
/// </summary>
public bool IsAbstract
{
    get
    {
        return _isAbstract;
    }
    
    set
    {
            _isAbstract = value;
            
    }
}

public bool IsFinalSpecialization
{
    get
    {
        return _isFinalSpecialization;
    }
    
    set
    {
            _isFinalSpecialization = value;
            
    }
}

/// <summary>
/// OwnedTemplateSignature is stored as the narrower IRedefinableTemplateSignature. The
/// ITemplateableElement view below accepts any ITemplateSignature and casts it to this type before
/// storing.
/// </summary>
public ElleRen.Core.Xmi.Elements.Uml.IRedefinableTemplateSignature OwnedTemplateSignature
{
    get
    {
        return _ownedTemplateSignature;
    }
    
    set
    {
            _ownedTemplateSignature = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> OwnedUseCase
{
    get
    {
        return _ownedUseCase;
    }
    
    set
    {
            _ownedUseCase = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralizationSet> PowertypeExtent
{
    get
    {
        return _powertypeExtent;
    }
    
    set
    {
            _powertypeExtent = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> RedefinedClassifier
{
    get
    {
        return _redefinedClassifier;
    }
    
    set
    {
            _redefinedClassifier = value;
            
    }
}

/// <summary>
/// Representation is a single reference loaded from a "representation" slot. SaveContent skips it
/// while it is null.
/// </summary>
public ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse Representation
{
    get
    {
        return _representation;
    }
    
    set
    {
            _representation = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ISubstitution> Substitution
{
    get
    {
        return _substitution;
    }
    
    set
    {
            _substitution = value;
            
    }
}

/// <summary>
/// TemplateParameter is typed as IClassifierTemplateParameter. The IParameterableElement view below
/// accepts the wider ITemplateParameter and casts it before assigning here.
/// </summary>
public ElleRen.Core.Xmi.Elements.Uml.IClassifierTemplateParameter TemplateParameter
{
    get
    {
        return _templateParameter;
    }
    
    set
    {
            _templateParameter = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> UseCase
{
    get
    {
        return _useCase;
    }
    
    set
    {
            _useCase = value;
            
    }
}

// implemented from Element
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IComment> OwnedComment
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> OwnedElement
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
/// Owner is loaded through RedefinableElement.Load with this association passed as the parent. It
/// is saved only when non-null.
/// </summary>
public ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement Owner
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

// implemented from Namespace
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IElementImport> ElementImport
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageableElement> ImportedMember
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> Member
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> OwnedMember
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IConstraint> OwnedRule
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageImport> PackageImport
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

// implemented from Type
public ElleRen.Core.Xmi.Elements.Uml.IPackage Package
{
    // Package is read from a "package" slot through Package.Load. It is written back only when
    // set.
    get
    {
        return _package;
    }
    
    set
    {
            _package = value;
            
    }
}

// implemented from TemplateableElement
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ITemplateBinding> TemplateBinding
{
    get
    {
        return _templateBinding;
    }
    
    set
    {
            _templateBinding = value;
            
    }
}

// implemented from RedefinableElement
public bool IsLeaf
{
    // IsLeaf is saved as an attribute together with the other three flags, before any child
    // content.
    get
    {
        return _isLeaf;
    }
    
    set
    {
            _isLeaf = value;
            
    }
}

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> RedefinedElement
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

public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> RedefinitionContext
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

// implemented from NamedElement
public System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IDependency> ClientDependency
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

/// <summary>
/// NameExpression is loaded from a "nameExpression" slot. It is kept apart from the plain Name
/// string, which the base class holds.
/// </summary>
public ElleRen.Core.Xmi.Elements.Uml.IStringExpression NameExpression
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

public ElleRen.Core.Xmi.Elements.Uml.INamespace Namespace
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

/// <summary>
/// QualifiedName is loaded with the same attribute-or-element lookup as Name. SaveContent writes it
/// as a child element, not as an attribute.
/// </summary>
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

/// <summary>
/// Visibility is loaded through VisibilityKind.Load and written through its own Save call, in the
/// same way as the other single-valued references.
/// </summary>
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

/// <summary>
/// OwningTemplateParameter is typed as ITemplateParameter and is independent of TemplateParameter.
/// Setting one does not change the other.
/// </summary>
public ITemplateParameter OwningTemplateParameter
{
    get
    {
        return _owningTemplateParameter;
    }
    
    set
    {
            _owningTemplateParameter = value;
            
    }
}

        #region Explicit interface implementations
/// <summary>
/// Each explicit implementation forwards to the public property of the same name. A caller holding
/// an interface reference and a caller holding the class therefore see and change the same field.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IRelationship.RelatedElement {
get
{
return this.RelatedElement;
}
set
{
this.RelatedElement = value;
}
}

/// <summary>
/// The IClassifier members below all forward one to one, with no conversion, because their types
/// match the public properties exactly.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IProperty> ElleRen.Core.Xmi.Elements.Uml.IClassifier.Attribute {
get
{
return this.Attribute;
}
set
{
this.Attribute = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse> ElleRen.Core.Xmi.Elements.Uml.IClassifier.CollaborationUse {
get
{
return this.CollaborationUse;
}
set
{
this.CollaborationUse = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IFeature> ElleRen.Core.Xmi.Elements.Uml.IClassifier.Feature {
get
{
return this.Feature;
}
set
{
this.Feature = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> ElleRen.Core.Xmi.Elements.Uml.IClassifier.General {
get
{
return this.General;
}
set
{
this.General = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralization> ElleRen.Core.Xmi.Elements.Uml.IClassifier.Generalization {
get
{
return this.Generalization;
}
set
{
this.Generalization = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> ElleRen.Core.Xmi.Elements.Uml.IClassifier.InheritedMember {
get
{
return this.InheritedMember;
}
set
{
this.InheritedMember = value;
}
}

bool ElleRen.Core.Xmi.Elements.Uml.IClassifier.IsAbstract {
get
{
return this.IsAbstract;
}
set
{
this.IsAbstract = value;
}
}

bool ElleRen.Core.Xmi.Elements.Uml.IClassifier.IsFinalSpecialization {
get
{
return this.IsFinalSpecialization;
}
set
{
this.IsFinalSpecialization = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.IRedefinableTemplateSignature ElleRen.Core.Xmi.Elements.Uml.IClassifier.OwnedTemplateSignature {
get
{
return this.OwnedTemplateSignature;
}
set
{
this.OwnedTemplateSignature = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> ElleRen.Core.Xmi.Elements.Uml.IClassifier.OwnedUseCase {
get
{
return this.OwnedUseCase;
}
set
{
this.OwnedUseCase = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IGeneralizationSet> ElleRen.Core.Xmi.Elements.Uml.IClassifier.PowertypeExtent {
get
{
return this.PowertypeExtent;
}
set
{
this.PowertypeExtent = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> ElleRen.Core.Xmi.Elements.Uml.IClassifier.RedefinedClassifier {
get
{
return this.RedefinedClassifier;
}
set
{
this.RedefinedClassifier = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse ElleRen.Core.Xmi.Elements.Uml.IClassifier.Representation {
get
{
return this.Representation;
}
set
{
this.Representation = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ISubstitution> ElleRen.Core.Xmi.Elements.Uml.IClassifier.Substitution {
get
{
return this.Substitution;
}
set
{
this.Substitution = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.IClassifierTemplateParameter ElleRen.Core.Xmi.Elements.Uml.IClassifier.TemplateParameter {
get
{
return this.TemplateParameter;
}
set
{
this.TemplateParameter = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IUseCase> ElleRen.Core.Xmi.Elements.Uml.IClassifier.UseCase {
get
{
return this.UseCase;
}
set
{
this.UseCase = value;
}
}

/// <summary>
/// The IElement members forward OwnedComment, OwnedElement and Owner to the public properties.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IComment> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedComment {
get
{
return this.OwnedComment;
}
set
{
this.OwnedComment = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IElement.OwnedElement {
get
{
return this.OwnedElement;
}
set
{
this.OwnedElement = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement ElleRen.Core.Xmi.Elements.Uml.IElement.Owner {
get
{
return this.Owner;
}
set
{
this.Owner = value;
}
}

/// <summary>
/// The INamespace members forward the import and member lists unchanged, so an item added through
/// either view is visible in both.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IElementImport> ElleRen.Core.Xmi.Elements.Uml.INamespace.ElementImport {
get
{
return this.ElementImport;
}
set
{
this.ElementImport = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageableElement> ElleRen.Core.Xmi.Elements.Uml.INamespace.ImportedMember {
get
{
return this.ImportedMember;
}
set
{
this.ImportedMember = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> ElleRen.Core.Xmi.Elements.Uml.INamespace.Member {
get
{
return this.Member;
}
set
{
this.Member = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.INamedElement> ElleRen.Core.Xmi.Elements.Uml.INamespace.OwnedMember {
get
{
return this.OwnedMember;
}
set
{
this.OwnedMember = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IConstraint> ElleRen.Core.Xmi.Elements.Uml.INamespace.OwnedRule {
get
{
return this.OwnedRule;
}
set
{
this.OwnedRule = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IPackageImport> ElleRen.Core.Xmi.Elements.Uml.INamespace.PackageImport {
get
{
return this.PackageImport;
}
set
{
this.PackageImport = value;
}
}

/// <summary>
/// IType.Package forwards to the single Package field.
/// </summary>
ElleRen.Core.Xmi.Elements.Uml.IPackage ElleRen.Core.Xmi.Elements.Uml.IType.Package {
get
{
return this.Package;
}
set
{
this.Package = value;
}
}

/// <summary>
/// The getter widens the stored IRedefinableTemplateSignature to ITemplateSignature. The setter
/// casts back, so assigning a signature that does not implement IRedefinableTemplateSignature
/// throws InvalidCastException. A null passes the cast and clears the field.
/// </summary>
ElleRen.Core.Xmi.Elements.Uml.ITemplateSignature ElleRen.Core.Xmi.Elements.Uml.ITemplateableElement.OwnedTemplateSignature {
get
{
return this.OwnedTemplateSignature;
}
set
{
this.OwnedTemplateSignature = (ElleRen.Core.Xmi.Elements.Uml.IRedefinableTemplateSignature)value;
}
}

/// <summary>
/// ITemplateableElement.TemplateBinding forwards the same list reference as the public
/// TemplateBinding property.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.ITemplateBinding> ElleRen.Core.Xmi.Elements.Uml.ITemplateableElement.TemplateBinding {
get
{
return this.TemplateBinding;
}
set
{
this.TemplateBinding = value;
}
}

/// <summary>
/// The IRedefinableElement members forward IsLeaf and the two redefinition lists.
/// </summary>
bool ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.IsLeaf {
get
{
return this.IsLeaf;
}
set
{
this.IsLeaf = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinedElement {
get
{
return this.RedefinedElement;
}
set
{
this.RedefinedElement = value;
}
}

System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IClassifier> ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement.RedefinitionContext {
get
{
return this.RedefinitionContext;
}
set
{
this.RedefinitionContext = value;
}
}

/// <summary>
/// The INamedElement members forward to the public properties. For Name, the forward goes to a
/// member inherited from the base class, since this class declares no Name of its own.
/// </summary>
System.Collections.Generic.List<ElleRen.Core.Xmi.Elements.Uml.IDependency> ElleRen.Core.Xmi.Elements.Uml.INamedElement.ClientDependency {
get
{
return this.ClientDependency;
}
set
{
this.ClientDependency = value;
}
}

/// <summary>
/// this.Name resolves to the base type's member, so reading or writing Name through INamedElement
/// changes the value that LoadContent fills from the "name" attribute or element.
/// </summary>
string ElleRen.Core.Xmi.Elements.Uml.INamedElement.Name {
get
{
return this.Name;
}
set
{
this.Name = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.IStringExpression ElleRen.Core.Xmi.Elements.Uml.INamedElement.NameExpression {
get
{
return this.NameExpression;
}
set
{
this.NameExpression = value;
}
}

ElleRen.Core.Xmi.Elements.Uml.INamespace ElleRen.Core.Xmi.Elements.Uml.INamedElement.Namespace {
get
{
return this.Namespace;
}
set
{
this.Namespace = value;
}
}

string ElleRen.Core.Xmi.Elements.Uml.INamedElement.QualifiedName {
get
{
return this.QualifiedName;
}
set
{
this.QualifiedName = value;
}
}

VisibilityKind ElleRen.Core.Xmi.Elements.Uml.INamedElement.Visibility {
get
{
return this.Visibility;
}
set
{
this.Visibility = value;
}
}

/// <summary>
/// IParameterableElement.OwningTemplateParameter has the same type as the public property and
/// forwards without a cast.
/// </summary>
ITemplateParameter ElleRen.Core.Xmi.Elements.Uml.IParameterableElement.OwningTemplateParameter {
get
{
return this.OwningTemplateParameter;
}
set
{
this.OwningTemplateParameter = value;
}
}

/// <summary>
/// The setter casts to IClassifierTemplateParameter before storing. An ITemplateParameter that is
/// not a classifier template parameter throws InvalidCastException, while null clears
/// TemplateParameter.
/// </summary>
ElleRen.Core.Xmi.Elements.Uml.ITemplateParameter ElleRen.Core.Xmi.Elements.Uml.IParameterableElement.TemplateParameter {
get
{
return this.TemplateParameter;
}
set
{
this.TemplateParameter = (ElleRen.Core.Xmi.Elements.Uml.IClassifierTemplateParameter)value;
}
}
        #endregion
        #endregion
        
        #region Constructors
        /// <summary>
        /// The constructor is internal, so instances come from the static Load overloads or other
        /// code in the same assembly. It passes file and parent to the base constructor and loads
        /// no content itself.
        /// </summary>
        internal Association(XmiFile file, XmiElement parent) : base(file, parent)
        {
            // The element kind is set after the base constructor has run. LoadContent or
            // SetReferenceFromAttribute is only called later, by the Load overloads.
            this.XmiType = XmiType.UmlAssociation;
        }
        #endregion
        
        #region Load
        /// <summary>
        /// Loads the association stored under the slot `name` of parentXElem. It returns null when
        /// parentXElem is null, or when neither a child element nor an attribute with that name
        /// exists and the base loader gives no association.
        /// </summary>
        public static ElleRen.Core.Xmi.Elements.Uml.IAssociation Load(
            XmiFile file,
            XmiElement owner,
            XElement parentXElem,
            string name)
        {
            // A null parent short-circuits before any lookup, so callers may pass an absent
            // element directly.
            if (parentXElem == null)
            {
                return null;
            }
            
            // The `as` cast yields null both when the base loader returns null and when it returns
            // an element that is not an IAssociation. Both cases fall through to building a new
            // Association.
            ElleRen.Core.Xmi.Elements.Uml.IAssociation item = ElleRen.Core.Xmi.Elements.XmiElement.Load(file, owner, parentXElem, name) as ElleRen.Core.Xmi.Elements.Uml.IAssociation;
            if (item == null)
            {
                // When neither an element nor an attribute named `name` exists, there is nothing
                // to build from, so no empty association is created.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
                {
                    return null;
                }
                
                // The new instance gets `owner` as its parent. Its content is filled by exactly
                // one of the two branches below.
                item = new ElleRen.Core.Xmi.Elements.Uml.Association(file, owner);
                // A child element takes precedence over an attribute. If both `<x name="...">`
                // forms are present, only the element's content is loaded and the attribute is
                // ignored.
                if (parentXElem.Element(name) == null)
                {
                    // Only an attribute exists here, since the earlier check ruled out both being
                    // absent. Its string value is recorded as a reference through
                    // SetReferenceFromAttribute instead of parsed content.
                    item.SetReferenceFromAttribute(GarreTix.Common.Utils.XmlUtils.GetValue(parentXElem.Attribute(name)));
                }
                else
                {
                    ((Association)item).LoadContent(parentXElem.Element(name));
                }
            }
            
            // The returned item is either the base loader's association, a content-loaded new one,
            // or a reference-only new one.
            return item;
        }
        
        /// <summary>
        /// Loads an association from xelem itself rather than from a named slot. It is the overload
        /// that LoadList factories elsewhere use for list entries.
        /// </summary>
        public static ElleRen.Core.Xmi.Elements.Uml.IAssociation Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            if (xelem == null)
            {
                return null;
            }
            
            // As in the other overload, a result that is null or not an association leads to a new
            // instance being built.
            ElleRen.Core.Xmi.Elements.Uml.IAssociation item = ElleRen.Core.Xmi.Elements.XmiElement.Load(file, owner, xelem) as ElleRen.Core.Xmi.Elements.Uml.IAssociation;
            if (item == null)
            {
                // A new instance here always has its content loaded from xelem, because there is
                // no attribute-reference path in this overload.
                item = new ElleRen.Core.Xmi.Elements.Uml.Association(file, owner);
                ((Association)item).LoadContent(xelem);
            }
            
            return item;
        }
        
        /// <summary>
        /// Fills every property from xelem in a fixed order and replaces each list field with the
        /// result of LoadList. It does nothing at all when xelem is null.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // An early return leaves all fields, including the base content, untouched.
            if (xelem == null)
            {
                return;
            }
            
            // The base content is loaded before any association-specific property, so anything the
            // base class reads from xelem is in place before the fields below are assigned.
            base.LoadContent(xelem);
            // LoadList receives the slot name and a factory. Each factory calls the three-argument
            // Load of the item type, so every list entry is parsed by its own type's loader.
            EndType = LoadList<ElleRen.Core.Xmi.Elements.Uml.IType>(File, this, xelem, "endType", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Type.Load(file, parent, elem);
            });
            // The flags are read through GetAttributeOrElementValue, so either an isDerived
            // attribute or an isDerived child element supplies the value that GetBoolean converts.
            IsDerived = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isDerived"));
            MemberEnd = LoadList<ElleRen.Core.Xmi.Elements.Uml.IProperty>(File, this, xelem, "memberEnd", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem);
            });
            NavigableOwnedEnd = LoadList<ElleRen.Core.Xmi.Elements.Uml.IProperty>(File, this, xelem, "navigableOwnedEnd", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem);
            });
            OwnedEnd = LoadList<ElleRen.Core.Xmi.Elements.Uml.IProperty>(File, this, xelem, "ownedEnd", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem);
            });
            // RelatedElement, OwnedElement and RedefinedElement all use RedefinableElement.Load as
            // their factory, matching their IRedefinableElement item type.
            RelatedElement = LoadList<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>(File, this, xelem, "relatedElement", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem);
            });
            Attribute = LoadList<ElleRen.Core.Xmi.Elements.Uml.IProperty>(File, this, xelem, "attribute", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Property.Load(file, parent, elem);
            });
            CollaborationUse = LoadList<ElleRen.Core.Xmi.Elements.Uml.ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem);
            });
            Feature = LoadList<ElleRen.Core.Xmi.Elements.Uml.IFeature>(File, this, xelem, "feature", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem);
            });
            General = LoadList<ElleRen.Core.Xmi.Elements.Uml.IClassifier>(File, this, xelem, "general", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem);
            });
            Generalization = LoadList<ElleRen.Core.Xmi.Elements.Uml.IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem);
            });
            InheritedMember = LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem);
            });
            IsAbstract = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
            IsFinalSpecialization = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
            // Single-valued slots go through the four-argument Load of their type. A slot that is
            // missing, or has only an attribute, follows the rules of that loader.
            OwnedTemplateSignature = ElleRen.Core.Xmi.Elements.Uml.RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature"); // implied: many=False, itemType=uml::RedefinableTemplateSignature
            OwnedUseCase = LoadList<ElleRen.Core.Xmi.Elements.Uml.IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem);
            });
            PowertypeExtent = LoadList<ElleRen.Core.Xmi.Elements.Uml.IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.GeneralizationSet.Load(file, parent, elem);
            });
            RedefinedClassifier = LoadList<ElleRen.Core.Xmi.Elements.Uml.IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem);
            });
            Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation"); // implied: many=False, itemType=uml::CollaborationUse
            Substitution = LoadList<ElleRen.Core.Xmi.Elements.Uml.ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem);
            });
            TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter"); // implied: many=False, itemType=uml::ClassifierTemplateParameter
            UseCase = LoadList<ElleRen.Core.Xmi.Elements.Uml.IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem);
            });
            OwnedComment = LoadList<ElleRen.Core.Xmi.Elements.Uml.IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem);
            });
            OwnedElement = LoadList<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem);
            });
            // Owner is loaded with this association as its parent, like every other value loaded
            // here.
            Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner"); // implied: many=False, itemType=uml::RedefinableElement
            ElementImport = LoadList<ElleRen.Core.Xmi.Elements.Uml.IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem);
            });
            ImportedMember = LoadList<ElleRen.Core.Xmi.Elements.Uml.IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.PackageableElement.Load(file, parent, elem);
            });
            Member = LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(File, this, xelem, "member", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem);
            });
            OwnedMember = LoadList<ElleRen.Core.Xmi.Elements.Uml.INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.NamedElement.Load(file, parent, elem);
            });
            OwnedRule = LoadList<ElleRen.Core.Xmi.Elements.Uml.IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem);
            });
            PackageImport = LoadList<ElleRen.Core.Xmi.Elements.Uml.IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem);
            });
            Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package"); // implied: many=False, itemType=uml::Package
            TemplateBinding = LoadList<ElleRen.Core.Xmi.Elements.Uml.ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem);
            });
            IsLeaf = GarreTix.Common.Utils.XmlUtils.GetBoolean(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
            RedefinedElement = LoadList<ElleRen.Core.Xmi.Elements.Uml.IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem);
            });
            RedefinitionContext = LoadList<ElleRen.Core.Xmi.Elements.Uml.IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem);
            });
            ClientDependency = LoadList<ElleRen.Core.Xmi.Elements.Uml.IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => {
                return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem);
            });
            // Name and QualifiedName are plain strings taken with the attribute-or-element lookup,
            // with no further parsing.
            Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
            NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression"); // implied: many=False, itemType=uml::StringExpression
            Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace"); // implied: many=False, itemType=uml::Namespace
            QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
            // Visibility is loaded like the single-valued element references, through a Load call
            // with its slot name.
            Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility"); // implied: many=False, itemType=uml::VisibilityKind
            OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter"); // implied: many=False, itemType=uml::TemplateParameter
        }
        #endregion
        
        #region Save
        /// <summary>
        /// Writes this association's content to xw as the four flag attributes, then the base
        /// content, then each list and each non-null single value. List properties are passed to
        /// SaveArray unconditionally.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
        {
            // XmlTextWriter accepts attributes only while the start tag is still open. These four
            // must therefore be written before base.SaveContent and before any child element is
            // written, or the writer would reject them.
            xw.WriteAttributeString("isDerived", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isDerived));
            xw.WriteAttributeString("isAbstract", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isAbstract));
            xw.WriteAttributeString("isFinalSpecialization", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isFinalSpecialization));
            xw.WriteAttributeString("isLeaf", GarreTix.Common.Utils.XmlUtils.BooleanToString(_isLeaf));
            // The base content is written after the flag attributes and before the
            // association-specific children, mirroring the order LoadContent uses to read them.
            base.SaveContent(xw);
            // Each list is handed to SaveArray with the same slot name that LoadContent reads, so
            // a saved association can be loaded back into the same properties.
            SaveArray(xw, "endType", EndType);
            SaveArray(xw, "memberEnd", MemberEnd);
            SaveArray(xw, "navigableOwnedEnd", NavigableOwnedEnd);
            SaveArray(xw, "ownedEnd", OwnedEnd);
            SaveArray(xw, "relatedElement", RelatedElement);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            SaveArray(xw, "inheritedMember", InheritedMember);
            // Single-valued references are written through their own Save method under their slot
            // name, and only when set. A null reference leaves no element, which the matching Load
            // overload treats as absent.
            if (OwnedTemplateSignature != null)
            {
                OwnedTemplateSignature.Save(xw, "ownedTemplateSignature");
            }
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            if (Representation != null)
            {
                Representation.Save(xw, "representation");
            }
            SaveArray(xw, "substitution", Substitution);
            if (TemplateParameter != null)
            {
                TemplateParameter.Save(xw, "templateParameter");
            }
            SaveArray(xw, "useCase", UseCase);
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            if (Owner != null)
            {
                Owner.Save(xw, "owner");
            }
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            if (Package != null)
            {
                Package.Save(xw, "package");
            }
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            SaveArray(xw, "clientDependency", ClientDependency);
            if (NameExpression != null)
            {
                NameExpression.Save(xw, "nameExpression");
            }
            if (Namespace != null)
            {
                Namespace.Save(xw, "namespace");
            }
            // QualifiedName is written as a child element. LoadContent's attribute-or-element
            // lookup reads it back either way.
            if (QualifiedName != null)
            {
                xw.WriteElementString("qualifiedName", QualifiedName);
            }
            if (Visibility != null)
            {
                Visibility.Save(xw, "visibility");
            }
            // OwningTemplateParameter is written last, under its own slot name, and only when it
            // is set.
            if (OwningTemplateParameter != null)
            {
                OwningTemplateParameter.Save(xw, "owningTemplateParameter");
            }
        }
        #endregion
    }
}
