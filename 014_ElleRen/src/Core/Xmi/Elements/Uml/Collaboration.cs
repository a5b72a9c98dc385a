/*
 * Maps one UML collaboration between XMI markup and an object graph. The static Load overloads
 * either accept what XmiElement.Load returns, or build a new Collaboration and fill it through
 * LoadContent. LoadContent first lets the base class read its share, then assigns every list,
 * reference, flag and string property from the same XElement. SaveContent goes the other way: it
 * writes the three boolean flags as attributes, then calls the base, then writes each property as
 * child content in a fixed order. The properties and their explicit interface twins all read and
 * write one set of private fields, so a change made through any interface view is seen through
 * every other.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
    /// <summary>
    /// Holds the Collaboration data together with every inherited classifier, namespace,
    /// redefinable, named and templateable feature as its own field. The explicit interface members
    /// near the end expose those fields again under each interface's signature.
    /// </summary>
    public class Collaboration : XmiElement, Uml.ICollaboration
    {
        #region Constructors

        /// <summary>
        /// Instances are made only from inside the assembly, normally by the Load methods below.
        /// The caller passes the owning file and the parent element on to XmiElement.
        /// </summary>
        internal Collaboration(XmiFile file, XmiElement parent)
            : base(file, parent)
        {
            // Tags the instance with its XMI kind as soon as it exists, so code that reads XmiType
            // on the base class sees a collaboration even before LoadContent runs.
            XmiType = ElleRen.Core.Xmi.Elements.XmiType.UmlCollaboration;
        }

        #endregion

        #region Loading

        /// <summary>
        /// Loads the collaboration that parentXElem holds under the given name, as either a child
        /// element or an attribute. The result is null when parentXElem is null, or when neither
        /// form of name is present and the base loader returned nothing usable.
        /// </summary>
        public static ICollaboration Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
        {
            // A missing parent gives null at once, so the Element and Attribute lookups below
            // never run on null.
            if (parentXElem == null)
                return null;

            // XmiElement.Load gets the first try. Because of the as cast, if it returns an element
            // that is not an ICollaboration, newVal is null and the code below builds a fresh
            // Collaboration in its place.
            ICollaboration newVal = XmiElement.Load(file, owner, parentXElem, name) as ICollaboration;
            if (newVal == null)
            {
                // Checks both forms of the name. Returning null here, rather than an empty
                // Collaboration, lets callers such as LoadContent leave a single-valued property
                // unset when the markup lacks it.
                if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
                {
                    return null;
                }
                else
                {
                    // The new object takes the given owner as its parent, not parentXElem's
                    // element, so ownership follows the object graph that is being built.
                    newVal = new Collaboration(file, owner);
                    // A child element wins over an attribute. With only name="x" present, the
                    // attribute text is taken as a reference. With a <name> child present, the
                    // child is parsed in full through LoadContent, even if an attribute of the
                    // same name is also there.
                    if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
                    {
                        // XmlUtils.GetValue pulls the text out of the attribute, and
                        // SetReferenceFromAttribute stores it on the new object. No content is
                        // loaded in this branch.
                        newVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
                    }
                    else
                    {
                        ((Uml.Collaboration)newVal).LoadContent(parentXElem.Element(name));
                    }
                }
            }

            // Returns the object from the base loader, the reference-only object, or the fully
            // loaded one, depending on which branch ran.
            return newVal;
        }

/// <summary>
/// Loads a collaboration from xelem itself rather than from a named child. The LoadList callbacks
/// use this form for each list item. Only a null xelem yields null.
/// </summary>
public static ICollaboration Load(XmiFile file, XmiElement owner, XElement xelem)
{
    if (xelem == null)
        return null;

    // As in the named overload, the base loader is tried first, and a result of another type is
    // dropped by the as cast.
    ICollaboration newVal = XmiElement.Load(file, owner, xelem) as ICollaboration;
    if (newVal == null)
    {
        // The fallback always parses content here, because xelem is the collaboration's own
        // element and there is no attribute-only case to handle.
        newVal = new Collaboration(file, owner);
        ((Uml.Collaboration)newVal).LoadContent(xelem);
    }

    return newVal;
}

                /// <summary>
                /// Fills every property from xelem. The base class goes first, then each property
                /// is assigned in turn. Each assignment overwrites what the field held before, so
                /// the lists that start empty are replaced by whatever LoadList returns, and a
                /// single-valued property becomes null when its name is absent from xelem.
                /// </summary>
                protected override void LoadContent(XElement xelem)
        {
            // Lets both Load overloads pass a possibly missing element straight in. The object is
            // then left with its defaults.
            if (xelem == null)
                return;

            // The base class must read its part before the properties below are set, so that
            // anything it sets up from xelem is in place first.
            base.LoadContent(xelem);

			// Each LoadList call takes the list's XML name and a lambda that turns one matching
			// item into the element type. For example, every collaborationRole item goes through
			// ConnectableElement.Load with this collaboration as its parent.
			CollaborationRole = XmiElement.LoadList<IConnectableElement>(File, this, xelem, "collaborationRole",    (file,	parent, elem) => Uml.ConnectableElement.Load(file, parent, elem));
			OwnedAttribute = XmiElement.LoadList<IProperty>(File, this, xelem, "ownedAttribute",    (file,	parent, elem) => Uml.Property.Load(file, parent, elem));
			OwnedConnector = XmiElement.LoadList<IConnector>(File, this, xelem, "ownedConnector",    (file,	parent, elem) => Uml.Connector.Load(file, parent, elem));
			Part = XmiElement.LoadList<IProperty>(File, this, xelem, "part",    (file,	parent, elem) => Uml.Property.Load(file, parent, elem));
			Role = XmiElement.LoadList<IConnectableElement>(File, this, xelem, "role",    (file,	parent, elem) => Uml.ConnectableElement.Load(file, parent, elem));

			// Single-valued properties use the named Load of their own type. This follows the same
			// element, then attribute, then null pattern as Collaboration.Load above, as far as
			// those types share it.
			ClassifierBehavior = Uml.Behavior.Load(File, this, xelem, "classifierBehavior");

			InterfaceRealization = XmiElement.LoadList<IInterfaceRealization>(File, this, xelem, "interfaceRealization",    (file,	parent, elem) => Uml.InterfaceRealization.Load(file, parent, elem));
			OwnedBehavior = XmiElement.LoadList<IBehavior>(File, this, xelem, "ownedBehavior",    (file,	parent, elem) => Uml.Behavior.Load(file, parent, elem));

			// Attribute, Part and OwnedAttribute are three separate lists read from three
			// different XML names, even though they all hold IProperty. No item is shared or
			// merged between them here.
			Attribute = XmiElement.LoadList<IProperty>(File, this, xelem, "attribute",    (file,	parent, elem) => Uml.Property.Load(file, parent, elem));

			CollaborationUse = XmiElement.LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse",    (file,	parent, elem) => Uml.CollaborationUse.Load(file, parent, elem));
			Feature = XmiElement.LoadList<IFeature>(File, this, xelem, "feature",    (file,	parent, elem) => Uml.Feature.Load(file, parent, elem));
			General = XmiElement.LoadList<IClassifier>(File, this, xelem, "general",    (file,	parent, elem) => Uml.Classifier.Load(file, parent, elem));
			Generalization = XmiElement.LoadList<IGeneralization>(File, this, xelem, "generalization",    (file,	parent, elem) => Uml.Generalization.Load(file, parent, elem));
			InheritedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "inheritedMember",    (file,	parent, elem) => Uml.NamedElement.Load(file, parent, elem));
			// The three flags accept either an attribute or a child element with the given name.
			// GetBoolean turns the found text, or its absence, into the bool that is stored.
			IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue (xelem, "isAbstract"));
			IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue (xelem, "isFinalSpecialization"));
			// ownedTemplateSignature is loaded as the narrower RedefinableTemplateSignature. The
			// ITemplateableElement setter further down depends on this, because it casts to that
			// type.
			OwnedTemplateSignature = Uml.RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
			OwnedUseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "ownedUseCase",    (file,	parent, elem) => Uml.UseCase.Load(file, parent, elem));
			PowertypeExtent = XmiElement.LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent",    (file,	parent, elem) => Uml.GeneralizationSet.Load(file, parent, elem));
			RedefinedClassifier = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinedClassifier",    (file,	parent, elem) => Uml.Classifier.Load(file, parent, elem));
			// Representation is a single CollaborationUse, separate from the CollaborationUse list
			// loaded above from its own XML name.
			Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
			Substitution = XmiElement.LoadList<ISubstitution>(File, this, xelem, "substitution",    (file,	parent, elem) => Uml.Substitution.Load(file, parent, elem));
			// TemplateParameter is read as a ClassifierTemplateParameter. That matches the cast
			// done by the IParameterableElement.TemplateParameter setter.
			TemplateParameter = Uml.ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
			UseCase = XmiElement.LoadList<IUseCase>(File, this, xelem, "useCase",    (file,	parent, elem) => Uml.UseCase.Load(file, parent, elem));

			// Namespace-level imports and members come next. Each list is loaded separately from
			// its own XML name, and no link between, for example, member and ownedMember is
			// derived here.
			ElementImport = XmiElement.LoadList<IElementImport>(File, this, xelem, "elementImport",    (file,	parent, elem) => Uml.ElementImport.Load(file, parent, elem));
			ImportedMember = XmiElement.LoadList<IPackageableElement>(File, this, xelem, "importedMember",    (file,	parent, elem) => Uml.PackageableElement.Load(file, parent, elem));
			Member = XmiElement.LoadList<INamedElement>(File, this, xelem, "member",    (file,	parent, elem) => Uml.NamedElement.Load(file, parent, elem));
			OwnedMember = XmiElement.LoadList<INamedElement>(File, this, xelem, "ownedMember",    (file,	parent, elem) => Uml.NamedElement.Load(file, parent, elem));
			OwnedRule = XmiElement.LoadList<IConstraint>(File, this, xelem, "ownedRule",    (file,	parent, elem) => Uml.Constraint.Load(file, parent, elem));
			PackageImport = XmiElement.LoadList<IPackageImport>(File, this, xelem, "packageImport",    (file,	parent, elem) => Uml.PackageImport.Load(file, parent, elem));

			// Package is one value, so a document holding several package entries still gives a
			// single IPackage here.
			Package = Uml.Package.Load(File, this, xelem, "package");

			TemplateBinding = XmiElement.LoadList<ITemplateBinding>(File, this, xelem, "templateBinding",    (file,	parent, elem) => Uml.TemplateBinding.Load(file, parent, elem));

			// isLeaf is read the same way as isAbstract, from an attribute or an element, so
			// either markup style gives the same flag.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue (xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement",    (file,	parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = XmiElement.LoadList<IClassifier>(File, this, xelem, "redefinitionContext",    (file,	parent, elem) => Uml.Classifier.Load(file, parent, elem));

			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency",    (file,	parent, elem) => Uml.Dependency.Load(file, parent, elem));
			// Name has no backing field in this class. It is set through the member it inherits,
			// while QualifiedName, two lines below, is stored in this class's own field.
			Name = XmlUtils.GetAttributeOrElementValue (xelem, "name");
			NameExpression = Uml.StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue (xelem, "qualifiedName");
			// Visibility is loaded as an object through VisibilityKind.Load, not parsed from text
			// like the booleans, so a missing entry leaves it null.
			Visibility = Uml.VisibilityKind.Load(File, this, xelem, "visibility");

			OwnedComment = XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment",    (file,	parent, elem) => Uml.Comment.Load(file, parent, elem));
			// OwnedElement items are all built as RedefinableElement, whatever their XML content,
			// because the list's element type is IRedefinableElement.
			OwnedElement = XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement",    (file,	parent, elem) => Uml.RedefinableElement.Load(file, parent, elem));
			// Owner is read from the markup here and kept apart from the parent given to the
			// constructor.
			Owner = Uml.RedefinableElement.Load(File, this, xelem, "owner");

			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
        }

        #endregion

        #region Saving

        /// <summary>
        /// Writes this collaboration's body. The caller is expected to have opened the start tag
        /// already. The three attributes are written first because an XmlTextWriter accepts
        /// attributes only while the current start tag is still open. Once any child element has
        /// been written, WriteAttributeString throws InvalidOperationException.
        /// </summary>
        public override void SaveContent(System.Xml.XmlTextWriter xw)
                {
			// The booleans are written from their fields as attributes only. LoadContent accepts
			// both attribute and element forms, so the saved form reads back the same way.
			xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
			xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
            // The base content follows the attributes, so anything the base writes stays inside
            // the same element and comes before this class's children.
            base.SaveContent(xw);

			// SaveArray writes a list under the given XML name. These names are the same strings
			// LoadContent reads, so a saved collaboration loads back into the same properties.
			SaveArray(xw, "collaborationRole", CollaborationRole);
			SaveArray(xw, "ownedAttribute", OwnedAttribute);
			SaveArray(xw, "ownedConnector", OwnedConnector);
			SaveArray(xw, "part", Part);
			SaveArray(xw, "role", Role);
			// Single-valued properties that are null are skipped by the null-conditional call, so
			// an unset ClassifierBehavior writes nothing. On load, the named Load then returns
			// null for it again.
			ClassifierBehavior?.Save(xw, "classifierBehavior");
			SaveArray(xw, "interfaceRealization", InterfaceRealization);
			SaveArray(xw, "ownedBehavior", OwnedBehavior);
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
			// QualifiedName is written as a child element only when it is not null. LoadContent's
			// GetAttributeOrElementValue picks it up from that element form.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			// Visibility is saved as an object like the other single values, which mirrors how
			// VisibilityKind.Load reads it.
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// Owner and OwningTemplateParameter come last in the output. Order inside the element
			// follows this sequence only, and LoadContent looks each one up by name.
			Owner?.Save(xw, "owner");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
        }

        #endregion

        #region Properties

        /// <summary>
        /// Each property is a plain pass-through to its field. A setter stores whatever it is
        /// given, null included, in place of the empty list the field started with.
        /// </summary>
        public List<IConnectableElement> CollaborationRole
        {
            get { return _collaborationRole; }
            set { _collaborationRole = value; }
        }
        public List<IProperty> OwnedAttribute
        {
            get { return _ownedAttribute; }
            set { _ownedAttribute = value; }
        }
        public List<IConnector> OwnedConnector
        {
            get { return _ownedConnector; }
            set { _ownedConnector = value; }
        }
        public List<IProperty> Part
        {
            get { return _part; }
            set { _part = value; }
        }
        public List<IConnectableElement> Role
        {
            get { return _role; }
            set { _role = value; }
        }

        /// <summary>
        /// Single-valued references start as null. Nothing is created for them until LoadContent or
        /// a caller assigns a value.
        /// </summary>
        public IBehavior ClassifierBehavior
        {
            get { return _classifierBehavior; }
            set { _classifierBehavior = value; }
        }

        public List<IInterfaceRealization> InterfaceRealization
        {
            get { return _interfaceRealization; }
            set { _interfaceRealization = value; }
        }
        public List<IBehavior> OwnedBehavior
        {
            get { return _ownedBehavior; }
            set { _ownedBehavior = value; }
        }

        public List<IProperty> Attribute
        {
            get { return _attribute; }
            set { _attribute = value; }
        }

        public List<ICollaborationUse> CollaborationUse
        {
            get { return _collaborationUse; }
            set { _collaborationUse = value; }
        }
        public List<IFeature> Feature
        {
            get { return _feature; }
            set { _feature = value; }
        }
        public List<IClassifier> General
        {
            get { return _general; }
            set { _general = value; }
        }
        public List<IGeneralization> Generalization
        {
            get { return _generalization; }
            set { _generalization = value; }
        }
        public List<INamedElement> InheritedMember
        {
            get { return _inheritedMember; }
            set { _inheritedMember = value; }
        }
        /// <summary>
        /// The flag defaults to false until LoadContent or a caller sets it. SaveContent always
        /// writes it, whether true or false.
        /// </summary>
        public bool IsAbstract
        {
            get { return _isAbstract; }
            set { _isAbstract = value; }
        }
        public bool IsFinalSpecialization
        {
            get { return _isFinalSpecialization; }
            set { _isFinalSpecialization = value; }
        }
        public IRedefinableTemplateSignature OwnedTemplateSignature
        {
            get { return _ownedTemplateSignature; }
            set { _ownedTemplateSignature = value; }
        }
        public List<IUseCase> OwnedUseCase
        {
            get { return _ownedUseCase; }
            set { _ownedUseCase = value; }
        }
        public List<IGeneralizationSet> PowertypeExtent
        {
            get { return _powertypeExtent; }
            set { _powertypeExtent = value; }
        }
        public List<IClassifier> RedefinedClassifier
        {
            get { return _redefinedClassifier; }
            set { _redefinedClassifier = value; }
        }
        /// <summary>
        /// Representation holds one CollaborationUse, apart from the CollaborationUse list above,
        /// and is saved under its own name.
        /// </summary>
        public ICollaborationUse Representation
        {
            get { return _representation; }
            set { _representation = value; }
        }
        public List<ISubstitution> Substitution
        {
            get { return _substitution; }
            set { _substitution = value; }
        }
        public IClassifierTemplateParameter TemplateParameter
        {
            get { return _templateParameter; }
            set { _templateParameter = value; }
        }
        public List<IUseCase> UseCase
        {
            get { return _useCase; }
            set { _useCase = value; }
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

        public IPackage Package
        {
            get { return _package; }
            set { _package = value; }
        }

        public List<ITemplateBinding> TemplateBinding
        {
            get { return _templateBinding; }
            set { _templateBinding = value; }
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
        /// Stored as given. SaveContent writes it as an element only when it is not null.
        /// </summary>
        public string QualifiedName
        {
            get { return _qualifiedName; }
            set { _qualifiedName = value; }
        }
        /// <summary>
        /// VisibilityKind is used with a null-conditional Save, so it is a reference type and the
        /// property starts as null.
        /// </summary>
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
        /// <summary>
        /// Owner is typed as IRedefinableElement, and the IElement.Owner member below exposes that
        /// same type.
        /// </summary>
        public IRedefinableElement Owner
        {
            get { return _owner; }
            set { _owner = value; }
        }

        public ITemplateParameter OwningTemplateParameter
        {
            get { return _owningTemplateParameter; }
            set { _owningTemplateParameter = value; }
        }

        #region Interface Properties

        /// <summary>
        /// Explicit implementations route each interface member to the public property above. Reads
        /// and writes through IStructuredClassifier, IClassifier or any other interface therefore
        /// reach the same field, and no data is copied.
        /// </summary>
        List<IProperty> IStructuredClassifier.OwnedAttribute
        {
            get { return OwnedAttribute; }
            set { OwnedAttribute = value; }
        }
        List<IConnector> IStructuredClassifier.OwnedConnector
        {
            get { return OwnedConnector; }
            set { OwnedConnector = value; }
        }
        List<IProperty> IStructuredClassifier.Part
        {
            get { return Part; }
            set { Part = value; }
        }
        List<IConnectableElement> IStructuredClassifier.Role
        {
            get { return Role; }
            set { Role = value; }
        }
        IBehavior IBehavioredClassifier.ClassifierBehavior
        {
            get { return ClassifierBehavior; }
            set { ClassifierBehavior = value; }
        }
        List<IInterfaceRealization> IBehavioredClassifier.InterfaceRealization
        {
            get { return InterfaceRealization; }
            set { InterfaceRealization = value; }
        }
        List<IBehavior> IBehavioredClassifier.OwnedBehavior
        {
            get { return OwnedBehavior; }
            set { OwnedBehavior = value; }
        }
        List<IProperty> IClassifier.Attribute
        {
            get { return Attribute; }
            set { Attribute = value; }
        }
        List<ICollaborationUse> IClassifier.CollaborationUse
        {
            get { return CollaborationUse; }
            set { CollaborationUse = value; }
        }
        List<IFeature> IClassifier.Feature
        {
            get { return Feature; }
            set { Feature = value; }
        }
        List<IClassifier> IClassifier.General
        {
            get { return General; }
            set { General = value; }
        }
        List<IGeneralization> IClassifier.Generalization
        {
            get { return Generalization; }
            set { Generalization = value; }
        }
        List<INamedElement> IClassifier.InheritedMember
        {
            get { return InheritedMember; }
            set { InheritedMember = value; }
        }
        /// <summary>
        /// Interface flag accessors share the fields that SaveContent writes as attributes. A
        /// change made through IClassifier is therefore saved too.
        /// </summary>
        bool IClassifier.IsAbstract
        {
            get { return IsAbstract; }
            set { IsAbstract = value; }
        }
        bool IClassifier.IsFinalSpecialization
        {
            get { return IsFinalSpecialization; }
            set { IsFinalSpecialization = value; }
        }
        IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature
        {
            get { return OwnedTemplateSignature; }
            set { OwnedTemplateSignature = value; }
        }
        List<IUseCase> IClassifier.OwnedUseCase
        {
            get { return OwnedUseCase; }
            set { OwnedUseCase = value; }
        }
        List<IGeneralizationSet> IClassifier.PowertypeExtent
        {
            get { return PowertypeExtent; }
            set { PowertypeExtent = value; }
        }
        List<IClassifier> IClassifier.RedefinedClassifier
        {
            get { return RedefinedClassifier; }
            set { RedefinedClassifier = value; }
        }
        ICollaborationUse IClassifier.Representation
        {
            get { return Representation; }
            set { Representation = value; }
        }
        List<ISubstitution> IClassifier.Substitution
        {
            get { return Substitution; }
            set { Substitution = value; }
        }
        IClassifierTemplateParameter IClassifier.TemplateParameter
        {
            get { return TemplateParameter; }
            set { TemplateParameter = value; }
        }
        List<IUseCase> IClassifier.UseCase
        {
            get { return UseCase; }
            set { UseCase = value; }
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
        /// <summary>
        /// IType.Package shares the single Package field that LoadContent fills from the package
        /// name.
        /// </summary>
        IPackage IType.Package
        {
            get { return Package; }
            set { Package = value; }
        }
        /// <summary>
        /// The interface allows any ITemplateSignature, but the field is narrower. A non-null value
        /// that is not an IRedefinableTemplateSignature makes the cast throw InvalidCastException,
        /// while null passes and clears the property.
        /// </summary>
        ITemplateSignature ITemplateableElement.OwnedTemplateSignature
        {
            get { return OwnedTemplateSignature; }
            set { OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
        }
        List<ITemplateBinding> ITemplateableElement.TemplateBinding
        {
            get { return TemplateBinding; }
            set { TemplateBinding = value; }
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
        /// Name has no field in this class. This accessor forwards to the inherited Name that
        /// LoadContent sets.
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
        /// <summary>
        /// Same field as the public Owner property. LoadContent overwrites it from the owner name
        /// in the markup.
        /// </summary>
        IRedefinableElement IElement.Owner
        {
            get { return Owner; }
            set { Owner = value; }
        }
        ITemplateParameter IParameterableElement.OwningTemplateParameter
        {
            get { return OwningTemplateParameter; }
            set { OwningTemplateParameter = value; }
        }


        /// <summary>
        /// The getter widens the stored IClassifierTemplateParameter to ITemplateParameter. The
        /// setter narrows it back, so a value of any other ITemplateParameter type throws
        /// InvalidCastException, and null clears the field.
        /// </summary>
        ITemplateParameter IParameterableElement.TemplateParameter
        {
            get { return (ITemplateParameter)TemplateParameter; }
            set { TemplateParameter = (IClassifierTemplateParameter)value; }
        }

        #endregion

        #endregion


        #region Private Variables

        /// <summary>
        /// Every list field starts as a new empty list, so a Collaboration built by the constructor
        /// alone has no null lists. Single values start null and the booleans start false until
        /// LoadContent or a setter changes them.
        /// </summary>
        private List<IConnectableElement> _collaborationRole = new List<IConnectableElement>();
        private List<IProperty> _ownedAttribute = new List<IProperty>();
        private List<IConnector> _ownedConnector = new List<IConnector>();
        private List<IProperty> _part = new List<IProperty>();
        private List<IConnectableElement> _role = new List<IConnectableElement>();
        private IBehavior _classifierBehavior;
        private List<IInterfaceRealization> _interfaceRealization = new List<IInterfaceRealization>();
        private List<IBehavior> _ownedBehavior = new List<IBehavior>();
        private List<IProperty> _attribute = new List<IProperty>();
        private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
        private List<IFeature> _feature = new List<IFeature>();
        private List<IClassifier> _general = new List<IClassifier>();
        private List<IGeneralization> _generalization = new List<IGeneralization>();
        private List<INamedElement> _inheritedMember = new List<INamedElement>();
        /// <summary>
        /// These three fields back the boolean attributes. SaveContent reads them directly instead
        /// of going through the properties.
        /// </summary>
        private bool _isAbstract;
        private bool _isFinalSpecialization;
        private IRedefinableTemplateSignature _ownedTemplateSignature;
        private List<IUseCase> _ownedUseCase = new List<IUseCase>();
        private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
        private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
        private ICollaborationUse _representation;
        private List<ISubstitution> _substitution = new List<ISubstitution>();
        private IClassifierTemplateParameter _templateParameter;
        private List<IUseCase> _useCase = new List<IUseCase>();
        private List<IElementImport> _elementImport = new List<IElementImport>();
        private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
        private List<INamedElement> _member = new List<INamedElement>();
        private List<INamedElement> _ownedMember = new List<INamedElement>();
        private List<IConstraint> _ownedRule = new List<IConstraint>();
        private List<IPackageImport> _packageImport = new List<IPackageImport>();
        private IPackage _package;
        private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
        private bool _isLeaf;
        private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
        private List<IClassifier> _redefinitionContext = new List<IClassifier>();
        private List<IDependency> _clientDependency = new List<IDependency>();
        private IStringExpression _nameExpression;
        private INamespace _namespace;
        /// <summary>
        /// The only string field. It is loaded from an attribute or an element and saved as an
        /// element when set.
        /// </summary>
        private string _qualifiedName;
        private VisibilityKind _visibility;
        private List<IComment> _ownedComment = new List<IComment>();
        private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
        private IRedefinableElement _owner;
        /// <summary>
        /// The last field, read last by LoadContent and written last by SaveContent.
        /// </summary>
        private ITemplateParameter _owningTemplateParameter;


        #endregion
    }
}
