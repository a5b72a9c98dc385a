/*
 * Represents a UML port that is read from and written back to an XMI document, holding the
 * property, multiplicity, feature, deployment and redefinition members that its interfaces
 * require. Each member is stored in one private field behind a public property, and each explicit
 * interface implementation only forwards to that public property, so every view of the object
 * reads and writes the same storage. The static Load overloads either take an IPort that the base
 * loader already produced or build a new Port and fill it through LoadContent, which runs the base
 * loading first and then reads each member under its XMI name. SaveContent goes the other way: it
 * writes the boolean flags as attributes before the base content and then writes the references,
 * lists and numbers as child elements.
 */
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements.Uml;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Many of the interfaces listed here declare members with the same names, so most members
	/// appear twice: once as a public property and once as an explicit implementation that forwards
	/// to it.
	/// </summary>
	public class Port : XmiElement, IPort, IProperty, IConnectableElement, ITypedElement, INamedElement, IElement, IXmiElement, IParameterableElement, IDeploymentTarget, IStructuralFeature, IMultiplicityElement, IFeature, IRedefinableElement
	{
		/// <summary>
		/// Boolean fields without an initializer start as false, and LoadContent overwrites every
		/// one of them when a port is read from XMI.
		/// </summary>
		private bool _isBehavior;
		public bool IsBehavior { get { return _isBehavior; } set { _isBehavior = value; } }
		private bool _isConjugated;
		public bool IsConjugated { get { return _isConjugated; } set { _isConjugated = value; } }
		/// <summary>
		/// Starts as true, not false. LoadContent passes the same true as the second argument to
		/// GetBoolean for isService, so a port built in code and a port read from XMI start from
		/// the same value.
		/// </summary>
		private bool _isService = true;
		public bool IsService { get { return _isService; } set { _isService = value; } }
		private IProtocolStateMachine _protocol;
		public IProtocolStateMachine Protocol { get { return _protocol; } set { _protocol = value; } }
		/// <summary>
		/// List members start as empty lists rather than null, so code can add items to a freshly
		/// constructed Port. Their setters replace the whole list object, and LoadContent does this
		/// for every list, so references to the old list stop following the port.
		/// </summary>
		private List<IInterface> _provided = new List<IInterface>();
		public List<IInterface> Provided { get { return _provided; } set { _provided = value; } }
		private List<IPort> _redefinedPort = new List<IPort>();
		public List<IPort> RedefinedPort { get { return _redefinedPort; } set { _redefinedPort = value; } }
		private List<IInterface> _required = new List<IInterface>();
		public List<IInterface> Required { get { return _required; } set { _required = value; } }
		private AggregationKind _aggregation;
		public AggregationKind Aggregation { get { return _aggregation; } set { _aggregation = value; } }
		/// <summary>
		/// Explicit implementations like this one keep no state of their own. They forward to the
		/// public property, so a value set through IProperty is visible through Port, and a value
		/// set through Port is visible through IProperty.
		/// </summary>
		AggregationKind IProperty.Aggregation
		{
			get
			{
				return Aggregation;
			}
			set
			{
				Aggregation = value;
			}
		}
		private IAssociation _association;
		public IAssociation Association { get { return _association; } set { _association = value; } }
		IAssociation IProperty.Association
		{
			get
			{
				return this.Association;
			}
			set
			{
				this.Association = value;
			}
		}
		private IProperty _associationEnd;
		public IProperty AssociationEnd { get { return _associationEnd; } set { _associationEnd = value; } }
		IProperty IProperty.AssociationEnd
		{
			get
			{
				return AssociationEnd;
			}
			set
			{
				AssociationEnd = value;
			}
		}
		private IClass _class;
		public IClass Class { get { return _class; } set { _class = value; } }
		IClass IProperty.Class
		{
			get
			{
				return this.Class;
			}
			set
			{
				this.Class = value;
			}
		}
		private IDataType _datatype;
		public IDataType Datatype { get { return _datatype; } set { _datatype = value; } }
		IDataType IProperty.Datatype
		{
			get
			{
				return Datatype;
			}
			set
			{
				Datatype = value;
			}
		}
		private IValueSpecification _defaultValue;
		public IValueSpecification DefaultValue { get { return _defaultValue; } set { _defaultValue = value; } }
		IValueSpecification IProperty.DefaultValue
		{
			get
			{
				return DefaultValue;
			}
			set
			{
				DefaultValue = value;
			}
		}
		private IInterface _interface;
		public IInterface Interface { get { return _interface; } set { _interface = value; } }
		IInterface IProperty.Interface
		{
			get
			{
				return this.Interface;
			}
			set
			{
				this.Interface = value;
			}
		}
		private bool _isComposite;
		public bool IsComposite { get { return _isComposite; } set { _isComposite = value; } }
		bool IProperty.IsComposite
		{
			get
			{
				return IsComposite;
			}
			set
			{
				IsComposite = value;
			}
		}
		private bool _isDerived;
		public bool IsDerived { get { return _isDerived; } set { _isDerived = value; } }
		bool IProperty.IsDerived
		{
			get
			{
				return IsDerived;
			}
			set
			{
				IsDerived = value;
			}
		}
		private bool _isDerivedUnion;
		public bool IsDerivedUnion { get { return _isDerivedUnion; } set { _isDerivedUnion = value; } }
		bool IProperty.IsDerivedUnion
		{
			get
			{
				return IsDerivedUnion;
			}
			set
			{
				IsDerivedUnion = value;
			}
		}
		private bool _isID;
		public bool IsID { get { return _isID; } set { _isID = value; } }
		bool IProperty.IsID
		{
			get
			{
				return IsID;
			}
			set
			{
				IsID = value;
			}
		}
		private IProperty _opposite;
		public IProperty Opposite { get { return _opposite; } set { _opposite = value; } }
		IProperty IProperty.Opposite
		{
			get
			{
				return Opposite;
			}
			set
			{
				Opposite = value;
			}
		}
		private IAssociation _owningAssociation;
		public IAssociation OwningAssociation { get { return _owningAssociation; } set { _owningAssociation = value; } }
		IAssociation IProperty.OwningAssociation
		{
			get
			{
				return OwningAssociation;
			}
			set
			{
				OwningAssociation = value;
			}
		}
		/// <summary>
		/// Qualifier, RedefinedProperty and SubsettedProperty are three separate lists that hold
		/// the same element type. LoadContent fills each one from its own XMI name, and SaveContent
		/// writes each one under that same name.
		/// </summary>
		private List<IProperty> _qualifier = new List<IProperty>();
		public List<IProperty> Qualifier { get { return _qualifier; } set { _qualifier = value; } }
		List<IProperty> IProperty.Qualifier
		{
			get
			{
				return Qualifier;
			}
			set
			{
				Qualifier = value;
			}
		}
		private List<IProperty> _redefinedProperty = new List<IProperty>();
		public List<IProperty> RedefinedProperty { get { return _redefinedProperty; } set { _redefinedProperty = value; } }
		List<IProperty> IProperty.RedefinedProperty
		{
			get
			{
				return RedefinedProperty;
			}
			set
			{
				RedefinedProperty = value;
			}
		}
		private List<IProperty> _subsettedProperty = new List<IProperty>();
		public List<IProperty> SubsettedProperty { get { return _subsettedProperty; } set { _subsettedProperty = value; } }
		List<IProperty> IProperty.SubsettedProperty
		{
			get
			{
				return SubsettedProperty;
			}
			set
			{
				SubsettedProperty = value;
			}
		}
		/// <summary>
		/// Holds the connector ends attached to this port. The port is reached through
		/// IConnectableElement.End as well as through this property, and both use the same list.
		/// </summary>
		private List<IConnectorEnd> _end = new List<IConnectorEnd>();
		public List<IConnectorEnd> End { get { return _end; } set { _end = value; } }
		List<IConnectorEnd> IConnectableElement.End
		{
			get
			{
				return End;
			}
			set
			{
				End = value;
			}
		}
		/// <summary>
		/// This one field backs both IConnectableElement.TemplateParameter and
		/// IParameterableElement.TemplateParameter, so assigning through either interface changes
		/// what the other returns.
		/// </summary>
		private IConnectableElementTemplateParameter _templateParameter;
		public IConnectableElementTemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }
		IConnectableElementTemplateParameter IConnectableElement.TemplateParameter
		{
			get
			{
				return this.TemplateParameter;
			}
			set
			{
				this.TemplateParameter = value;
			}
		}
		private List<IPackageableElement> _deployedElement = new List<IPackageableElement>();
		public List<IPackageableElement> DeployedElement { get { return _deployedElement; } set { _deployedElement = value; } }
		List<IPackageableElement> IDeploymentTarget.DeployedElement
		{
			get
			{
				return DeployedElement;
			}
			set
			{
				DeployedElement = value;
			}
		}
		private List<IDeployment> _deployment = new List<IDeployment>();
		public List<IDeployment> Deployment { get { return _deployment; } set { _deployment = value; } }
		List<IDeployment> IDeploymentTarget.Deployment
		{
			get
			{
				return this.Deployment;
			}
			set
			{
				this.Deployment = value;
			}
		}
		private bool _isReadOnly;
		public bool IsReadOnly { get { return _isReadOnly; } set { _isReadOnly = value; } }
		bool IStructuralFeature.IsReadOnly
		{
			get
			{
				return IsReadOnly;
			}
			set
			{
				IsReadOnly = value;
			}
		}
		private IType _type;
		public IType Type { get { return _type; } set { _type = value; } }
		IType ITypedElement.Type
		{
			get
			{
				return this.Type;
			}
			set
			{
				this.Type = value;
			}
		}
		private ITemplateParameter _owningTemplateParameter;
		public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get
			{
				return OwningTemplateParameter;
			}
			set
			{
				OwningTemplateParameter = value;
			}
		}
		/// <summary>
		/// The wider ITemplateParameter view shares _templateParameter. Its setter casts to
		/// IConnectableElementTemplateParameter, so a null value is stored as null, while a
		/// non-null value of any other template parameter type throws InvalidCastException.
		/// </summary>
		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get
			{
				return this.TemplateParameter;
			}
			set
			{
				this.TemplateParameter = (IConnectableElementTemplateParameter)value;
			}
		}
		private List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
		List<IDependency> INamedElement.ClientDependency
		{
			get
			{
				return ClientDependency;
			}
			set
			{
				ClientDependency = value;
			}
		}
		/// <summary>
		/// This member has no field in this class. It forwards to the inherited Name, which
		/// LoadContent assigns from the "name" value.
		/// </summary>
		string INamedElement.Name
		{
			get
			{
				return Name;
			}
			set
			{
				Name = value;
			}
		}
		private IStringExpression _nameExpression;
		public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
		IStringExpression INamedElement.NameExpression
		{
			get
			{
				return NameExpression;
			}
			set
			{
				NameExpression = value;
			}
		}
		private INamespace _namespace;
		public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
		INamespace INamedElement.Namespace
		{
			get
			{
				return this.Namespace;
			}
			set
			{
				this.Namespace = value;
			}
		}
		private string _qualifiedName;
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
		string INamedElement.QualifiedName
		{
			get
			{
				return QualifiedName;
			}
			set
			{
				QualifiedName = value;
			}
		}
		private VisibilityKind _visibility;
		public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
		VisibilityKind INamedElement.Visibility
		{
			get
			{
				return Visibility;
			}
			set
			{
				Visibility = value;
			}
		}
		private List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
		List<IComment> IElement.OwnedComment
		{
			get
			{
				return OwnedComment;
			}
			set
			{
				OwnedComment = value;
			}
		}
		/// <summary>
		/// OwnedElement and Owner are typed as IRedefinableElement here, and LoadContent loads them
		/// through RedefinableElement.Load to match.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
		List<IRedefinableElement> IElement.OwnedElement
		{
			get
			{
				return OwnedElement;
			}
			set
			{
				OwnedElement = value;
			}
		}
		private IRedefinableElement _owner;
		public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
		IRedefinableElement IElement.Owner
		{
			get
			{
				return Owner;
			}
			set
			{
				Owner = value;
			}
		}
		private bool _isOrdered;
		public bool IsOrdered { get { return _isOrdered; } set { _isOrdered = value; } }
		bool IMultiplicityElement.IsOrdered
		{
			get
			{
				return IsOrdered;
			}
			set
			{
				IsOrdered = value;
			}
		}
		/// <summary>
		/// Starts as true, like _isService, and LoadContent passes true to GetBoolean for isUnique
		/// in the same way.
		/// </summary>
		private bool _isUnique = true;
		public bool IsUnique { get { return _isUnique; } set { _isUnique = value; } }
		bool IMultiplicityElement.IsUnique
		{
			get
			{
				return IsUnique;
			}
			set
			{
				IsUnique = value;
			}
		}
		/// <summary>
		/// Starts at 0, and LoadContent passes 0 to ParseIntInvariant. SaveContent writes this
		/// value on every save, even when it is 0.
		/// </summary>
		private int _lower;
		public int Lower { get { return _lower; } set { _lower = value; } }
		int IMultiplicityElement.Lower
		{
			get
			{
				return Lower;
			}
			set
			{
				Lower = value;
			}
		}
		private IValueSpecification _lowerValue;
		public IValueSpecification LowerValue { get { return _lowerValue; } set { _lowerValue = value; } }
		IValueSpecification IMultiplicityElement.LowerValue
		{
			get
			{
				return LowerValue;
			}
			set
			{
				LowerValue = value;
			}
		}
		/// <summary>
		/// A nullable int, unlike Lower. A null value makes SaveContent leave out the upper element
		/// completely, while a value such as 3 is written as the text "3".
		/// </summary>
		private int? _upper;
		public int? Upper { get { return _upper; } set { _upper = value; } }
		int? IMultiplicityElement.Upper
		{
			get
			{
				return Upper;
			}
			set
			{
				Upper = value;
			}
		}
		private IValueSpecification _upperValue;
		public IValueSpecification UpperValue { get { return _upperValue; } set { _upperValue = value; } }
		IValueSpecification IMultiplicityElement.UpperValue
		{
			get
			{
				return UpperValue;
			}
			set
			{
				UpperValue = value;
			}
		}
		private IClassifier _featuringClassifier;
		public IClassifier FeaturingClassifier { get { return _featuringClassifier; } set { _featuringClassifier = value; } }
		IClassifier IFeature.FeaturingClassifier
		{
			get
			{
				return FeaturingClassifier;
			}
			set
			{
				FeaturingClassifier = value;
			}
		}
		private bool _isStatic;
		public bool IsStatic { get { return _isStatic; } set { _isStatic = value; } }
		bool IFeature.IsStatic
		{
			get
			{
				return IsStatic;
			}
			set
			{
				IsStatic = value;
			}
		}
		private bool _isLeaf;
		public bool IsLeaf { get { return _isLeaf; } set { _isLeaf = value; } }
		bool IRedefinableElement.IsLeaf
		{
			get
			{
				return IsLeaf;
			}
			set
			{
				IsLeaf = value;
			}
		}
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> RedefinedElement { get { return _redefinedElement; } set { _redefinedElement = value; } }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get
			{
				return RedefinedElement;
			}
			set
			{
				RedefinedElement = value;
			}
		}
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		public List<IClassifier> RedefinitionContext { get { return _redefinitionContext; } set { _redefinitionContext = value; } }
		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get
			{
				return RedefinitionContext;
			}
			set
			{
				RedefinitionContext = value;
			}
		}

		/// <summary>
		/// Internal, so code outside the assembly obtains ports through the static Load overloads.
		/// The constructor tags the element as a UML port on XmiType before any content is loaded.
		/// </summary>
		internal Port(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlPort;
		}

		/// <summary>
		/// Resolves the member called name under parentXElem. It returns whatever the base loader
		/// gives back when that result is an IPort. Otherwise it builds a Port from a child element
		/// of that name, or from an attribute of that name that holds a reference. The result is
		/// null when parentXElem is null or when neither form is present.
		/// </summary>
		public static new IPort Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// The "as" cast turns a base result that is not an IPort into null, so that case falls
			// through to building a new Port in the same way as a missing result.
			IPort item = XmiElement.Load(file, owner, parentXElem, name) as IPort;
			if (item == null)
			{
				// Returns null before any Port is constructed, so an absent member creates no
				// object.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;

				item = new Port(file, owner);
				// An attribute is used only when no child element exists. For example, if both
				// <protocol> and protocol="x" are present, the element branch runs and the
				// attribute is ignored. If only the attribute is present, its value becomes a
				// reference through SetReferenceFromAttribute and no content is loaded.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					item.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else ((Port)item).LoadContent(parentXElem.Element(name));
			}
			return item;
		}

		/// <summary>
		/// Overload for callers that already hold the port's own element, for example each item
		/// that LoadList hands to a per-item lambda. It makes no name lookup: the base loader's
		/// IPort result wins, and otherwise a new Port is filled from xelem.
		/// </summary>
		public static new IPort Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			IPort item = XmiElement.Load(file, owner, xelem) as IPort;
			if (item == null)
			{
				item = new Port(file, owner);
				((Port)item).LoadContent(xelem);
			}
			return item;
		}

		/// <summary>
		/// Fills every member from xelem. A null element returns before anything is assigned, so
		/// the port keeps its current values. Each scalar is read through
		/// GetAttributeOrElementValue, and each reference or list is read through the matching
		/// type's Load, with this port as the owner.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// Runs before the port's own members, so inherited state is set first. Any inherited
			// member that is assigned again below, such as Name, ends with the value from the line
			// further down.
			base.LoadContent(xelem);

			IsBehavior = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isBehavior"));
			IsConjugated = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isConjugated"));
			// Passes true as the second argument, the same value as the _isService initializer.
			// isUnique below is handled in the same way.
			IsService = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isService"), true);
			Protocol = ProtocolStateMachine.Load(File, this, xelem, "protocol");
			// Provided, Required and Interface all go through Interface.Load, and the full
			// namespace is written out so that these calls are not resolved to this class's own
			// Interface property.
			Provided = LoadList(File, this, xelem, "provided", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Interface.Load(file, parent, elem));
			// Loads redefined ports with this class's element-based Load overload, so a nested
			// port is built in the same way as a top-level one.
			RedefinedPort = LoadList(File, this, xelem, "redefinedPort", (file, parent, elem) => Port.Load(file, parent, elem));
			Required = LoadList(File, this, xelem, "required", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Interface.Load(file, parent, elem));
			Aggregation = AggregationKind.Load(File, this, xelem, "aggregation");
			Association = ElleRen.Core.Xmi.Elements.Uml.Association.Load(File, this, xelem, "association");
			AssociationEnd = Property.Load(File, this, xelem, "associationEnd");
			Class = ElleRen.Core.Xmi.Elements.Uml.Class.Load(File, this, xelem, "class");
			Datatype = DataType.Load(File, this, xelem, "datatype");
			DefaultValue = ValueSpecification.Load(File, this, xelem, "defaultValue");
			Interface = ElleRen.Core.Xmi.Elements.Uml.Interface.Load(File, this, xelem, "interface");
			IsComposite = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isComposite"));
			IsDerived = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isDerived"));
			IsDerivedUnion = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isDerivedUnion"));
			IsID = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isID"));
			Opposite = Property.Load(File, this, xelem, "opposite");
			OwningAssociation = ElleRen.Core.Xmi.Elements.Uml.Association.Load(File, this, xelem, "owningAssociation");
			Qualifier = LoadList(File, this, xelem, "qualifier", (file, parent, elem) => Property.Load(file, parent, elem));
			RedefinedProperty = LoadList(File, this, xelem, "redefinedProperty", (file, parent, elem) => Property.Load(file, parent, elem));
			SubsettedProperty = LoadList(File, this, xelem, "subsettedProperty", (file, parent, elem) => Property.Load(file, parent, elem));
			End = LoadList(File, this, xelem, "end", (file, parent, elem) => ConnectorEnd.Load(file, parent, elem));
			TemplateParameter = ConnectableElementTemplateParameter.Load(File, this, xelem, "templateParameter");
			DeployedElement = LoadList(File, this, xelem, "deployedElement", (file, parent, elem) => PackageableElement.Load(file, parent, elem));
			Deployment = LoadList(File, this, xelem, "deployment", (file, parent, elem) => ElleRen.Core.Xmi.Elements.Uml.Deployment.Load(file, parent, elem));
			IsReadOnly = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isReadOnly"));
			Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
			OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			IsOrdered = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isOrdered"));
			IsUnique = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isUnique"), true);
			// Lower gets 0 passed as the second argument to ParseIntInvariant, while Upper below
			// is parsed as a nullable int with no such argument. This matches the int and int?
			// types of the two fields.
			Lower = Parsers.ParseIntInvariant(xelem.GetAttributeOrElementValue("lower"), 0);
			LowerValue = ValueSpecification.Load(File, this, xelem, "lowerValue");
			Upper = Parsers.ParseNullableIntInvariant(xelem.GetAttributeOrElementValue("upper"));
			UpperValue = ValueSpecification.Load(File, this, xelem, "upperValue");
			FeaturingClassifier = Classifier.Load(File, this, xelem, "featuringClassifier");
			IsStatic = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isStatic"));
			IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
			RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
		}

		/// <summary>
		/// Writes this port's content to xw. The boolean flags go out as attributes before anything
		/// that writes a child element. After them come the base content, the references, the lists
		/// and the multiplicity numbers, mostly in the order that LoadContent reads them.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmlTextWriter accepts attributes only before any child content of the current
			// element, so all twelve flags are written here first. Writing them after an element
			// would throw InvalidOperationException.
			xw.WriteAttributeString("isBehavior", XmlUtils.BooleanToString(_isBehavior));
			xw.WriteAttributeString("isConjugated", XmlUtils.BooleanToString(_isConjugated));
			xw.WriteAttributeString("isService", XmlUtils.BooleanToString(_isService));
			xw.WriteAttributeString("isComposite", XmlUtils.BooleanToString(_isComposite));
			xw.WriteAttributeString("isDerived", XmlUtils.BooleanToString(_isDerived));
			xw.WriteAttributeString("isDerivedUnion", XmlUtils.BooleanToString(_isDerivedUnion));
			xw.WriteAttributeString("isID", XmlUtils.BooleanToString(_isID));
			xw.WriteAttributeString("isReadOnly", XmlUtils.BooleanToString(_isReadOnly));
			xw.WriteAttributeString("isOrdered", XmlUtils.BooleanToString(_isOrdered));
			xw.WriteAttributeString("isUnique", XmlUtils.BooleanToString(_isUnique));
			xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			// Called only after the port's own attributes are written, so base content follows
			// them in the output.
			base.SaveContent(xw);
			((IXmiElement)Protocol)?.Save(xw, "protocol");
			SaveArray(xw, "provided", Provided);
			SaveArray(xw, "redefinedPort", RedefinedPort);
			SaveArray(xw, "required", Required);
			// Aggregation and Visibility are called directly without the IXmiElement cast, and ?.
			// still skips them when they are null.
			Aggregation?.Save(xw, "aggregation");
			((IXmiElement)Association)?.Save(xw, "association");
			((IXmiElement)AssociationEnd)?.Save(xw, "associationEnd");
			((IXmiElement)Class)?.Save(xw, "class");
			((IXmiElement)Datatype)?.Save(xw, "datatype");
			((IXmiElement)DefaultValue)?.Save(xw, "defaultValue");
			((IXmiElement)Interface)?.Save(xw, "interface");
			((IXmiElement)Opposite)?.Save(xw, "opposite");
			((IXmiElement)OwningAssociation)?.Save(xw, "owningAssociation");
			SaveArray(xw, "qualifier", Qualifier);
			SaveArray(xw, "redefinedProperty", RedefinedProperty);
			SaveArray(xw, "subsettedProperty", SubsettedProperty);
			SaveArray(xw, "end", End);
			((IXmiElement)TemplateParameter)?.Save(xw, "templateParameter");
			SaveArray(xw, "deployedElement", DeployedElement);
			SaveArray(xw, "deployment", Deployment);
			((IXmiElement)Type)?.Save(xw, "type");
			((IXmiElement)OwningTemplateParameter)?.Save(xw, "owningTemplateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement)Namespace)?.Save(xw, "namespace");
			// Plain strings are written as element text, but only when they are not null, so a
			// port without a qualified name writes no qualifiedName element.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement)Owner)?.Save(xw, "owner");
			// Uses the invariant culture so the number is written with plain digits, which
			// ParseIntInvariant reads back on the next load.
			xw.WriteElementString("lower", Lower.ToString(CultureInfo.InvariantCulture));
			((IXmiElement)LowerValue)?.Save(xw, "lowerValue");
			// Writes the upper element only when Upper has a value. A null Upper therefore
			// round-trips as a missing element, which is parsed as a nullable int when the port is
			// loaded again.
			if (Upper != null) xw.WriteElementString("upper", Upper.Value.ToString(CultureInfo.InvariantCulture));
			((IXmiElement)UpperValue)?.Save(xw, "upperValue");
			((IXmiElement)FeaturingClassifier)?.Save(xw, "featuringClassifier");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			// The redefinition lists are written last, matching the order in which LoadContent
			// reads them at its end.
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
		}

	}
}
