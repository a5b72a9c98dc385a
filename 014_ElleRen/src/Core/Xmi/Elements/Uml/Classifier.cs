/*
 * Classifier is an XMI model element that holds the state of a UML classifier and moves it between
 * XML and memory. The static Load overloads first try the general XmiElement.Load and, if that
 * does not yield an IClassifier, build a new Classifier and fill it with LoadContent. LoadContent
 * reads every feature from attributes or child elements, and SaveContent writes them back in a
 * fixed order. The explicit interface members forward to the public properties, so each backing
 * field serves both the class and its interfaces.
 */
using System.Xml;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Implements IClassifier together with the inherited interfaces (INamespace, IType,
	/// ITemplateableElement, IRedefinableElement, INamedElement, IElement, IParameterableElement).
	/// Each interface member forwards to one public property.
	/// </summary>
	public class Classifier : XmiElement, IClassifier
	{
		/// <summary>
		/// Only hands the file and parent to the base. Until LoadContent runs, the list properties
		/// hold the empty lists from their initialisers and the single references stay null.
		/// </summary>
		public Classifier(XmiFile file, XmiElement parent) : base(file, parent)
		{
		
		}

		/// <summary>
		/// Every list field starts empty, so a new Classifier can be iterated before loading. The
		/// setters store the given list reference as it is, and LoadContent replaces each list
		/// wholesale.
		/// </summary>
		private List<IProperty> _attribute = new List<IProperty>();
		public List<IProperty> Attribute { get { return _attribute; } set { _attribute = value; } }

		private List<ICollaborationUse> _collaborationUse = new List<ICollaborationUse>();
		public List<ICollaborationUse> CollaborationUse { get { return _collaborationUse; } set { _collaborationUse = value; } }

		private List<IFeature> _feature = new List<IFeature>();
		public List<IFeature> Feature { get { return _feature; } set { _feature = value; } }

		private List<IClassifier> _general = new List<IClassifier>();
		public List<IClassifier> General { get { return _general; } set { _general = value; } }

		private List<IGeneralization> _generalization = new List<IGeneralization>();
		public List<IGeneralization> Generalization { get { return _generalization; } set { _generalization = value; } }

		private List<INamedElement> _inheritedMember = new List<INamedElement>();
		public List<INamedElement> InheritedMember { get { return _inheritedMember; } set { _inheritedMember = value; } }

		/// <summary>
		/// Both flags stay false until LoadContent reads them; SaveContent writes them as
		/// attributes every time.
		/// </summary>
		private bool _isAbstract;
		public bool IsAbstract { get { return _isAbstract; } set { _isAbstract = value; } }

		private bool _isFinalSpecialization;
		public bool IsFinalSpecialization { get { return _isFinalSpecialization; } set { _isFinalSpecialization = value; } }

		private IRedefinableTemplateSignature _ownedTemplateSignature;
		public IRedefinableTemplateSignature OwnedTemplateSignature { get { return _ownedTemplateSignature; } set { _ownedTemplateSignature = value; } }

		private List<IUseCase> _ownedUseCase = new List<IUseCase>();
		public List<IUseCase> OwnedUseCase { get { return _ownedUseCase; } set { _ownedUseCase = value; } }

		private List<IGeneralizationSet> _powertypeExtent = new List<IGeneralizationSet>();
		public List<IGeneralizationSet> PowertypeExtent { get { return _powertypeExtent; } set { _powertypeExtent = value; } }

		private List<IClassifier> _redefinedClassifier = new List<IClassifier>();
		public List<IClassifier> RedefinedClassifier { get { return _redefinedClassifier; } set { _redefinedClassifier = value; } }

		private ICollaborationUse _representation;
		public ICollaborationUse Representation { get { return _representation; } set { _representation = value; } }

		private List<ISubstitution> _substitution = new List<ISubstitution>();
		public List<ISubstitution> Substitution { get { return _substitution; } set { _substitution = value; } }

		private IClassifierTemplateParameter _templateParameter;
		public IClassifierTemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }

		private List<IUseCase> _useCase = new List<IUseCase>();
		public List<IUseCase> UseCase { get { return _useCase; } set { _useCase = value; } }

		private List<IElementImport> _elementImport = new List<IElementImport>();
		public List<IElementImport> ElementImport { get { return _elementImport; } set { _elementImport = value; } }
		/// <summary>
		/// Explicit INamespace members forward to the public properties, so a write through either
		/// path changes the same backing field.
		/// </summary>
		List<IElementImport> INamespace.ElementImport { get => this.ElementImport; set => this.ElementImport = value; }

		private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
		public List<IPackageableElement> ImportedMember { get { return _importedMember; } set { _importedMember = value; } }
		List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }

		private List<INamedElement> _member = new List<INamedElement>();
		public List<INamedElement> Member { get { return _member; } set { _member = value; } }
 		List<INamedElement> INamespace.Member { get => Member; set => Member = value; }

		private List<INamedElement> _ownedMember = new List<INamedElement>();
		public List<INamedElement> OwnedMember { get { return _ownedMember; } set { _ownedMember = value; } }
		List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }

		private List<IConstraint> _ownedRule = new List<IConstraint>();
		public List<IConstraint> OwnedRule { get { return _ownedRule; } set { _ownedRule = value; } }
		List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }

		private List<IPackageImport> _packageImport = new List<IPackageImport>();
		public List<IPackageImport> PackageImport { get { return _packageImport; } set { _packageImport = value; } }
		List<IPackageImport> INamespace.PackageImport { get => this.PackageImport; set => this.PackageImport = value; }

		private IPackage _package;
		public IPackage Package { get { return _package; } set { _package = value; } }
		IPackage IType.Package { get =>this.Package; set => this.Package = value; }

		private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
		public List<ITemplateBinding> TemplateBinding { get { return _templateBinding; } set { _templateBinding = value; } }
		List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => this.TemplateBinding; set => this.TemplateBinding = value; }

		private bool _isLeaf;
		public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
		bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }

		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }

		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
		List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

		private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }

		/// <summary>
		/// Has no backing field of its own and forwards to the inherited Name, which LoadContent
		/// sets from the "name" attribute or element.
		/// </summary>
		string INamedElement.Name { get => Name; set => Name = value; }

		private IStringExpression _nameExpression;
		public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
		IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }

		private INamespace _namespace;
		public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
		INamespace INamedElement.Namespace { get => this.Namespace; set => this.Namespace = value; }

		private string _qualifiedName;
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
		string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }

		private VisibilityKind _visibility;
		public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
		VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

		private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		
		private IRedefinableElement _owner;
		public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		private ITemplateParameter _owningTemplateParameter;
		public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
		ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
		/// <summary>
		/// The setter casts to IClassifierTemplateParameter. A null value passes through, but any
		/// other ITemplateParameter implementation throws InvalidCastException.
		/// </summary>
		ITemplateParameter IParameterableElement.TemplateParameter { get => this.TemplateParameter; set => this.TemplateParameter = (IClassifierTemplateParameter)value; }
		/// <summary>
		/// Casts the same way as the line above: only an IRedefinableTemplateSignature or null can
		/// be assigned through ITemplateableElement.
		/// </summary>
		ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = (IRedefinableTemplateSignature)value; }

		/// <summary>
		/// Loads the classifier that sits under parentXElem as an element or an attribute called
		/// name, a local name with no XML namespace. The base loader gets the first chance. For
		/// example, &lt;x general="id1"/&gt; with name "general" stores the reference "id1" on a
		/// fresh Classifier, while &lt;x&gt;&lt;general .../&gt;&lt;/x&gt; loads full content from
		/// the child element.
		/// </summary>
		public static IClassifier Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A null parent yields null before any lookup, so callers can pass optional parents
			// directly.
			if(parentXElem == null)
				return null;
			// A result from the base loader is returned as it is, without LoadContent running
			// again.
			IClassifier retval = XmiElement.Load(file, owner, parentXElem, name) as IClassifier;
			if(retval == null)
			{
				// When neither a child element nor an attribute carries this name, the feature is
				// absent and the result is null, not an empty Classifier.
				if(parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;
				retval = new Classifier(file, owner);
				// The reference form applies only when the attribute is present and no child
				// element is. When both exist, the child element wins and is loaded as full
				// content.
				if(parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					retval.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((Classifier)retval).LoadContent(parentXElem.Element(name));
			}
			return retval;
		}

		/// <summary>
		/// This overload takes the element itself, not its parent. LoadList callbacks and the
		/// recursive General, RedefinedClassifier and RedefinitionContext loads use it, and it has
		/// no reference-by-attribute path.
		/// </summary>
		public static IClassifier Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if(xelem == null)
				return null;
			// Same first attempt as the other overload; only if the base loader does not yield an
			// IClassifier is a new Classifier built and filled from xelem.
			IClassifier retval = XmiElement.Load(file, owner, xelem) as IClassifier;
			if(retval == null)
			{
				retval = new Classifier(file, owner);
				((Classifier)retval).LoadContent(xelem);
			}
			return retval;
		}
		
		/// <summary>
		/// A null element returns at once and leaves every property unchanged. Otherwise the base
		/// content is loaded first, and then every property below is reassigned, so values set
		/// before loading are replaced. Each nested element receives this instance as its parent.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if(xelem == null)
				return;
			base.LoadContent(xelem);

			// LoadList is given a factory delegate for each item it reads, using the
			// three-argument Load overloads that build items from their own element.
			Attribute = XmiElement.LoadList(File, this, xelem, "attribute", (XmiFile file, XmiElement parent, XElement elem) => { return Property.Load(file, parent, elem); });
			// The Uml. prefix is needed because, inside this class, the simple name
			// CollaborationUse binds to the list property, not to the type whose Load method is
			// meant.
			CollaborationUse = XmiElement.LoadList(File, this, xelem, "collaborationUse", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.CollaborationUse.Load(file, parent, elem); });
			Feature = XmiElement.LoadList(File, this, xelem, "feature", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.Feature.Load(file, parent, elem); });
			// General elements are loaded recursively as Classifiers with this instance as parent,
			// so nested classifier content can itself carry general lists.
			General = XmiElement.LoadList(File, this, xelem, "general", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
			Generalization = XmiElement.LoadList(File, this, xelem, "generalization", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.Generalization.Load(file, parent, elem); });
			InheritedMember = XmiElement.LoadList(File, this, xelem, "inheritedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
			// The flag is read whether it was written as an attribute or as a child element, so it
			// accepts both the attribute form SaveContent writes and element-style input.
			IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
			IsFinalSpecialization = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isFinalSpecialization"));
			// Single-valued features use the name-based Load overload, so each may come back as
			// null, as a reference built from an attribute, or as fully loaded content.
			OwnedTemplateSignature = RedefinableTemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
			OwnedUseCase = XmiElement.LoadList(File, this, xelem, "ownedUseCase", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.UseCase.Load(file, parent, elem); });
			PowertypeExtent = XmiElement.LoadList(File, this, xelem, "powertypeExtent", (XmiFile file, XmiElement parent, XElement elem) => { return GeneralizationSet.Load(file, parent, elem); });
			RedefinedClassifier = XmiElement.LoadList(File, this, xelem, "redefinedClassifier", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });
			Representation = Uml.CollaborationUse.Load(File, this, xelem, "representation");
			Substitution = XmiElement.LoadList(File, this, xelem, "substitution", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.Substitution.Load(file, parent, elem); });
			TemplateParameter = ClassifierTemplateParameter.Load(File, this, xelem, "templateParameter");
			UseCase = XmiElement.LoadList(File, this, xelem, "useCase", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.UseCase.Load(file, parent, elem); });

			// Namespace features are read from the same xelem as the classifier features, because
			// one element carries every inherited feature.
			ElementImport = XmiElement.LoadList(File, this, xelem, "elementImport", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.ElementImport.Load(file, parent, elem); });
			ImportedMember = XmiElement.LoadList(File, this, xelem, "importedMember", (XmiFile file, XmiElement parent, XElement elem) => { return PackageableElement.Load(file, parent, elem); });
			Member = XmiElement.LoadList(File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
			OwnedMember = XmiElement.LoadList(File, this, xelem, "ownedMember", (XmiFile file, XmiElement parent, XElement elem) => { return NamedElement.Load(file, parent, elem); });
			OwnedRule = XmiElement.LoadList(File, this, xelem, "ownedRule", (XmiFile file, XmiElement parent, XElement elem) => { return Constraint.Load(file, parent, elem); });
			PackageImport = XmiElement.LoadList(File, this, xelem, "packageImport", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.PackageImport.Load(file, parent, elem); });
			Package = Uml.Package.Load(File, this, xelem, "package");
			TemplateBinding = XmiElement.LoadList(File, this, xelem, "templateBinding", (XmiFile file, XmiElement parent, XElement elem) => { return Uml.TemplateBinding.Load(file, parent, elem); });

			// IsLeaf is read like the other flags, from an attribute or a child element.
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return Classifier.Load(file, parent, elem); });

			ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return Dependency.Load(file, parent, elem); });
			// The name and qualified name are plain strings taken from an attribute or element
			// value, not nested elements.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			// Visibility is loaded through VisibilityKind.Load and stored as a reference, which is
			// why SaveContent guards it with a null check.
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

			OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return Comment.Load(file, parent, elem); });
			// OwnedElement entries and Owner are loaded through RedefinableElement.Load, to match
			// their IRedefinableElement types.
			OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
		}
		
		/// <summary>
		/// Writes into an element whose start tag is already open. XmlTextWriter accepts attributes
		/// only while that start tag is open, so the three flags come first, before
		/// base.SaveContent and before any child element is written.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// Every flag is written on every save, false included, so a reload always finds an
			// explicit value.
			xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));
			xw.WriteAttributeString("isFinalSpecialization", XmlUtils.BooleanToString(_isFinalSpecialization));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
		
			base.SaveContent(xw);
			// Lists go through SaveArray under the same names LoadContent reads, so the saved
			// element loads back into the same properties.
			SaveArray(xw, "attribute", Attribute);
			SaveArray(xw, "collaborationUse", CollaborationUse);
			SaveArray(xw, "feature", Feature);
			SaveArray(xw, "general", General);
			SaveArray(xw, "generalization", Generalization);
			SaveArray(xw, "inheritedMember", InheritedMember);
			// Single references are written only when set; a null property leaves no child
			// element, and on reload the name-based Load returns null for it.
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
			SaveArray(xw, "templateBinding",TemplateBinding);
			
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			
			// The named-element features are written in the same grouping LoadContent uses:
			// dependencies, name expression, namespace, qualified name and visibility.
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// The qualified name is written as a child element's text. LoadContent accepts both
			// attribute and element forms, so it reads back into QualifiedName.
			if(QualifiedName != null)
			 	xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");

			// Comments, owned elements and the owner are written last, after every other feature.
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			// Like the other single references, the owning template parameter is omitted when
			// null.
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
		}
	}
}
