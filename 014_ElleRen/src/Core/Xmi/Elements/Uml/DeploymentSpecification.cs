/*
 * Models a UML deployment specification that is read from and written to an XMI document. The
 * static Load overloads first ask the base XmiElement.Load for an existing element. If that yields
 * nothing of this type, they build a new instance and either fill it through LoadContent or turn
 * it into a reference from an attribute value. LoadContent pulls every property from an attribute
 * or child element of the same name. SaveContent writes the three boolean flags as attributes,
 * then base content and child elements. The explicit interface members forward to the public
 * properties, so every interface view shares the same backing fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml {
	/// <summary>
	/// Holds one backing field per UML property. Each property has a public pass-through accessor
	/// and an explicit implementation for every interface that declares it, with loading and saving
	/// built on the XmiElement helpers.
	/// </summary>
	public class DeploymentSpecification : XmiElement, IDeploymentSpecification, IArtifact, IClassifier, INamespace, INamedElement, IElement, IXmiElement, IType, IPackageableElement, IParameterableElement, ITemplateableElement, IRedefinableElement, IDeployedArtifact {
		/// <summary>
		/// Single-valued references such as this stay null until LoadContent assigns them.
		/// SaveContent writes them only when they are non-null.
		/// </summary>
		private IDeployment _deployment;
		/// <summary>
		/// String values are stored exactly as read, with no parsing or trimming in this class. A
		/// null value means SaveContent writes no element for it.
		/// </summary>
		private string _deploymentLocation;
		private string _executionLocation;
		private string _fileName;
		/// <summary>
		/// Every list field starts as an empty list, so a freshly constructed instance that never
		/// went through LoadContent still has non-null collections. LoadContent replaces each one
		/// with whatever LoadList returns.
		/// </summary>
		private List<IManifestation> _manifestation = new List<IManifestation>();
		private List<IArtifact> _nestedArtifact = new List<IArtifact>();
		private List<IProperty> _ownedAttribute = new List<IProperty>();
		private List<IOperation> _ownedOperation = new List<IOperation>();
		private List<IProperty> _attribute = new List<IProperty>();
		private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
		private List<IFeature> _feature = new List<IFeature>();
		private List<IClassifier> _general = new List<IClassifier>();
		private List<IGeneralization> _generalization = new List<IGeneralization>();
		private List<INamedElement> _inheritedMember = new List<INamedElement>();
		/// <summary>
		/// The three boolean flags default to false. Unlike the other values, SaveContent always
		/// writes them as attributes, even when they are false.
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
		/// Stored as a plain value read from the document, not computed from Namespace and Name.
		/// </summary>
		private string _qualifiedName;
		/// <summary>
		/// VisibilityKind is a reference type here, since SaveContent tests it against null. It
		/// stays null until LoadContent runs.
		/// </summary>
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		/// <summary>
		/// OwnedElement and Owner are typed as redefinable elements. LoadContent fills them through
		/// RedefinableElement.Load.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		private ITemplateParameter _owningTemplateParameter;

		/// <summary>
		/// Every property below is a direct get and set over its field, with no validation, change
		/// notification or copying.
		/// </summary>
		public IDeployment Deployment {
			get { return _deployment; }
			set { _deployment = value; }
		}

		public string DeploymentLocation {
			get { return _deploymentLocation; }
			set { _deploymentLocation = value; }
		}

		public string ExecutionLocation {
			get { return _executionLocation; }
			set { _executionLocation = value; }
		}

		/// <summary>
		/// The explicit IArtifact.FileName member forwards here, so both views read and write this
		/// one field.
		/// </summary>
		public string FileName {
			get { return _fileName; }
			set { _fileName = value; }
		}

		/// <summary>
		/// The setter keeps the caller's list reference as is, with no copy and no null check.
		/// Later changes the caller makes to that list therefore appear on this element.
		/// </summary>
		public List<IManifestation> Manifestation {
			get { return _manifestation; }
			set { _manifestation = value; }
		}

		public List<IArtifact> NestedArtifact {
			get { return _nestedArtifact; }
			set { _nestedArtifact = value; }
		}

		public List<IProperty> OwnedAttribute {
			get { return _ownedAttribute; }
			set { _ownedAttribute = value; }
		}

		public List<IOperation> OwnedOperation {
			get { return _ownedOperation; }
			set { _ownedOperation = value; }
		}

		public List<IProperty> Attribute {
			get { return _attribute; }
			set { _attribute = value; }
		}

		public List<ICollaborationUse> CollaborationUse {
			get { return _collaborationUse; }
			set { _collaborationUse = value; }
		}

		public List<IFeature> Feature {
			get { return _feature; }
			set { _feature = value; }
		}

		/// <summary>
		/// General, RedefinedClassifier and RedefinitionContext hold the same element type and are
		/// all loaded through Classifier.Load. Only the XML name differs.
		/// </summary>
		public List<IClassifier> General {
			get { return _general; }
			set { _general = value; }
		}

		public List<IGeneralization> Generalization {
			get { return _generalization; }
			set { _generalization = value; }
		}

		public List<INamedElement> InheritedMember {
			get { return _inheritedMember; }
			set { _inheritedMember = value; }
		}

		public bool IsAbstract {
			get { return _isAbstract; }
			set { _isAbstract = value; }
		}

		public bool IsFinalSpecialization {
			get { return _isFinalSpecialization; }
			set { _isFinalSpecialization = value; }
		}

		/// <summary>
		/// The ITemplateableElement view of this property accepts the wider ITemplateSignature and
		/// casts it to this narrower type when set.
		/// </summary>
		public IRedefinableTemplateSignature OwnedTemplateSignature {
			get { return _ownedTemplateSignature; }
			set { _ownedTemplateSignature = value; }
		}

		public List<IUseCase> OwnedUseCase {
			get { return _ownedUseCase; }
			set { _ownedUseCase = value; }
		}

		public List<IGeneralizationSet> PowertypeExtent {
			get { return _powertypeExtent; }
			set { _powertypeExtent = value; }
		}

		public List<IClassifier> RedefinedClassifier {
			get { return _redefinedClassifier; }
			set { _redefinedClassifier = value; }
		}

		public ICollaborationUse Representation {
			get { return _representation; }
			set { _representation = value; }
		}

		public List<ISubstitution> Substitution {
			get { return _substitution; }
			set { _substitution = value; }
		}

		/// <summary>
		/// This one field backs both IClassifier.TemplateParameter and
		/// IParameterableElement.TemplateParameter.
		/// </summary>
		public IClassifierTemplateParameter TemplateParameter {
			get { return _templateParameter; }
			set { _templateParameter = value; }
		}

		public List<IUseCase> UseCase {
			get { return _useCase; }
			set { _useCase = value; }
		}

		public List<IElementImport> ElementImport {
			get { return _elementImport; }
			set { _elementImport = value; }
		}

		public List<IPackageableElement> ImportedMember {
			get { return _importedMember; }
			set { _importedMember = value; }
		}

		public List<INamedElement> Member {
			get { return _member; }
			set { _member = value; }
		}

		public List<INamedElement> OwnedMember {
			get { return _ownedMember; }
			set { _ownedMember = value; }
		}

		public List<IConstraint> OwnedRule {
			get { return _ownedRule; }
			set { _ownedRule = value; }
		}

		public List<IPackageImport> PackageImport {
			get { return _packageImport; }
			set { _packageImport = value; }
		}

		public IPackage Package {
			get { return _package; }
			set { _package = value; }
		}

		public List<ITemplateBinding> TemplateBinding {
			get { return _templateBinding; }
			set { _templateBinding = value; }
		}

		/// <summary>
		/// Written by SaveContent as an attribute together with IsAbstract and
		/// IsFinalSpecialization.
		/// </summary>
		public bool IsLeaf {
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}

		public List<IRedefinableElement> RedefinedElement {
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}

		public List<IClassifier> RedefinitionContext {
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}

		public List<IDependency> ClientDependency {
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}

		public IStringExpression NameExpression {
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}

		/// <summary>
		/// Set by LoadContent through Namespace.Load. SaveContent writes it as a nested element
		/// only when it is non-null.
		/// </summary>
		public INamespace Namespace {
			get { return _namespace; }
			set { _namespace = value; }
		}

		public string QualifiedName {
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}

		/// <summary>
		/// Loaded through VisibilityKind.Load rather than parsed as a string, so it is saved
		/// through its own Save call.
		/// </summary>
		public VisibilityKind Visibility {
			get { return _visibility; }
			set { _visibility = value; }
		}

		public List<IComment> OwnedComment {
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}

		public List<IRedefinableElement> OwnedElement {
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}

		public IRedefinableElement Owner {
			get { return _owner; }
			set { _owner = value; }
		}

		public ITemplateParameter OwningTemplateParameter {
			get { return _owningTemplateParameter; }
			set { _owningTemplateParameter = value; }
		}

		/// <summary>
		/// Internal, so outside this assembly new instances come only from the static Load methods.
		/// The base constructor receives the file and parent first, and then the XmiType tag is
		/// set.
		/// </summary>
		internal DeploymentSpecification(XmiFile file, XmiElement parent)
			: base(file, parent) {
			XmiType = XmiType.UmlDeploymentSpecification;
		}

		/// <summary>
		/// Resolves the property called name under parentXElem. It returns null for a null parent
		/// or when neither a child element nor an attribute has that name. An attribute alone
		/// yields a reference. A child element is parsed in full.
		/// </summary>
		public static IDeploymentSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name) {
			if (parentXElem == null)
				return null;
			// The as cast turns a base result of some other element type into null. Such a result
			// is dropped and the fallback below runs.
			IDeploymentSpecification obj = XmiElement.Load(file, owner, parentXElem, name) as IDeploymentSpecification;
			if (obj == null) {
				// For example, loading "deployment" from an element with neither a deployment
				// attribute nor a deployment child returns null here, before any instance is
				// created.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;
				// The instance is created with owner as its parent before the branch decides
				// whether it becomes a reference or a fully loaded element.
				obj = new DeploymentSpecification(file, owner);
				// Only the attribute form takes this branch, for example deployment="x" with no
				// deployment child. The attribute value is passed to SetReferenceFromAttribute
				// instead of being parsed as content. When both forms are present, the child
				// element wins.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((DeploymentSpecification)obj).LoadContent(parentXElem.Element(name));
			}
			return obj;
		}

		/// <summary>
		/// Overload for an XElement that is itself the deployment specification, rather than a
		/// parent holding a named property. There is no attribute-reference case. A non-null
		/// element that the base does not resolve is always parsed in full.
		/// </summary>
		public static IDeploymentSpecification Load(XmiFile file, XmiElement owner, XElement xelem) {
			if (xelem == null)
				return null;
			// The same base lookup as the named overload. A result of another type is discarded by
			// the as cast.
			IDeploymentSpecification obj = XmiElement.Load(file, owner, xelem) as IDeploymentSpecification;
			if (obj == null) {
				obj = new DeploymentSpecification(file, owner);
				((DeploymentSpecification)obj).LoadContent(xelem);
			}
			return obj;
		}

		/// <summary>
		/// Populates every property from xelem, with this instance passed as the parent, so nested
		/// elements are owned by it. Base content is loaded first. Each line below then overwrites
		/// its property with whatever the helper returns, including for names that are absent from
		/// the element.
		/// </summary>
		protected override void LoadContent(XElement xelem) {
			if (xelem == null)
				return;
			// Runs before any property is read. This is the order the base class needs for its own
			// state before the subclass fields are filled.
			base.LoadContent(xelem);
			// Single-valued children use the named Load overload, which handles both the
			// nested-element and the attribute-reference form.
			Deployment = ElleRen.Core.Xmi.Elements.Uml.Deployment.Load(File, this, xelem, "deployment");
			// GetAttributeOrElementValue lets the same reader accept either
			// deploymentLocation="..." or a deploymentLocation child element. SaveContent writes
			// the child-element form.
			DeploymentLocation = XmlUtils.GetAttributeOrElementValue(xelem, "deploymentLocation");
			ExecutionLocation = XmlUtils.GetAttributeOrElementValue(xelem, "executionLocation");
			FileName = XmlUtils.GetAttributeOrElementValue(xelem, "fileName");
			// Each lambda adapts a type's three-argument Load to the callback LoadList expects. It
			// is invoked with this file and this instance as the parent.
			Manifestation = LoadList<IManifestation>(File, this, xelem, "manifestation", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Manifestation.Load(file, parent, elem));
			NestedArtifact = LoadList<IArtifact>(File, this, xelem, "nestedArtifact", (file, parent, elem) => Artifact.Load(file, parent, elem));
			OwnedAttribute = LoadList<IProperty>(File, this, xelem, "ownedAttribute", (file, parent, elem) => Property.Load(file, parent, elem));
			OwnedOperation = LoadList<IOperation>(File, this, xelem, "ownedOperation", (file, parent, elem) => Operation.Load(file, parent, elem));
			Attribute = LoadList<IProperty>(File, this, xelem, "attribute", (file, parent, elem) => Property.Load(file, parent, elem));
			CollaborationUse = LoadList<ICollaborationUse>(File, this, xelem, "collaborationUse", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(file, parent, elem));
			Feature = LoadList<IFeature>(File, this, xelem, "feature", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Feature.Load(file, parent, elem));
			General = LoadList<IClassifier>(File, this, xelem, "general", (file, parent, elem) => Classifier.Load(file, parent, elem));
			Generalization = LoadList<IGeneralization>(File, this, xelem, "generalization", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Generalization.Load(file, parent, elem));
			InheritedMember = LoadList<INamedElement>(File, this, xelem, "inheritedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
			// The text is fetched first and then converted by XmlUtils.GetBoolean. SaveContent
			// writes it back through XmlUtils.BooleanToString as an attribute.
			IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
			IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
			OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
			OwnedUseCase = LoadList<IUseCase>(File, this, xelem, "ownedUseCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
			PowertypeExtent = LoadList<IGeneralizationSet>(File, this, xelem, "powertypeExtent", (file, parent, elem) => GeneralizationSet.Load(file, parent, elem));
			RedefinedClassifier = LoadList<IClassifier>(File, this, xelem, "redefinedClassifier", (file, parent, elem) => Classifier.Load(file, parent, elem));
			// Representation is read with CollaborationUse.Load, the same type used for the
			// CollaborationUse list, but as a single value under its own name.
			Representation = ElleRen.Core.Xmi.Elements.Uml.CollaborationUse.Load(File, this, xelem, "representation");
			Substitution = LoadList<ISubstitution>(File, this, xelem, "substitution", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Substitution.Load(file, parent, elem));
			// A single value through the named overload. The field it fills also backs
			// IParameterableElement.TemplateParameter.
			TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
			UseCase = LoadList<IUseCase>(File, this, xelem, "useCase", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.UseCase.Load(file, parent, elem));
			ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.ElementImport.Load(file, parent, elem));
			// ImportedMember, Member and OwnedMember are each read from their own XML name. None
			// of them is derived here from imports or owned elements.
			ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
			Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem));
			OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem));
			OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Constraint.Load(file, parent, elem));
			PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.PackageImport.Load(file, parent, elem));
			Package = ElleRen.Core.Xmi.Elements.Uml.Package.Load(File, this, xelem, "package");
			TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.TemplateBinding.Load(file, parent, elem));
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name has no field in this class. It is assigned through the inherited Name property,
			// which INamedElement.Name also forwards to.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility goes through VisibilityKind.Load like an element, not through a string
			// lookup.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			// Owner is read like any other single reference under the name "owner". It is not
			// taken from the constructor's parent argument.
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		}

		/// <summary>
		/// Writes this element's content onto an already opened element. The attributes come first,
		/// because the writer accepts attributes only before any child content. Moving these three
		/// lines after base.SaveContent or after the child elements would make the writer reject
		/// them.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw) {
			xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
			xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			// Each single-valued reference is saved through its own Save under the same name
			// LoadContent reads, and skipped when null. A property left null therefore produces no
			// element, and a reload sees it as absent.
			if (Deployment != null)
				Deployment.Save(xw, "deployment");
			// Strings are written as child elements. LoadContent reads attribute-or-element
			// values, so they load back either way.
			if (DeploymentLocation != null)
				xw.WriteElementString("deploymentLocation", DeploymentLocation);
			if (ExecutionLocation != null)
				xw.WriteElementString("executionLocation", ExecutionLocation);
			if (FileName != null)
				xw.WriteElementString("fileName", FileName);
			// Every list is handed to SaveArray under the name LoadContent reads. How an empty
			// list is written is left to SaveArray.
			SaveArray(xw, "manifestation", Manifestation);
			SaveArray(xw, "nestedArtifact", NestedArtifact);
			SaveArray(xw, "ownedAttribute", OwnedAttribute);
			SaveArray(xw, "ownedOperation", OwnedOperation);
			SaveArray(xw, "attribute", Attribute);
			SaveArray(xw, "collaborationUse", CollaborationUse);
			SaveArray(xw, "feature", Feature);
			SaveArray(xw, "general", General);
			SaveArray(xw, "generalization", Generalization);
			SaveArray(xw, "inheritedMember", InheritedMember);
			// Saved through the narrower IRedefinableTemplateSignature it holds, under the name
			// "ownedTemplateSignature".
			if (OwnedTemplateSignature != null)
				OwnedTemplateSignature.Save(xw, "ownedTemplateSignature");
			SaveArray(xw, "ownedUseCase", OwnedUseCase);
			SaveArray(xw, "powertypeExtent", PowertypeExtent);
			SaveArray(xw, "redefinedClassifier", RedefinedClassifier);
			if (Representation != null)
				Representation.Save(xw, "representation");
			SaveArray(xw, "substitution", Substitution);
			if (TemplateParameter != null)
				TemplateParameter.Save(xw, "templateParameter");
			SaveArray(xw, "useCase", UseCase);
			SaveArray(xw, "elementImport", ElementImport);
			SaveArray(xw, "importedMember", ImportedMember);
			SaveArray(xw, "member", Member);
			SaveArray(xw, "ownedMember", OwnedMember);
			SaveArray(xw, "ownedRule", OwnedRule);
			SaveArray(xw, "packageImport", PackageImport);
			if (Package != null)
				Package.Save(xw, "package");
			SaveArray(xw, "templateBinding", TemplateBinding);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			if (NameExpression != null)
				NameExpression.Save(xw, "nameExpression");
			if (Namespace != null)
				Namespace.Save(xw, "namespace");
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			// Visibility is a reference object with its own Save, so it is skipped when null like
			// the other references.
			if (Visibility != null)
				Visibility.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			// Owner is written as a nested element like any other reference. This method does not
			// check it against the element's actual parent.
			if (Owner != null)
				Owner.Save(xw, "owner");
			if (OwningTemplateParameter != null)
				OwningTemplateParameter.Save(xw, "owningTemplateParameter");
		}

		/// <summary>
		/// The explicit implementations from here on only forward to the public members. Getting or
		/// setting through any interface reaches the same backing field.
		/// </summary>
		string IArtifact.FileName {
			get { return this.FileName; }
			set { this.FileName = value; }
		}

		List<IManifestation> IArtifact.Manifestation {
			get { return this.Manifestation; }
			set { this.Manifestation = value; }
		}

		List<IArtifact> IArtifact.NestedArtifact {
			get { return this.NestedArtifact; }
			set { this.NestedArtifact = value; }
		}

		List<IProperty> IArtifact.OwnedAttribute {
			get { return this.OwnedAttribute; }
			set { this.OwnedAttribute = value; }
		}

		List<IOperation> IArtifact.OwnedOperation {
			get { return this.OwnedOperation; }
			set { this.OwnedOperation = value; }
		}

		List<IProperty> IClassifier.Attribute {
			get { return this.Attribute; }
			set { this.Attribute = value; }
		}

		List<ICollaborationUse> IClassifier.CollaborationUse {
			get { return this.CollaborationUse; }
			set { this.CollaborationUse = value; }
		}

		List<IFeature> IClassifier.Feature {
			get { return this.Feature; }
			set { this.Feature = value; }
		}

		List<IClassifier> IClassifier.General {
			get { return this.General; }
			set { this.General = value; }
		}

		List<IGeneralization> IClassifier.Generalization {
			get { return this.Generalization; }
			set { this.Generalization = value; }
		}

		List<INamedElement> IClassifier.InheritedMember {
			get { return this.InheritedMember; }
			set { this.InheritedMember = value; }
		}

		/// <summary>
		/// IsAbstract set through IClassifier changes the same flag that SaveContent writes as the
		/// isAbstract attribute.
		/// </summary>
		bool IClassifier.IsAbstract {
			get { return this.IsAbstract; }
			set { this.IsAbstract = value; }
		}

		bool IClassifier.IsFinalSpecialization {
			get { return this.IsFinalSpecialization; }
			set { this.IsFinalSpecialization = value; }
		}

		IRedefinableTemplateSignature IClassifier.OwnedTemplateSignature {
			get { return this.OwnedTemplateSignature; }
			set { this.OwnedTemplateSignature = value; }
		}

		List<IUseCase> IClassifier.OwnedUseCase {
			get { return this.OwnedUseCase; }
			set { this.OwnedUseCase = value; }
		}

		List<IGeneralizationSet> IClassifier.PowertypeExtent {
			get { return this.PowertypeExtent; }
			set { this.PowertypeExtent = value; }
		}

		List<IClassifier> IClassifier.RedefinedClassifier {
			get { return this.RedefinedClassifier; }
			set { this.RedefinedClassifier = value; }
		}

		ICollaborationUse IClassifier.Representation {
			get { return this.Representation; }
			set { this.Representation = value; }
		}

		List<ISubstitution> IClassifier.Substitution {
			get { return this.Substitution; }
			set { this.Substitution = value; }
		}

		IClassifierTemplateParameter IClassifier.TemplateParameter {
			get { return this.TemplateParameter; }
			set { this.TemplateParameter = value; }
		}

		List<IUseCase> IClassifier.UseCase {
			get { return this.UseCase; }
			set { this.UseCase = value; }
		}

		List<IElementImport> INamespace.ElementImport {
			get { return this.ElementImport; }
			set { this.ElementImport = value; }
		}

		List<IPackageableElement> INamespace.ImportedMember {
			get { return this.ImportedMember; }
			set { this.ImportedMember = value; }
		}

		List<INamedElement> INamespace.Member {
			get { return this.Member; }
			set { this.Member = value; }
		}

		List<INamedElement> INamespace.OwnedMember {
			get { return this.OwnedMember; }
			set { this.OwnedMember = value; }
		}

		List<IConstraint> INamespace.OwnedRule {
			get { return this.OwnedRule; }
			set { this.OwnedRule = value; }
		}

		List<IPackageImport> INamespace.PackageImport {
			get { return this.PackageImport; }
			set { this.PackageImport = value; }
		}

		/// <summary>
		/// IType.Package maps to the same Package that LoadContent reads under the name "package".
		/// </summary>
		IPackage IType.Package {
			get { return this.Package; }
			set { this.Package = value; }
		}

		/// <summary>
		/// The getter widens implicitly. The setter casts the value to
		/// IRedefinableTemplateSignature, so a signature of another kind throws
		/// InvalidCastException. Null passes through the cast and clears the property.
		/// </summary>
		ITemplateSignature ITemplateableElement.OwnedTemplateSignature {
			get { return this.OwnedTemplateSignature; }
			set { this.OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }
		}

		List<ITemplateBinding> ITemplateableElement.TemplateBinding {
			get { return this.TemplateBinding; }
			set { this.TemplateBinding = value; }
		}

		bool IRedefinableElement.IsLeaf {
			get { return this.IsLeaf; }
			set { this.IsLeaf = value; }
		}

		List<IRedefinableElement> IRedefinableElement.RedefinedElement {
			get { return this.RedefinedElement; }
			set { this.RedefinedElement = value; }
		}

		List<IClassifier> IRedefinableElement.RedefinitionContext {
			get { return this.RedefinitionContext; }
			set { this.RedefinitionContext = value; }
		}

		List<IDependency> INamedElement.ClientDependency {
			get { return this.ClientDependency; }
			set { this.ClientDependency = value; }
		}

		/// <summary>
		/// Forwards to the inherited Name, so the value set here is the one LoadContent assigns
		/// from the "name" attribute or element.
		/// </summary>
		string INamedElement.Name {
			get { return this.Name; }
			set { this.Name = value; }
		}

		IStringExpression INamedElement.NameExpression {
			get { return this.NameExpression; }
			set { this.NameExpression = value; }
		}

		INamespace INamedElement.Namespace {
			get { return this.Namespace; }
			set { this.Namespace = value; }
		}

		string INamedElement.QualifiedName {
			get { return this.QualifiedName; }
			set { this.QualifiedName = value; }
		}

		/// <summary>
		/// The same VisibilityKind object is shared between both views. No copy is made.
		/// </summary>
		VisibilityKind INamedElement.Visibility {
			get { return this.Visibility; }
			set { this.Visibility = value; }
		}

		List<IComment> IElement.OwnedComment {
			get { return this.OwnedComment; }
			set { this.OwnedComment = value; }
		}

		List<IRedefinableElement> IElement.OwnedElement {
			get { return this.OwnedElement; }
			set { this.OwnedElement = value; }
		}

		/// <summary>
		/// Forwards to Owner, which is stored as an IRedefinableElement, so the interface exposes
		/// that same narrower type.
		/// </summary>
		IRedefinableElement IElement.Owner {
			get { return this.Owner; }
			set { this.Owner = value; }
		}

		ITemplateParameter IParameterableElement.OwningTemplateParameter {
			get { return this.OwningTemplateParameter; }
			set { this.OwningTemplateParameter = value; }
		}

		/// <summary>
		/// Shares the field with IClassifier.TemplateParameter. The setter casts to
		/// IClassifierTemplateParameter, so any other kind of template parameter throws
		/// InvalidCastException, while null clears the field.
		/// </summary>
		ITemplateParameter IParameterableElement.TemplateParameter {
			get { return this.TemplateParameter; }
			set { this.TemplateParameter = (IClassifierTemplateParameter)value; }
		}
	}
}
