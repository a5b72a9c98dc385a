/*
 * Represents a UML interface realization as an XMI element that can be read from XML and written
 * back to it. Each UML property has a private field and a public property. The explicit interface
 * members forward to those same properties, so every interface view shares one store. The two
 * static Load overloads either take what the base XmiElement.Load returns or build a new instance
 * and fill it through LoadContent. SaveContent writes the same properties out after the base class
 * has written its own part.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class InterfaceRealization : XmiElement, IInterfaceRealization
	{
		/// <summary>
		/// Single-valued references stay null until LoadContent or a caller sets them, and
		/// SaveContent skips them while they are null.
		/// </summary>
		private IInterface? _contract;
		public IInterface? Contract { get => _contract; set => _contract = value; }
		private IBehavioredClassifier? _implementingClassifier;
		public IBehavioredClassifier? ImplementingClassifier { get => _implementingClassifier; set => _implementingClassifier = value; }
		private IOpaqueExpression? _mapping;
		public IOpaqueExpression? Mapping { get => _mapping; set => _mapping = value; }
		/// <summary>
		/// Collection fields start as empty lists, so a new element that has not been loaded
		/// exposes no null collections. The setter can still swap in another list instance, such as
		/// the one LoadList returns.
		/// </summary>
		private List<INamedElement> _client = new();
		public List<INamedElement> Client { get => _client; set => _client = value; }
		private List<INamedElement> _supplier = new();
		public List<INamedElement> Supplier { get => _supplier; set => _supplier = value; }
		private List<IRedefinableElement> _source = new();
		public List<IRedefinableElement> Source { get => _source; set => _source = value; }
		private List<IRedefinableElement> _target = new();
		public List<IRedefinableElement> Target { get => _target; set => _target = value; }
		/// <summary>
		/// Visibility is nullable, so an unset visibility is kept apart from every real value and
		/// is left out when saving.
		/// </summary>
		private VisibilityKind? _visibility;
		public VisibilityKind? Visibility { get => _visibility; set => _visibility = value; }
		private List<IRedefinableElement> _relatedElement = new();
		public List<IRedefinableElement> RelatedElement { get => _relatedElement; set => _relatedElement = value; }
		private List<IComment> _ownedComment = new();
		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }
		private List<IRedefinableElement> _ownedElement = new();
		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }
		private IRedefinableElement? _owner;
		public IRedefinableElement? Owner { get => _owner; set => _owner = value; }
		private ITemplateParameter? _owningTemplateParameter;
		public ITemplateParameter? OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }
		private ITemplateParameter? _templateParameter;
		public ITemplateParameter? TemplateParameter { get => _templateParameter; set => _templateParameter = value; }
		private List<IDependency> _clientDependency = new();
		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }
		private IStringExpression? _nameExpression;
		public IStringExpression? NameExpression { get => _nameExpression; set => _nameExpression = value; }
		private INamespace? _namespace;
		public INamespace? Namespace { get => _namespace; set => _namespace = value; }
		private string? _qualifiedName;
		public string? QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

		// Explicit interface implementations needed due to property type changes
		IOpaqueExpression? IAbstraction.Mapping { get => Mapping; set => Mapping = value; }
		/// <summary>
		/// Each member here forwards to the public property of the same name. A value set through
		/// the class or through any interface listed here is therefore seen through all the others.
		/// </summary>
		List<INamedElement> IDependency.Client { get => Client; set => Client = value; }
		List<INamedElement> IDependency.Supplier { get => Supplier; set => Supplier = value; }
		List<IRedefinableElement> IDirectedRelationship.Source { get => Source; set => Source = value; }
		List<IRedefinableElement> IDirectedRelationship.Target { get => Target; set => Target = value; }
		List<IRedefinableElement> IRelationship.RelatedElement { get => RelatedElement; set => RelatedElement = value; }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement? IElement.Owner { get => Owner; set => Owner = value; }
		ITemplateParameter? IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
		ITemplateParameter? IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = value; }
		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		/// <summary>
		/// This class declares no Name field, so this member forwards to the inherited Name
		/// property.
		/// </summary>
		string? INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression? INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace? INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string? INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind? INamedElement.Visibility { get => Visibility; set => Visibility = value; }

		/// <summary>
		/// The constructor is internal, so code outside this assembly gets instances only through
		/// the Load methods. It passes file and parent to the base and tags the element with its
		/// XMI type.
		/// </summary>
		internal InterfaceRealization(XmiFile? file, XmiElement? parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlInterfaceRealization;
		}
		/// <summary>
		/// Loads the member called name from parentXElem, where it may appear as a child element
		/// with full content or as an attribute holding a reference.
		/// </summary>
		public static IInterfaceRealization? Load(XmiFile? file, XmiElement? owner, System.Xml.Linq.XElement? parentXElem, string name)
		{
			if (parentXElem == null) return null;

			// The as-cast turns both a null result and an object of some other type into null, and
			// both cases then fall through to building a fresh instance.
			var thisObj = XmiElement.Load(file, owner, parentXElem, name) as IInterfaceRealization;

			if (thisObj == null)
			{
				// If there is neither a child element nor an attribute with this name, the
				// property is absent, so null is returned and nothing is created.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				thisObj = new InterfaceRealization(file, owner);
				// The attribute path is taken only when no child element exists. For example, with
				// both a contract attribute and a contract child, the child is parsed and the
				// attribute is ignored.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					var val = XmlUtils.GetValue(parentXElem.Attribute(name));
					// The attribute text is kept as a reference, and no content is parsed for it
					// here.
					thisObj.SetReferenceFromAttribute(val);
				}
				else
				{
					((InterfaceRealization)thisObj).LoadContent(parentXElem.Element(name));
				}
			}
			return thisObj;
		}
		/// <summary>
		/// Use this overload when xelem is the object's own element rather than its parent, so
		/// there is no name lookup and no attribute case.
		/// </summary>
		public static IInterfaceRealization? Load(XmiFile? file, XmiElement? owner, System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return null;

			var thisObj = XmiElement.Load(file, owner, xelem) as IInterfaceRealization;

			if (thisObj == null)
			{
				// This line is reached only when the base load gave nothing usable, and the new
				// object is then filled straight from xelem.
				thisObj = new InterfaceRealization(file, owner);
				((InterfaceRealization)thisObj).LoadContent(xelem);
			}
			return thisObj;
		}
		/// <summary>
		/// Base content is read first, then each UML property by its XML name. Single references
		/// use the named Load of their type, and collections use LoadList with the per-element Load
		/// of their item type.
		/// </summary>
		protected override void LoadContent(System.Xml.Linq.XElement? xelem)
		{
			if (xelem == null) return;

			base.LoadContent(xelem);
			Contract = Interface.Load(File, this, xelem, "contract");
			ImplementingClassifier = BehavioredClassifier.Load(File, this, xelem, "implementingClassifier");
			Mapping = OpaqueExpression.Load(File, this, xelem, "mapping");
			// The ! operator does no runtime check, so whatever the element Load returns is handed
			// to LoadList unchanged.
			Client = LoadList(File, this, xelem, "client", (file, parent, elem) => NamedElement.Load(file, parent, elem)!);
			Supplier = LoadList(File, this, xelem, "supplier", (file, parent, elem) => NamedElement.Load(file, parent, elem)!);
			Source = LoadList(File, this, xelem, "source", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
			Target = LoadList(File, this, xelem, "target", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			RelatedElement = LoadList(File, this, xelem, "relatedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem)!);
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem)!);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			// The Uml. prefix is needed because inside this class the bare name TemplateParameter
			// binds to the property of that name, not to the type.
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem)!);
			// Name and QualifiedName are plain strings taken from either an attribute or a child
			// element, not loaded as XMI objects.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			// The Uml. prefix again keeps Namespace from binding to this class's own Namespace
			// property.
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		}
		/// <summary>
		/// Writes base content first, then each property in the order LoadContent reads them. Null
		/// single references are skipped through ?., and lists go to SaveArray whatever their
		/// length.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			base.SaveContent(xw);
			Contract?.Save(xw, "contract");
			ImplementingClassifier?.Save(xw, "implementingClassifier");
			Mapping?.Save(xw, "mapping");
			SaveArray(xw, "client", Client);
			SaveArray(xw, "supplier", Supplier);
			SaveArray(xw, "source", Source);
			SaveArray(xw, "target", Target);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "relatedElement", RelatedElement);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is written only when not null, and always as a child element, even if
			// it was read from an attribute.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
		}
	}
}
