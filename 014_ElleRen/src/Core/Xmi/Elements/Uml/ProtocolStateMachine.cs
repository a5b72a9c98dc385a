/*
 * Represents a UML protocol state machine that is read from and written back to XMI XML. Each UML
 * feature is held as a public list or single reference, and the explicit interface members forward
 * to those same properties, so every interface view shares one store. The static Load methods
 * either take an element that the base XmiElement.Load lookup returns, or build a new instance and
 * fill it through LoadContent. LoadContent reads each feature from child elements or attributes by
 * its XMI name. SaveContent writes the boolean flags as attributes first, then the base content,
 * then every feature under the same names that LoadContent reads, so a saved element can be loaded
 * again.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using ElleRen.Core.Xmi.Elements.Uml;
using ElleRen.Core.Xmi.Elements;
using GarreTix.Common.Utils;
using System.Data;
using System.IO;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Implements IProtocolStateMachine on top of XmiElement. Because that interface brings in
    /// state machine, behavior, class, classifier, namespace and element members, the class stores
    /// all of them itself.
    /// </summary>
    public class ProtocolStateMachine : XmiElement, IProtocolStateMachine
    {
        #region Properties
        /// <summary>
        /// Filled from the "conformance" children in LoadContent and written back under the same
        /// name by SaveContent. No explicit interface member forwards to it, so it is reached
        /// through this property or IProtocolStateMachine.
        /// </summary>
        public List<IProtocolConformance> Conformance { get; set; } = new List<IProtocolConformance>();
        
        
        /// <summary>
        ///  Specifies the pseudostates representing the entry and exit connection points of a composite state.
        /// </summary>
        public List<IPseudostate> ConnectionPoint { get; set; } = new List<IPseudostate>();
        
        
        /// <summary>
        ///  Specifies the state machines extended by the state machine.
        /// </summary>
        public List<IStateMachine> ExtendedStateMachine { get; set; } = new List<IStateMachine>();
        
        
        /// <summary>
        ///  Specifies the top regions contained directly by the state machine.
        /// </summary>
        public List<IRegion> Region { get; set; } = new List<IRegion>();
        
        
        /// <summary>
        /// Read from and saved as "submachineState". IStateMachine.SubmachineState forwards here,
        /// so both views return the same list instance.
        /// </summary>
        public List<IState> SubmachineState { get; set; } = new List<IState>();

        /// <summary>
        /// Nullable here while IBehavior.Context is declared non-nullable; the forwarding property
        /// passes null through unchanged when no "context" was loaded.
        /// </summary>
        public IBehavioredClassifier? Context { get; set; }
        /// <summary>
        /// Starts as true, unlike the other flags. LoadContent also passes true as the fallback
        /// when parsing "isReentrant", so an element without it stays reentrant.
        /// </summary>
        public bool IsReentrant { get; set; } = true;
        public List<IParameter> OwnedParameter { get; set; } = new();
        public List<IParameterSet> OwnedParameterSet { get; set; } = new();
        public List<IConstraint> Postcondition { get; set; } = new List<IConstraint>();
        public List<IConstraint> Precondition { get; set; } = new List<IConstraint>();
        public IBehavioralFeature? Specification { get; set; }
        public List<IBehavior> RedefinedBehavior { get; set; } = new List<IBehavior>();
        public List<IExtension> Extension { get; set; } = new List<IExtension>();
        public bool IsAbstract { get; set; } = false; //default is false.
        public bool IsActive { get; set; } = false; //default is false.
        public List<IClassifier> NestedClassifier { get; set; } = new List<IClassifier>();
        public List<IProperty> OwnedAttribute { get; set; } = new();
        public List<IOperation> OwnedOperation { get; set; } = new();
        public List<IReception> OwnedReception { get; set; } = new List<IReception>();
        public List<IClass> SuperClass { get; set; } = new List<IClass>();
        public IBehavior? ClassifierBehavior { get; set; }
        public List<IInterfaceRealization> InterfaceRealization { get; set; } = new List<IInterfaceRealization>();
        public List<IBehavior> OwnedBehavior { get; set; } = new();
        public List<IPort> OwnedPort { get; set; } = new List<IPort>();
        public List<IProperty> Attribute { get; set; } = new();
        public List<ICollaborationUse> CollaborationUse { get; set; } = new List<ICollaborationUse>();
        public List<IFeature> Feature { get; set; } = new List<IFeature>();
        public List<IClassifier> General { get; set; } = new List<IClassifier>();
        public List<IGeneralization> Generalization { get; set; } = new List<IGeneralization>();
        public List<INamedElement> InheritedMember { get; set; } = new List<INamedElement>();
        public bool IsFinalSpecialization { get; set; } = false; //default is false.
        public IRedefinableTemplateSignature? OwnedTemplateSignature { get; set; }
        public List<IUseCase> OwnedUseCase { get; set; } = new List<IUseCase>();
        public List<IGeneralizationSet> PowertypeExtent { get; set; } = new List<IGeneralizationSet>();
        public List<IClassifier> RedefinedClassifier { get; set; } = new List<IClassifier>();
        public ICollaborationUse? Representation { get; set; }
        public List<ISubstitution> Substitution { get; set; } = new List<ISubstitution>();
        public IClassifierTemplateParameter? TemplateParameter { get; set; }
        public List<IUseCase> UseCase { get; set; } = new List<IUseCase>();
        public List<IElementImport> ElementImport { get; set; } = new List<IElementImport>();
        public List<IPackageableElement> ImportedMember { get; set; } = new List<IPackageableElement>();
        public List<INamedElement> Member { get; set; } = new List<INamedElement>();
        public List<INamedElement> OwnedMember { get; set; } = new List<INamedElement>();
        public List<IConstraint> OwnedRule { get; set; } = new List<IConstraint>();
        public List<IPackageImport> PackageImport { get; set; } = new List<IPackageImport>();
        /// <summary>
        /// Stays null unless LoadContent finds a "package" entry. SaveContent writes nothing for it
        /// while it is null.
        /// </summary>
        public IPackage? Package { get; set; } = null;
        public List<ITemplateBinding> TemplateBinding { get; set; } = new List<ITemplateBinding>();
        public bool IsLeaf { get; set; } = false; //default is false.
        public List<IRedefinableElement> RedefinedElement { get; set; } = new List<IRedefinableElement>();
        public List<IClassifier> RedefinitionContext { get; set; } = new List<IClassifier>();
        public List<IDependency> ClientDependency { get; set; } = new List<IDependency>();
        public IStringExpression? NameExpression { get; set; } = null;
        public INamespace? Namespace { get; set; } = null;
        public string? QualifiedName { get; set; } = null;
        /// <summary>
        /// Nullable, so SaveContent writes a "visibility" entry only when a value has been set or
        /// loaded.
        /// </summary>
        public VisibilityKind? Visibility { get; set; } = null;
        public List<IComment> OwnedComment { get; set; } = new List<IComment>();
        /// <summary>
        /// Typed as a list of IRedefinableElement, and IElement.OwnedElement forwards here with
        /// that same type. LoadContent fills it through RedefinableElement.Load.
        /// </summary>
        public List<IRedefinableElement> OwnedElement { get; set; } = new List<IRedefinableElement>();
        public IRedefinableElement? Owner { get; set; } = null;
        public ITemplateParameter? OwningTemplateParameter { get; set; } = null;
        public List<IConnector> OwnedConnector { get; set; } = new List<IConnector>();
        public List<IProperty> Part { get; set; } = new List<IProperty>();
        public List<IConnectableElement> Role { get; set; } = new List<IConnectableElement>();
        //IStateMachine
List<IPseudostate> IStateMachine.ConnectionPoint { get => ConnectionPoint;set => ConnectionPoint=value; }
/// <summary>
/// Each explicit interface property reads and writes the public property of the same name. Setting
/// through an interface replaces the whole list object rather than copying items, so callers that
/// held the old list no longer see changes.
/// </summary>
List<IStateMachine> IStateMachine.ExtendedStateMachine { get => ExtendedStateMachine;set => ExtendedStateMachine=value; }
List<IRegion> IStateMachine.Region { get => Region;set => Region=value; }
List<IState> IStateMachine.SubmachineState { get => SubmachineState;set => SubmachineState=value; }

//IBehavior
IBehavioredClassifier IBehavior.Context { get => Context;set => Context=value; }
/// <summary>
/// IsReentrant is exposed through IBehavior as a plain bool that maps straight onto the public
/// property.
/// </summary>
bool IBehavior.IsReentrant { get => IsReentrant;set => IsReentrant=value; }
List<IParameter> IBehavior.OwnedParameter { get => OwnedParameter;set => OwnedParameter=value; }
List<IParameterSet> IBehavior.OwnedParameterSet { get => OwnedParameterSet;set => OwnedParameterSet=value; }
List<IConstraint> IBehavior.Postcondition { get => Postcondition;set => Postcondition=value; }
List<IConstraint> IBehavior.Precondition { get => Precondition;set => Precondition=value; }
/// <summary>
/// Specification is nullable on the class but not on the interface. A machine loaded without
/// "specification" returns null through IBehavior as well.
/// </summary>
IBehavioralFeature IBehavior.Specification { get => Specification;set => Specification=value; }
List<IBehavior> IBehavior.RedefinedBehavior { get => RedefinedBehavior;set => RedefinedBehavior=value; }

//IClass
List<IExtension> IClass.Extension { get => Extension;set => Extension=value; }
bool IClass.IsActive { get => IsActive;set => IsActive=value; }
List<IClassifier> IClass.NestedClassifier { get => NestedClassifier;set => NestedClassifier=value; }
List<IOperation> IClass.OwnedOperation { get => OwnedOperation;set => OwnedOperation=value; }
List<IReception> IClass.OwnedReception { get => OwnedReception;set => OwnedReception=value; }
/// <summary>
/// The IClass members cover superclasses, nested classifiers, operations and receptions. Each one
/// is stored in the public list loaded under the matching XMI name.
/// </summary>
List<IClass> IClass.SuperClass { get => SuperClass;set => SuperClass=value; }
//IBehavioredClassifier
IBehavior IBehavioredClassifier.ClassifierBehavior { get => ClassifierBehavior;set => ClassifierBehavior=value; }
List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization { get => InterfaceRealization;set => InterfaceRealization=value; }
/// <summary>
/// OwnedBehavior comes from IBehavioredClassifier. It is kept apart from ClassifierBehavior, which
/// is a single reference saved as "classifierBehavior".
/// </summary>
List<IBehavior> IBehavioredClassifier.OwnedBehavior { get => OwnedBehavior;set => OwnedBehavior=value; }
//IEncapsulatedClassifier
List<IPort> IEncapsulatedClassifier.OwnedPort { get => OwnedPort;set => OwnedPort=value; }
//IClassifier
List<IProperty> IClassifier.Attribute { get => Attribute;set => Attribute=value; }
List<ICollaborationUse> IClassifier.CollaborationUse { get => CollaborationUse;set => CollaborationUse=value; }
List<IFeature> IClassifier.Feature { get => Feature;set => Feature=value; }
List<IClassifier> IClassifier.General { get => General;set => General=value; }
List<IGeneralization> IClassifier.Generalization { get => Generalization;set => Generalization=value; }
List<INamedElement> IClassifier.InheritedMember { get => InheritedMember;set => InheritedMember=value; }
/// <summary>
/// IsAbstract is exposed through IClassifier instead of IClass. Its value is read from "isAbstract"
/// and always written back as an attribute.
/// </summary>
bool IClassifier.IsAbstract { get => IsAbstract;set => IsAbstract=value; }
bool IClassifier.IsFinalSpecialization { get => IsFinalSpecialization;set => IsFinalSpecialization=value; }
IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature { get => OwnedTemplateSignature;set => OwnedTemplateSignature=value; }
List<IUseCase> IClassifier.OwnedUseCase { get => OwnedUseCase;set => OwnedUseCase=value; }
List<IGeneralizationSet> IClassifier.PowertypeExtent { get => PowertypeExtent;set => PowertypeExtent=value; }
List<IClassifier> IClassifier.RedefinedClassifier { get => RedefinedClassifier;set => RedefinedClassifier=value; }
ICollaborationUse IClassifier.Representation { get => Representation;set => Representation=value; }
List<ISubstitution> IClassifier.Substitution { get => Substitution;set => Substitution=value; }
/// <summary>
/// IClassifier.TemplateParameter and IParameterableElement.TemplateParameter further down both use
/// this one property, so a value set through either interface is seen by the other.
/// </summary>
IClassifierTemplateParameter IClassifier.TemplateParameter { get => TemplateParameter;set => TemplateParameter=value; }
List<IUseCase> IClassifier.UseCase { get => UseCase;set => UseCase=value; }
//INamespace
List<IElementImport> INamespace.ElementImport { get => ElementImport;set => ElementImport=value; }
List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember;set => ImportedMember=value; }
List<INamedElement> INamespace.Member { get => Member;set => Member=value; }
List<INamedElement> INamespace.OwnedMember { get => OwnedMember;set => OwnedMember=value; }
List<IConstraint> INamespace.OwnedRule { get => OwnedRule;set => OwnedRule=value; }
/// <summary>
/// The INamespace members (imports, members, owned rules) each forward to a list that LoadContent
/// replaces wholesale on every load.
/// </summary>
List<IPackageImport> INamespace.PackageImport { get => PackageImport;set => PackageImport=value; }
//IType
IPackage IType.Package { get => Package;set => Package=value; }
//ITemplateableElement
ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature;set => OwnedTemplateSignature=(IRedefinableTemplateSignature)value; }
/// <summary>
/// In the ITemplateableElement.OwnedTemplateSignature setter just above, the value is cast to
/// IRedefinableTemplateSignature. Null passes the cast, but a signature of any other type throws
/// InvalidCastException.
/// </summary>
List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding;set => TemplateBinding=value; }
//IRedefinableElement
bool IRedefinableElement.IsLeaf { get => IsLeaf;set => IsLeaf=value; }
List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement;set => RedefinedElement=value; }
List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext;set => RedefinitionContext=value; }
//INamedElement
List<IDependency> INamedElement.ClientDependency { get => ClientDependency;set => ClientDependency=value; }
/// <summary>
/// Name is the inherited property, not one declared in this class. LoadContent sets it from the
/// "name" attribute or element.
/// </summary>
string INamedElement.Name { get => Name;set => Name=value; }
IStringExpression INamedElement.NameExpression { get => NameExpression;set => NameExpression=value; }
INamespace INamedElement.Namespace { get => Namespace;set => Namespace=value; }
string INamedElement.QualifiedName { get => QualifiedName;set => QualifiedName=value; }
/// <summary>
/// The public property is a nullable VisibilityKind, and this member exposes it through
/// INamedElement.
/// </summary>
VisibilityKind INamedElement.Visibility { get => Visibility;set => Visibility=value; }
//IElement
List<IComment> IElement.OwnedComment { get => OwnedComment;set => OwnedComment=value; }
List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement;set => OwnedElement=value; }
/// <summary>
/// Owner is typed as IRedefinableElement on both the class and IElement. LoadContent fills it
/// through RedefinableElement.Load.
/// </summary>
IRedefinableElement IElement.Owner { get => Owner;set => Owner=value; }
//IParameterableElement
ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter;set => OwningTemplateParameter=value; }
/// <summary>
/// The setter casts to IClassifierTemplateParameter because the shared backing property has that
/// type. A template parameter that is not a classifier template parameter throws
/// InvalidCastException, and null is stored as null.
/// </summary>
ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter;set => TemplateParameter=(IClassifierTemplateParameter)value; }
//IStructuredClassifier
List<IProperty> IStructuredClassifier.OwnedAttribute { get => OwnedAttribute;set => OwnedAttribute=value; }
List<IConnector> IStructuredClassifier.OwnedConnector { get => OwnedConnector;set => OwnedConnector=value; }
List<IProperty> IStructuredClassifier.Part { get => Part;set => Part=value; }
/// <summary>
/// The IStructuredClassifier members hold attributes, connectors, parts and roles. OwnedAttribute
/// and Part hold the same element type but load and save under different names.
/// </summary>
List<IConnectableElement> IStructuredClassifier.Role { get => Role;set => Role=value; }
        #endregion

        #region Constructors
        /// <summary>
        /// Internal, so outside the assembly instances come only from the static Load methods.
        /// Setting XmiType tags the element kind before any content is read.
        /// </summary>
        internal ProtocolStateMachine(XmiFile file, XmiElement parent) : base(file, parent)
        {
            XmiType = XmiType.UmlProtocolStateMachine;
        }
        #endregion

        #region Load Methods
        /// <summary>
        /// Resolves the feature called name under parentXElem. A null parent gives null. If the
        /// base lookup returns no IProtocolStateMachine, a new instance is built from either a
        /// child element or a same-named attribute.
        /// </summary>
        public static IProtocolStateMachine Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            if (parentXElem == null)
                return null;
            // The "as" cast turns a base result of any other element type into null, which sends
            // control to the branch that builds a fresh instance.
            IProtocolStateMachine item = XmiElement.Load(file, owner, parentXElem, name) as IProtocolStateMachine;
            if (item == null)
            {
                // When neither a child element nor an attribute carries the name, there is nothing
                // to build, so null is returned rather than an empty machine.
                if (parentXElem.Element(name) == null && parentXElem.Attribute(name)==null)
                    return null;
                // The new instance gets owner as its parent. Its content comes from only one of
                // the two branches below.
                item = new ProtocolStateMachine(file, owner);
                // An attribute without a child element is treated as a reference: its value is
                // stored through SetReferenceFromAttribute and no content is parsed. When both are
                // present, the child element wins and goes through LoadContent.
                if (parentXElem.Element(name)==null && parentXElem.Attribute(name) != null)
                    item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
                else

                ((ProtocolStateMachine)item).LoadContent(parentXElem.Element(name));
            }

            // Returns the base lookup result, a reference-only instance, or a fully loaded one,
            // depending on the branch taken.
            return item;
        }
        /// <summary>
        /// Loads directly from the given element rather than searching by name. There is no
        /// reference-by-attribute path, so a new instance always parses xelem in full.
        /// </summary>
        public static IProtocolStateMachine Load(XmiFile file, XmiElement owner, XElement xelem)
        {
            // A null element yields null, matching the name-based overload.
            if (xelem == null)
                return null;
            IProtocolStateMachine item = XmiElement.Load(file, owner, xelem) as IProtocolStateMachine;
            if (item == null)
            {
                // Reached only when the base lookup returns nothing castable to
                // IProtocolStateMachine. The new instance is owned by owner and filled from xelem.
                item = new ProtocolStateMachine(file, owner);
                ((ProtocolStateMachine)item).LoadContent(xelem);
            }

            return item;
        }
        #endregion

        #region LoadContent
        /// <summary>
        /// Fills every feature from xelem. Each assignment replaces the previous value, including
        /// lists, so calling it twice does not merge the results.
        /// </summary>
        protected override void LoadContent(XElement xelem)
        {
            // A null element leaves all properties at their current values and skips the base load
            // as well.
            if (xelem == null)
                return;

            // The base content is loaded first, and only then are the UML features read.
            base.LoadContent(xelem);

// LoadList gets the XMI name and a factory lambda that calls the element type's own Load. Passing
// this as the parent makes each loaded child owned by this machine.
Conformance = LoadList<IProtocolConformance>(File, this, xelem, "conformance", (file, parent, elem) => { return ProtocolConformance.Load(file, parent, elem); });
ConnectionPoint = LoadList<IPseudostate>(File, this, xelem, "connectionPoint", (file, parent, elem) => { return Pseudostate.Load(file, parent, elem); });
ExtendedStateMachine = LoadList<IStateMachine>(File, this, xelem, "extendedStateMachine", (file, parent, elem) => { return StateMachine.Load(file, parent, elem); });
// The type name is written in full because, inside this class, Region refers to the property. The
// same holds wherever a property shares its name with a type, such as Extension, Feature or
// UseCase.
Region = LoadList<IRegion>(File, this, xelem, "region", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Region.Load(file, parent, elem); });
SubmachineState = LoadList<IState>(File, this, xelem, "submachineState", (file, parent, elem) => { return State.Load(file, parent, elem); });
// Single-valued features call a name-based Load on the target type. Whatever it returns, including
// null, replaces the property.
Context = BehavioredClassifier.Load(File,this, xelem, "context");
// GetBoolean(true) makes a missing or unparsable "isReentrant" fall back to true. The other flags
// below use the parameterless form.
IsReentrant = xelem.GetAttributeOrElementValue("isReentrant").GetBoolean(true);
OwnedParameter = LoadList<IParameter>(File, this, xelem, "ownedParameter", (file, parent, elem) => { return Parameter.Load(file, parent, elem); });
OwnedParameterSet = LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet", (file, parent, elem) => { return ParameterSet.Load(file, parent, elem); });
Postcondition = LoadList<IConstraint>(File, this, xelem, "postcondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
Precondition = LoadList<IConstraint>(File, this, xelem, "precondition", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
Specification = BehavioralFeature.Load(File,this, xelem, "specification");
RedefinedBehavior = LoadList<IBehavior>(File, this, xelem, "redefinedBehavior", (file, parent, elem) => { return Behavior.Load(file, parent, elem); });
Extension = LoadList<IExtension>(File, this, xelem, "extension", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Extension.Load(file, parent, elem); });
// IsAbstract, IsActive, IsFinalSpecialization and IsLeaf are read through the same helper, which
// accepts the value as either an attribute or a child element.
IsAbstract = xelem.GetAttributeOrElementValue("isAbstract").GetBoolean();
IsActive = xelem.GetAttributeOrElementValue("isActive").GetBoolean();
NestedClassifier = LoadList<IClassifier>(File, this, xelem, "nestedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
// OwnedAttribute, Attribute and Part all use Property.Load, but they come from different XMI names
// and stay separate lists.
OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (file, parent, elem) => { return Operation.Load(file, parent, elem); });
OwnedReception = LoadList<IReception>(File, this, xelem, "ownedReception", (file, parent, elem) => { return Reception.Load(file, parent, elem); });
SuperClass = LoadList<IClass>(File, this, xelem, "superClass", (file, parent, elem) => { return Class.Load(file, parent, elem); });
ClassifierBehavior = Behavior.Load(File,this, xelem, "classifierBehavior");
InterfaceRealization = LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterfaceRealization.Load(file, parent, elem); });
OwnedBehavior = LoadList<IBehavior>(File, this, xelem, "ownedBehavior", (file, parent, elem) => { return Behavior.Load(file, parent, elem); });
OwnedPort = LoadList<IPort>(File, this, xelem, "ownedPort", (file, parent, elem) => { return Port.Load(file, parent, elem); });
Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => { return Property.Load(file, parent, elem); });
CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem); });
Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem); });
General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem); });
InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
IsFinalSpecialization = xelem.GetAttributeOrElementValue("isFinalSpecialization").GetBoolean();
// The signature is loaded as a RedefinableTemplateSignature, matching the property type that the
// ITemplateableElement setter casts to.
OwnedTemplateSignature = RedefinableTemplateSignature.Load(File,this, xelem, "ownedTemplateSignature");
OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => { return GeneralizationSet.Load(file, parent, elem); });
RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File,this, xelem, "representation");
Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem); });
// Loaded as a ClassifierTemplateParameter, the type both template-parameter interface views rely
// on.
TemplateParameter = ClassifierTemplateParameter.Load(File,this, xelem, "templateParameter");
UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem); });
ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem); });
ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => { return PackageableElement.Load(file, parent, elem); });
Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => { return NamedElement.Load(file, parent, elem); });
OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => { return Constraint.Load(file, parent, elem); });
PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem); });
Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File,this, xelem, "package");
TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => { return ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem); });
IsLeaf = xelem.GetAttributeOrElementValue("isLeaf").GetBoolean();
RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
// Name and QualifiedName are read as plain strings from either an attribute or an element of that
// name.
Name = xelem.GetAttributeOrElementValue("name");
NameExpression = StringExpression.Load(File,this, xelem, "nameExpression");
Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File,this, xelem, "namespace");
QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
// Visibility is loaded through VisibilityKind's own Load and stays nullable if nothing is found.
Visibility = VisibilityKind.Load(File,this, xelem, "visibility");
OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
// Owner is loaded from an "owner" entry in the XML rather than from the owner argument given to
// Load. The two can differ.
Owner = RedefinableElement.Load(File,this, xelem, "owner");
OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File,this, xelem, "owningTemplateParameter");
OwnedConnector = LoadList<IConnector>(File, this, xelem, "ownedConnector", (file, parent, elem) => { return Connector.Load(file, parent, elem); });
Part = LoadList<IProperty>(File, this, xelem, "part", (file, parent, elem) => { return Property.Load(file, parent, elem); });
// Role is the last feature read. Its order matches SaveContent, but nothing in loading depends on
// that order.
Role = LoadList<IConnectableElement>(File, this, xelem, "role", (file, parent, elem) => { return ConnectableElement.Load(file, parent, elem); });

        }
        #endregion
        #region SaveContent
        /// <summary>
        /// Writes this element's content into the start tag that the writer already has open. The
        /// order matters: attributes first, then base content, then child elements.
        /// </summary>
        public override void SaveContent(XmlTextWriter xw)
        {
            // The flags are always written, even at their defaults. XmlTextWriter allows
            // attributes only while the start tag is open, so they must come before any child
            // element or WriteAttributeString throws InvalidOperationException.
            xw.WriteAttributeString("isReentrant", IsReentrant.BooleanToString());
            xw.WriteAttributeString("isAbstract", IsAbstract.BooleanToString());
            xw.WriteAttributeString("isActive", IsActive.BooleanToString());
            xw.WriteAttributeString("isFinalSpecialization", IsFinalSpecialization.BooleanToString());
            xw.WriteAttributeString("isLeaf", IsLeaf.BooleanToString());

            // Base content is written after this class's attributes, and before any of its child
            // elements.
            base.SaveContent(xw);

            // SaveArray writes each list under the same name that LoadContent reads, so the output
            // can be loaded again.
            SaveArray(xw, "conformance", Conformance);
            SaveArray(xw, "connectionPoint", ConnectionPoint);
            SaveArray(xw, "extendedStateMachine", ExtendedStateMachine);
            SaveArray(xw, "region", Region);
            // Single references such as Context on the next line are cast to IXmiElement and saved
            // with a null-conditional call. A null reference writes no element, while a non-null
            // object that is not an IXmiElement makes the cast throw InvalidCastException.
            SaveArray(xw, "submachineState", SubmachineState);
            ((IXmiElement)Context)?.Save(xw, "context");
            SaveArray(xw, "ownedParameter", OwnedParameter);
            SaveArray(xw, "ownedParameterSet", OwnedParameterSet);
            SaveArray(xw, "postcondition", Postcondition);
            SaveArray(xw, "precondition", Precondition);
            ((IXmiElement)Specification)?.Save(xw, "specification");
            SaveArray(xw, "redefinedBehavior", RedefinedBehavior);
            SaveArray(xw, "extension", Extension);
            SaveArray(xw, "nestedClassifier", NestedClassifier);
            SaveArray(xw, "ownedAttribute", OwnedAttribute);
            SaveArray(xw, "ownedOperation", OwnedOperation);
            SaveArray(xw, "ownedReception", OwnedReception);
            SaveArray(xw, "superClass", SuperClass);
            ((IXmiElement)ClassifierBehavior)?.Save(xw, "classifierBehavior");
            SaveArray(xw, "interfaceRealization", InterfaceRealization);
            SaveArray(xw, "ownedBehavior", OwnedBehavior);
            SaveArray(xw, "ownedPort", OwnedPort);
            SaveArray(xw, "attribute", Attribute);
            SaveArray(xw, "collaborationUse", CollaborationUse);
            SaveArray(xw, "feature", Feature);
            SaveArray(xw, "general", General);
            SaveArray(xw, "generalization", Generalization);
            // Derived lists such as InheritedMember, Member and ImportedMember are written like
            // owned ones. Whatever was loaded or set is saved again.
            SaveArray(xw, "inheritedMember", InheritedMember);
            ((IXmiElement)OwnedTemplateSignature)?.Save(xw, "ownedTemplateSignature");
            SaveArray(xw, "ownedUseCase", OwnedUseCase);
            SaveArray(xw, "powertypeExtent", PowertypeExtent);
            SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
            ((IXmiElement)Representation)?.Save(xw, "representation");
            SaveArray(xw, "substitution", Substitution);
            ((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
            SaveArray(xw, "useCase", UseCase);
            SaveArray(xw, "elementImport", ElementImport);
            SaveArray(xw, "importedMember", ImportedMember);
            SaveArray(xw, "member", Member);
            SaveArray(xw, "ownedMember", OwnedMember);
            SaveArray(xw, "ownedRule", OwnedRule);
            SaveArray(xw, "packageImport", PackageImport);
            ((IXmiElement)Package)?.Save(xw, "package");
            SaveArray(xw, "templateBinding", TemplateBinding);
            SaveArray(xw, "redefinedElement", RedefinedElement);
            SaveArray(xw, "redefinitionContext", RedefinitionContext);
            // ClientDependency is the last list written before the name-related entries.
            SaveArray(xw, "clientDependency", ClientDependency);
            ((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
            ((IXmiElement)Namespace)?.Save(xw, "namespace");
            // QualifiedName is written as a child element only when it is non-null. LoadContent
            // accepts it either as an element or as an attribute.
            if (QualifiedName != null)
                xw.WriteElementString("qualifiedName", QualifiedName);
            // Visibility saves itself under "visibility" only when a value is present.
            Visibility?.Save(xw, "visibility");
            SaveArray(xw, "ownedComment", OwnedComment);
            SaveArray(xw, "ownedElement", OwnedElement);
            ((IXmiElement)Owner)?.Save(xw, "owner");
            ((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
            SaveArray(xw, "ownedConnector", OwnedConnector);
            SaveArray(xw, "part", Part);
            // Role is the last entry written, mirroring the end of LoadContent.
            SaveArray(xw, "role", Role);
        }
        #endregion

    }
}
