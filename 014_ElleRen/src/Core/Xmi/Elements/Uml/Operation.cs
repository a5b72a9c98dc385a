/*
 * Models a UML operation that is read from and written back to an XMI document. The two static
 * Load overloads first try XmiElement.Load and keep its result when it is an IOperation; otherwise
 * they build a new Operation and either record a reference or fill it through LoadContent.
 * LoadContent reads each property from an attribute or child element with the same name and passes
 * this operation as the owner of every nested element it loads. SaveContent writes the six boolean
 * flags as attributes, then the base content, then the other properties as child elements. The
 * explicit interface members forward to the public properties, so both paths share the same state.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Flags and collections that SaveContent reads straight from private fields are stored in
	/// those fields, so the property and the field always hold the same value.
	/// </summary>
	public class Operation : XmiElement, IOperation
	{
		public IConstraint BodyCondition { get; set; }

		public IClass Class { get; set; }

		public IDataType Datatype { get; set; }

		public IInterface Interface { get; set; }

		/// <summary>
		/// The flag is kept in _isOrdered, which SaveContent reads directly; setting the property
		/// changes what is saved.
		/// </summary>
		public bool IsOrdered { get => _isOrdered; set => _isOrdered = value; }

		public bool IsQuery { get => _isQuery; set => _isQuery = value; }

		public bool IsUnique { get => _isUnique; set => _isUnique = value; }

		/// <summary>
		/// LoadContent passes 0 as the second argument to ParseIntInvariant, and SaveContent always
		/// writes this value, even when it is 0.
		/// </summary>
		public int Lower { get; set; }

		/// <summary>
		/// Starts as an empty list, so a freshly built Operation can be saved without null checks;
		/// LoadContent replaces it with whatever LoadList returns for "ownedParameter".
		/// </summary>
		public List<IParameter> OwnedParameter { get; set; } = new List<IParameter>();

		public List<IConstraint> Postcondition { get; set; } = new List<IConstraint>();

		public List<IConstraint> Precondition { get; set; } = new List<IConstraint>();

		public List<IType> RaisedException { get; set; } = new List<IType>();

		public List<IOperation> RedefinedOperation { get; set; } = new List<IOperation>();

		public IOperationTemplateParameter TemplateParameter { get; set; }

		public IType Type { get; set; }

		/// <summary>
		/// Null means no upper value was parsed; SaveContent then leaves out the "upper" element
		/// entirely instead of writing an empty one.
		/// </summary>
		public int? Upper { get; set; }

		public ITemplateSignature OwnedTemplateSignature { get; set; }

		/// <summary>
		/// The setter replaces the whole list, so code holding the old list no longer sees later
		/// changes.
		/// </summary>
		public List<ITemplateBinding> TemplateBinding { get => _templateBinding; set => _templateBinding = value; }

		public ITemplateParameter OwningTemplateParameter { get; set; }

		public CallConcurrencyKind Concurrency { get; set; }

		public bool IsAbstract { get => _isAbstract; set => _isAbstract = value; }

		public List<IBehavior> Method { get => _method; set => _method = value; }

		public List<IParameterSet> OwnedParameterSet { get => _ownedParameterSet; set => _ownedParameterSet = value; }

		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

		public IRedefinableElement Owner { get; set; }

		public IClassifier FeaturingClassifier { get; set; }

		public bool IsStatic { get => _isStatic; set => _isStatic = value; }

		public List<IElementImport> ElementImport { get => _elementImport; set => _elementImport = value; }

		public List<IPackageableElement> ImportedMember { get => _importedMember; set => _importedMember = value; }

		public List<INamedElement> Member { get => _member; set => _member = value; }

		public List<INamedElement> OwnedMember { get => _ownedMember; set => _ownedMember = value; }

		public List<IConstraint> OwnedRule { get => _ownedRule; set => _ownedRule = value; }

		public List<IPackageImport> PackageImport { get => _packageImport; set => _packageImport = value; }

		public bool IsLeaf { get => _isLeaf; set => _isLeaf = value; }

		public List<IRedefinableElement> RedefinedElement { get => _redefinedElement; set => _redefinedElement = value; }

		public List<IClassifier> RedefinitionContext { get => _redefinitionContext; set => _redefinitionContext = value; }

		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

		public IStringExpression NameExpression { get; set; }

		public INamespace Namespace { get; set; }

		public string QualifiedName { get; set; }

		public VisibilityKind Visibility { get; set; }

		// From IOperation

		ITemplateSignature ITemplateableElement.OwnedTemplateSignature { get => OwnedTemplateSignature; set => OwnedTemplateSignature = value; }
		List<ITemplateBinding> ITemplateableElement.TemplateBinding { get => TemplateBinding; set => TemplateBinding = value; }

		ITemplateParameter IParameterableElement.OwningTemplateParameter { get => OwningTemplateParameter; set => OwningTemplateParameter = value; }
		/// <summary>
		/// The direct cast means that assigning an ITemplateParameter that is not an
		/// IOperationTemplateParameter through this interface throws InvalidCastException, while
		/// null passes through unchanged.
		/// </summary>
		ITemplateParameter IParameterableElement.TemplateParameter { get => TemplateParameter; set => TemplateParameter = (IOperationTemplateParameter)value; }

		CallConcurrencyKind IBehavioralFeature.Concurrency { get => Concurrency; set => Concurrency = value; }
		bool IBehavioralFeature.IsAbstract { get => IsAbstract; set => IsAbstract = value; }
		List<IBehavior> IBehavioralFeature.Method { get => Method; set => Method = value; }
		List<IParameter> IBehavioralFeature.OwnedParameter { get => OwnedParameter; set => OwnedParameter = value; }
		List<IParameterSet> IBehavioralFeature.OwnedParameterSet { get => OwnedParameterSet; set => OwnedParameterSet = value; }
		List<IType> IBehavioralFeature.RaisedException { get => RaisedException; set => RaisedException = value; }

		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		IClassifier IFeature.FeaturingClassifier { get => FeaturingClassifier; set => FeaturingClassifier = value; }
		bool IFeature.IsStatic { get => IsStatic; set => IsStatic = value; }

		List<IElementImport> INamespace.ElementImport { get => ElementImport; set => ElementImport = value; }
		List<IPackageableElement> INamespace.ImportedMember { get => ImportedMember; set => ImportedMember = value; }
		List<INamedElement> INamespace.Member { get => Member; set => Member = value; }
		List<INamedElement> INamespace.OwnedMember { get => OwnedMember; set => OwnedMember = value; }
		List<IConstraint> INamespace.OwnedRule { get => OwnedRule; set => OwnedRule = value; }
		List<IPackageImport> INamespace.PackageImport { get => PackageImport; set => PackageImport = value; }

		bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
		List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }

		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		string INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }

		// Private Data

		private bool _isOrdered;
		private bool _isQuery;
		private bool _isUnique;
		private bool _isAbstract;
		private bool _isStatic;
		private bool _isLeaf;
		/// <summary>
		/// Each collection field starts empty, so its property never returns null before
		/// LoadContent or a caller assigns a different list.
		/// </summary>
		private List<ITemplateBinding> _templateBinding = new List<ITemplateBinding>();
		private List<IBehavior> _method = new List<IBehavior>();
		private List<IParameterSet> _ownedParameterSet = new List<IParameterSet>();
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private List<IElementImport> _elementImport = new List<IElementImport>();
		private List<IPackageableElement> _importedMember = new List<IPackageableElement>();
		private List<INamedElement> _member = new List<INamedElement>();
		private List<INamedElement> _ownedMember = new List<INamedElement>();
		private List<IConstraint> _ownedRule = new List<IConstraint>();
		private List<IPackageImport> _packageImport = new List<IPackageImport>();
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<IDependency> _clientDependency = new List<IDependency>();

		/// <summary>
		/// Internal, so outside code obtains operations through the static Load methods; XmiType is
		/// set after the base constructor has run, so the base constructor never sees this type
		/// tag.
		/// </summary>
		internal Operation(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlOperation;
		}

		/// <summary>
		/// Loads the operation stored under the given name within parentXElem. For example, an
		/// attribute name="x" with no child element of that name yields an Operation that only
		/// records the reference "x", whereas a child element is parsed in full. When both are
		/// present, the child element is used.
		/// </summary>
		public static IOperation? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
		{
      if (parentXElem is null)
      {
        // A missing parent gives null before XmiElement.Load is called.
        return null;
      }
			// When XmiElement.Load returns an IOperation, that object is returned unchanged and
			// none of the branches below run.
			IOperation? xobj = XmiElement.Load(file, owner, parentXElem, name) as IOperation;
			if (xobj is null)
			{
				// Neither a child element nor an attribute carries this name, so there is nothing
				// to build and the caller receives null.
				if (parentXElem.Element(name) is null &&
					parentXElem.Attribute(name) is null)
				{
					return null;
				}

				// owner is passed with the null-forgiving operator, so a null owner reaches the
				// constructor unchanged.
				xobj = new Operation(file, owner!);
				if (parentXElem.Element(name) is null &&
					parentXElem.Attribute(name) is not null)
				{
					// The attribute value is handed to SetReferenceFromAttribute instead of being
					// parsed, so the properties of this new object stay at their defaults.
					xobj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((Operation)xobj).LoadContent(parentXElem.Element(name));
				}
      }
			return xobj;
		}

		/// <summary>
		/// Loads an operation from the element itself rather than from a named child; unlike the
		/// other overload it never returns null for a non-null xelem, because it falls back to
		/// building and filling a new Operation.
		/// </summary>
		public static IOperation? Load(XmiFile file, XmiElement? owner, XElement xelem)
		{
      if (xelem is null)
      {
        return null;
      }
			// Same reuse as the other overload: an IOperation from XmiElement.Load is returned as
			// is, and LoadContent is not run on it.
			IOperation? xobj = XmiElement.Load(file, owner, xelem) as IOperation;
			if (xobj is null)
			{
				xobj = new Operation(file, owner!);
				((Operation)xobj).LoadContent(xelem);
			}
			return xobj;
		}

		/// <summary>
		/// Does nothing for a null element. Otherwise base content is read first, then every
		/// operation property; each property read is independent of the others, so their order only
		/// changes the order in which nested elements are created.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem is null)
			{
				return;
			}

			// From base class

			base.LoadContent(xelem);

			// Local implementation

			BodyCondition = Constraint.Load(File, this, xelem, "bodyCondition");
			// Each nested Load receives this operation as its owner, so the loaded class,
			// datatype, interface and similar elements are parented here rather than to the
			// caller's owner.
			Class = Uml.Class.Load(File, this, xelem, "class");
			Datatype = DataType.Load(File, this, xelem, "datatype");
			Interface = Uml.Interface.Load(File, this, xelem, "interface");
			// GetAttributeOrElementValue accepts the flag as either an attribute or a child
			// element, so files that SaveContent writes, with flags as attributes, load back the
			// same way.
			IsOrdered = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isOrdered"));
			IsQuery = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isQuery"));
			IsUnique = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isUnique"));
			Lower = Parsers.ParseIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "lower"), 0);
			// LoadList calls the lambda for the entries named "ownedParameter", and each lambda
			// uses the three-argument Load on the element itself.
			OwnedParameter = LoadList<IParameter>(File, this, xelem, "ownedParameter", (file, parent, elem) => Uml.Parameter.Load(file, parent, elem) );
			Postcondition = LoadList<IConstraint>(File, this, xelem, "postcondition", (file, parent, elem) => Uml.Constraint.Load(file, parent, elem) );
			Precondition = LoadList<IConstraint>(File, this, xelem, "precondition", (file, parent, elem) => Uml.Constraint.Load(file, parent, elem) );
			RaisedException = LoadList<IType>(File, this, xelem, "raisedException", (file, parent, elem) => Uml.Type.Load(file, parent, elem) );
			// Redefined operations are read by the three-argument Operation.Load, so nested
			// operations reuse the same load-or-build logic as this one.
			RedefinedOperation = LoadList<IOperation>(File, this, xelem, "redefinedOperation", (file, parent, elem) => Operation.Load(file, parent, elem) );
			TemplateParameter = OperationTemplateParameter.Load(File, this, xelem, "templateParameter");
			Type = Uml.Type.Load(File, this, xelem, "type");
			// Unlike Lower, Upper goes through ParseNullableIntInvariant and has no fallback
			// argument, which keeps "no value" separate from 0.
			Upper = Parsers.ParseNullableIntInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "upper"));

			// From IOperation

			OwnedTemplateSignature = TemplateSignature.Load(File, this, xelem, "ownedTemplateSignature");
			TemplateBinding = LoadList<ITemplateBinding>(File, this, xelem, "templateBinding", (file, parent, elem) => Uml.TemplateBinding.Load(file, parent, elem) );
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			// Concurrency is loaded as an object under the name "concurrency" and saved with a
			// null check, so a missing value stays null and is skipped on save.
			Concurrency = CallConcurrencyKind.Load(File, this, xelem, "concurrency");
			IsAbstract = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isAbstract"));
			Method = LoadList<IBehavior>(File, this, xelem, "method", (file, parent, elem) => Behavior.Load(file, parent, elem) );
			OwnedParameterSet = LoadList<IParameterSet>(File, this, xelem, "ownedParameterSet", (file, parent, elem) => Uml.ParameterSet.Load(file, parent, elem) );

			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Uml.Comment.Load(file, parent, elem) );
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem) );
			// Owner is read from the XML like any other property; it is not set from the owner
			// argument given to Load.
			Owner = RedefinableElement.Load(File, this, xelem, "owner");

			FeaturingClassifier = Classifier.Load(File, this, xelem, "featuringClassifier");
			IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));

			ElementImport = LoadList<IElementImport>(File, this, xelem, "elementImport", (file, parent, elem) => Uml.ElementImport.Load(file, parent, elem) );
			ImportedMember = LoadList<IPackageableElement>(File, this, xelem, "importedMember", (file, parent, elem) => PackageableElement.Load(file, parent, elem) );
			Member = LoadList<INamedElement>(File, this, xelem, "member", (file, parent, elem) => NamedElement.Load(file, parent, elem) );
			OwnedMember = LoadList<INamedElement>(File, this, xelem, "ownedMember", (file, parent, elem) => NamedElement.Load(file, parent, elem) );
			OwnedRule = LoadList<IConstraint>(File, this, xelem, "ownedRule", (file, parent, elem) => Uml.Constraint.Load(file, parent, elem) );
			PackageImport = LoadList<IPackageImport>(File, this, xelem, "packageImport", (file, parent, elem) => Uml.PackageImport.Load(file, parent, elem) );

			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem) );
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem) );

			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem) );
			// Name and QualifiedName are plain strings read from an attribute or a child element,
			// not nested elements.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
		}

		/// <summary>
		/// Writes content for an element whose start tag is already open. The flags must come
		/// first, because XmlTextWriter accepts attributes only while the start tag is open and
		/// throws InvalidOperationException once any child element has been written.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// The private fields are read here instead of the properties; both hold the same value
			// because the properties only forward to them.
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
			xw.WriteAttributeString("isQuery", XmlUtils.BooleanToString(_isQuery));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));

			xw.WriteAttributeString("isAbstract", XmlUtils.BooleanToString(_isAbstract));

			xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));

			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));

			// Base content goes after this class's attributes and before its child elements.
			base.SaveContent(xw);

			// Local implementation

			BodyCondition?.Save(xw, "bodyCondition");
			Class?.Save(xw, "class");
			Datatype?.Save(xw, "datatype");
			Interface?.Save(xw, "interface");
			// Invariant culture keeps the digits and minus sign the same on every machine,
			// matching ParseIntInvariant on load; for example, -1 is written as "-1".
			xw.WriteElementString("lower", Lower.ToString(System.Globalization.CultureInfo.InvariantCulture));
			// SaveArray is called for every list property with the element name that LoadContent
			// uses for it.
			SaveArray(xw, "ownedParameter", OwnedParameter);
			SaveArray(xw, "postcondition", Postcondition);
			SaveArray(xw, "precondition", Precondition);
			SaveArray(xw, "raisedException", RaisedException);
			SaveArray(xw, "redefinedOperation", RedefinedOperation);
			TemplateParameter?.Save(xw, "templateParameter");
			Type?.Save(xw, "type");
			// Upper is written only when it has a value, so a null Upper round-trips as null
			// rather than as 0.
			if (Upper.HasValue)
			{
        xw.WriteElementString("upper", Upper.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			}

			// From IOperation

			OwnedTemplateSignature?.Save(xw, "ownedTemplateSignature");
			SaveArray(xw, "templateBinding", TemplateBinding);
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			Concurrency?.Save(xw, "concurrency");
			SaveArray(xw, "method", Method);
			SaveArray(xw, "ownedParameterSet", OwnedParameterSet);

			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");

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
			// QualifiedName is written only when it is set, which keeps a null value from being
			// saved and then read back as present.
			if (QualifiedName is not null)
			{
        xw.WriteElementString("qualifiedName", QualifiedName);
      }
      Visibility?.Save(xw, "visibility");
		}
	}
}
