/*
 * Models a UML connector as it is read from and written back to XMI. It holds the connector's
 * contract behaviors, its ends, kind and type association, plus the feature, redefinable,
 * named-element and ownership data. The static Load overloads first try XmiElement.Load and build
 * a new Connector only when that yields nothing usable as an IConnector. The new connector is
 * either a bare reference taken from an attribute or is parsed from a child element through
 * LoadContent. LoadContent fills each field from the XML, and SaveContent writes the stored values
 * out again, so the two must change together when a property is added.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Connector
	/// </summary>
	public class Connector: XmiElement, IConnector
	{

		#region Fields

		/// <summary>
		/// List fields start as empty lists rather than null, so a connector that has only been
		/// constructed can be iterated or saved before LoadContent runs. LoadContent then replaces
		/// each list with whatever LoadList returns.
		/// </summary>
		private List<IBehavior> _contract = new List<IBehavior>();
		private List<IConnectorEnd> _end = new List<IConnectorEnd>();
		private ConnectorKind _kind;
		private List<IConnector> _redefinedConnector = new List<IConnector>();
		private IAssociation _type;

		private IClassifier _featuringClassifier;
		private bool _isStatic;

		private bool _isLeaf;
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();

		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;

		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#endregion


		#region Construction

		/// <summary>
		/// This constructor is internal so that instances come from the Load overloads. It sets the
		/// XmiType tag to UmlConnector before any content is read.
		/// </summary>
		internal Connector(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlConnector;
		}


		/// <summary>
		/// Resolves the connector stored under a named child element or attribute of parentXElem.
		/// When XmiElement.Load gives nothing usable, there are three cases. If neither a child nor
		/// an attribute exists, the result is null. If only the attribute exists, the new connector
		/// becomes a reference built from the attribute's value, so type="c1" gives a reference to
		/// c1. Otherwise the child element is parsed in full, even when an attribute of the same
		/// name is also present.
		/// </summary>
		public static IConnector Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			IConnector elem = XmiElement.Load(file, owner, parentXElem, name) as IConnector;

			if (elem == null)
			{
				// Check to see if the element exists but isn't used
				if (parentXElem.Element(name) == null
					&& parentXElem.Attribute(name) == null)
				{
					return null;
				}

				elem = new Connector(file, owner);
				if (parentXElem.Element(name) == null
					&& parentXElem.Attribute(name) != null)
				{
					elem.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((Connector)elem).LoadContent(parentXElem.Element(name));
				}
			}
			return elem;
		}


		/// <summary>
		/// Used for list items, where xelem is the connector element itself rather than its parent.
		/// A null element gives null, and if the base loader returns nothing, the whole of xelem is
		/// parsed into a new connector.
		/// </summary>
		public static IConnector Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			IConnector elem = XmiElement.Load(file, owner, xelem) as IConnector;

			if (elem == null)
			{
				elem = new Connector(file, owner);
				((Connector)elem).LoadContent(xelem);
			}
			return elem;
		}


		/// <summary>
		/// Base content is read first. Then each property is filled from an attribute or child
		/// element of the same name, in the same grouping that SaveContent uses.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);

			// Each list is built by LoadList with a per-item factory, so End items become
			// ConnectorEnd instances parented to this connector.
			Contract = LoadList<IBehavior>(File, this, xelem, "contract", (file, parent, elem) => { return Behavior.Load(file, parent, elem); });
			End = LoadList<IConnectorEnd>(File, this, xelem, "end", (file, parent, elem) => { return ConnectorEnd.Load(file, parent, elem); });
			// Kind is matched against the registered ConnectorKind names. An absent or
			// unrecognised value leaves Kind null, and SaveContent then writes no kind element.
			Kind = ConnectorKind.Load(File, this, xelem, "kind");
			// Redefined connectors reuse this class's single-element Load overload, so nested
			// connectors are parsed exactly like this one.
			RedefinedConnector = LoadList<IConnector>(File, this, xelem, "redefinedConnector", (file, parent, elem) => { return Load(file, parent, elem); });
			Type = Association.Load(File, this, xelem, "type");

			FeaturingClassifier = Classifier.Load(File, this, xelem, "featuringClassifier");
			IsStatic = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isStatic"));

			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });

			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			// The global:: path is required because inside this class the bare name Namespace
			// binds to the Namespace property, not to the type.
			Namespace = global::ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");

			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		#endregion


		#region IConnector implementation

		public List<IBehavior> Contract
		{
			get { return _contract; }
			set { _contract = value; }
		}


		public List<IConnectorEnd> End
		{
			get { return _end; }
			set { _end = value; }
		}


		public ConnectorKind Kind
		{
			get { return _kind; }
			set { _kind = value; }
		}


		public List<IConnector> RedefinedConnector
		{
			get { return _redefinedConnector; }
			set { _redefinedConnector = value; }
		}


		public IAssociation Type
		{
			get { return _type; }
			set { _type = value; }
		}


		/// <summary>
		/// Explicit interface members forward to the public properties. Callers going through
		/// IFeature, IRedefinableElement, INamedElement or IElement therefore share one backing
		/// field with direct callers.
		/// </summary>
		IClassifier IFeature.FeaturingClassifier
		{
			get { return FeaturingClassifier; }
			set { FeaturingClassifier = value; }
		}
		public IClassifier FeaturingClassifier
		{
			get { return _featuringClassifier; }
			set { _featuringClassifier = value; }
		}


		bool IFeature.IsStatic
		{
			get { return IsStatic; }
			set { IsStatic = value; }
		}
		public bool IsStatic
		{
			get { return _isStatic; }
			set { _isStatic = value; }
		}


		bool IRedefinableElement.IsLeaf
		{
			get { return IsLeaf; }
			set { IsLeaf = value; }
		}
		public bool IsLeaf
		{
			get { return _isLeaf; }
			set { _isLeaf = value; }
		}


		List<IRedefinableElement> IRedefinableElement.RedefinedElement
		{
			get { return RedefinedElement; }
			set { RedefinedElement = value; }
		}
		public List<IRedefinableElement> RedefinedElement
		{
			get { return _redefinedElement; }
			set { _redefinedElement = value; }
		}


		List<IClassifier> IRedefinableElement.RedefinitionContext
		{
			get { return RedefinitionContext; }
			set { RedefinitionContext = value; }
		}
		public List<IClassifier> RedefinitionContext
		{
			get { return _redefinitionContext; }
			set { _redefinitionContext = value; }
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get { return ClientDependency; }
			set { ClientDependency = value; }
		}
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set { _clientDependency = value; }
		}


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
		public IStringExpression NameExpression
		{
			get { return _nameExpression; }
			set { _nameExpression = value; }
		}


		INamespace INamedElement.Namespace
		{
			get { return Namespace; }
			set { Namespace = value; }
		}
		public INamespace Namespace
		{
			get { return _namespace; }
			set { _namespace = value; }
		}


		string INamedElement.QualifiedName
		{
			get { return QualifiedName; }
			set { QualifiedName = value; }
		}
		public string QualifiedName
		{
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}


		VisibilityKind INamedElement.Visibility
		{
			get { return Visibility; }
			set { Visibility = value; }
		}
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}

		List<IComment> IElement.OwnedComment
		{
			get { return OwnedComment; }
			set { OwnedComment = value; }
		}
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set { _ownedComment = value; }
		}


		List<IRedefinableElement> IElement.OwnedElement
		{
			get { return OwnedElement; }
			set { OwnedElement = value; }
		}
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set { _ownedElement = value; }
		}


		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		#endregion


		#region Saving

		/// <summary>
		/// The isStatic and isLeaf attributes must come before base.SaveContent, because
		/// XmlTextWriter accepts attributes only while the start tag is still open. Once any child
		/// content is written, a later WriteAttributeString throws.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isStatic", XmlUtils.BooleanToString(_isStatic));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);

			// Lists go through SaveArray under their XMI names. Single references are written only
			// when non-null, so a null Kind, Type or Owner simply produces no element.
			SaveArray(xw, "contract", Contract);
			SaveArray(xw, "end", End);
			Kind?.Save(xw, "kind");
			SaveArray(xw, "redefinedConnector", RedefinedConnector);
			Type?.Save(xw, "type");

			FeaturingClassifier?.Save(xw, "featuringClassifier");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);

			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is written as a child element, not an attribute, and is skipped
			// entirely when null.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			Visibility?.Save(xw, "visibility");

			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
		#endregion
	}
}
