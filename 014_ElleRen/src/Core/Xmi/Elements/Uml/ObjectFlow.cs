using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;
using System.Xml.Linq;
using System.Collections.Generic;
using GarreTix.Common.Utils;
using System.Xml;


namespace ElleRen.Core.Xmi.Elements.Uml
{
	// CLASS - ObjectFlow


	/// <summary>
	/// Represents the UML class ObjectFlow.
	/// 
	/// path = UML::Activities::Activities::ObjectFlow
	/// </summary>
	public class ObjectFlow :
		XmiElement,
		// superclasses
		IObjectFlow
	{
		
		#region Constructor

		/// <summary>
		/// Create a new ObjectFlow.
		/// </summary>
		/// <param name="file">Owning file of this element</param>
		/// <param name="parent">Parent element.</param>
		internal ObjectFlow(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			// Set this element's type.
			XmiType = XmiType.UmlObjectFlow;
		}

		#endregion
		
		#region Static Methods

		/// <summary>
		/// Find and return the specified element within the parent.  If it doesn't exist, create it.
		/// </summary>
		/// <param name="file">Owning file of this element.</param>
		/// <param name="owner">Parent which owns this element.</param>
		/// <param name="parentXElem">Parent XElement which contains element with the specified name.</param>
		/// <param name="name">Name of child element to find.</param>
		/// <returns>XmiElement within parent by the specified name if it exists, null if not.</returns>
		public static IObjectFlow Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A null parent returns null before any lookup, so callers may pass an optional parent
			// straight through.
			if (parentXElem == null)
				return null;

			// An element loaded earlier is reused. If the loaded element is not an IObjectFlow,
			// the cast yields null and a new ObjectFlow is built below.
			IObjectFlow element = XmiElement.Load(file, owner, parentXElem, name) as IObjectFlow;
			if (element == null)
			{
				// With neither a child element nor an attribute of that name, nothing is created
				// and null is returned.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
					return null;

				element = new ObjectFlow(file, owner);
				// The attribute-only form is treated as a reference, not inline content. When both
				// an element and an attribute exist, the element wins and its content is loaded.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					// Only the attribute's string value is kept here. No child content is read for
					// this form.
					element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((ObjectFlow)element).LoadContent(parentXElem.Element(name));
				}
			}
			return element;
		}

		/// <summary>
		/// Find and return the XmiElement represented by the specified XElement.  If it can't be found, create it.
		/// </summary>
		/// <param name="file">Owning file of this element.</param>
		/// <param name="owner">Owning XmiElement of XElement to load.</param>
		/// <param name="xelem">XElement representing the ObjectFlow to find/create.</param>
		/// <returns>ObjectFlow - Pre-existing ObjectFlow if already loaded</returns>
		public static IObjectFlow Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			// A null XElement returns null, so a missing child can be passed through without a
			// check.
			if (xelem == null)
				return null;

			// See if this element has already been loaded.
			IObjectFlow element = XmiElement.Load(file, owner, xelem) as IObjectFlow;
			// A new instance is created only when no earlier load matched. Repeated loads of the
			// same XElement then return the element already loaded.
			if (element == null)
			{
				// Create a new element.
				element = new ObjectFlow(file, owner);
				((ObjectFlow)element).LoadContent(xelem);
			}
			return element;
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Load the content from XML.
		/// </summary>
		/// <param name="xelem">XElement containing data for this object.</param>
		protected override void LoadContent(System.Xml.Linq.XElement xelem)
		{
			// Verify XElement is acceptable.
			if( xelem == null )
			{
				// XElement is null, abort.
				return;
			}
			// The base class loads its content first, then this class loads its own properties.
			base.LoadContent(xelem);    // calls superclass LoadContent
			// --link xelem to object--
			this.IsMulticast = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isMulticast"));
			this.IsMultireceive = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isMultireceive"));
			this.Selection = Behavior.Load(this.File, this, xelem, "selection");
			this.Transformation = Behavior.Load(this.File, this, xelem, "transformation");
			// The type is fully qualified because, inside this class, Activity names the property,
			// not the type.
			this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(this.File, this, xelem, "activity");
			this.Guard = ValueSpecification.Load(this.File, this, xelem, "guard");
			// Each list entry is built by the given factory. The factory's Load returns null for a
			// null XElement.
			this.InGroup = LoadList<IActivityGroup>(this.File, this, xelem, "inGroup", (file, parent, elem) => { return ActivityGroup.Load(file, parent, elem); });
			this.InPartition = LoadList<IActivityPartition>(this.File, this, xelem, "inPartition", (file, parent, elem) => { return ActivityPartition.Load(file, parent, elem); });
			this.InStructuredNode = StructuredActivityNode.Load(this.File, this, xelem, "inStructuredNode");
			this.Interrupts = InterruptibleActivityRegion.Load(this.File, this, xelem, "interrupts");
			this.RedefinedEdge = LoadList<IActivityEdge>(this.File, this, xelem, "redefinedEdge", (file, parent, elem) => { return ActivityEdge.Load(file, parent, elem); });
			// Both endpoints are loaded through the general ActivityNode loader, not a specific
			// node subtype.
			this.Source = ActivityNode.Load(this.File, this, xelem, "source");
			this.Target = ActivityNode.Load(this.File, this, xelem, "target");
			this.Weight = ValueSpecification.Load(this.File, this, xelem, "weight");
			this.IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			this.RedefinedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "redefinedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			this.RedefinitionContext = LoadList<IClassifier>(this.File, this, xelem, "redefinitionContext", (file, parent, elem) => { return Classifier.Load(file, parent, elem); });
			this.ClientDependency = LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Dependency.Load(file, parent, elem); });
			// Name and QualifiedName are plain strings and may come from either an attribute or a
			// child element of that name.
			this.Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = StringExpression.Load(this.File, this, xelem, "nameExpression");
			// Namespace is fully qualified for the same reason as Activity: the property name
			// hides the type.
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.OwnedComment = LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Comment.Load(file, parent, elem); });
			// Owned elements and the owner are loaded through the RedefinableElement loader,
			// matching the declared property types.
			this.OwnedElement = LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return RedefinableElement.Load(file, parent, elem); });
			this.Owner = RedefinableElement.Load(this.File, this, xelem, "owner");
		}

		/// <summary>
		/// Save the content of this XmiElement
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// SaveContent parent class
			xw.WriteAttributeString("isMulticast", XmlUtils.BooleanToString(this._isMulticast));
			xw.WriteAttributeString("isMultireceive", XmlUtils.BooleanToString(this._isMultireceive));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
			// Own attributes are written before this call and child elements after it.
			// XmlTextWriter accepts attributes only while the start tag is still open, so moving
			// them below any element write would throw.
			base.SaveContent(xw);
			// SaveContent of this object
			((IXmiElement)this.Selection)?.Save(xw, "selection");
			((IXmiElement)this.Transformation)?.Save(xw, "transformation");
			((IXmiElement)this.Activity)?.Save(xw, "activity");
			((IXmiElement)this.Guard)?.Save(xw, "guard");
			// Each list is written under its UML property name, the same name LoadContent reads.
			this.SaveArray(xw, "inGroup", this.InGroup);
			this.SaveArray(xw, "inPartition", this.InPartition);
			((IXmiElement)this.InStructuredNode)?.Save(xw, "inStructuredNode");
			((IXmiElement)this.Interrupts)?.Save(xw, "interrupts");
			this.SaveArray(xw, "redefinedEdge", this.RedefinedEdge);
			((IXmiElement)this.Source)?.Save(xw, "source");
			((IXmiElement)this.Target)?.Save(xw, "target");
			((IXmiElement)this.Weight)?.Save(xw, "weight");
			this.SaveArray(xw, "redefinedElement", this.RedefinedElement);
			this.SaveArray(xw, "redefinitionContext", this.RedefinitionContext);
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			((IXmiElement)this.NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement)this.Namespace)?.Save(xw, "namespace");
			// QualifiedName is written as a child element and only when non-null. LoadContent
			// reads either an attribute or an element, so this form loads back.
			if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
			// VisibilityKind saves itself. A null value writes nothing.
			this.Visibility?.Save(xw, "visibility");
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			((IXmiElement)this.Owner)?.Save(xw, "owner");
		}

		#endregion


		#region Properties

		/// <summary>
		/// Property isMulticast : Boolean
		/// </summary>
		public bool IsMulticast { get { return this._isMulticast; } set { this._isMulticast = value; } }
		/// <summary>
		/// A flow built by the constructor without LoadContent keeps false for all three flags, and
		/// SaveContent always writes them as attributes.
		/// </summary>
		bool _isMulticast = false;

		/// <summary>
		/// Property isMultireceive : Boolean
		/// </summary>
		public bool IsMultireceive { get { return this._isMultireceive; } set { this._isMultireceive = value; } }
		bool _isMultireceive = false;

		/// <summary>
		/// Property selection : Behavior
		/// </summary>
		public IBehavior Selection { get { return this._selection; } set { this._selection = value; } }
		IBehavior _selection = null;

		/// <summary>
		/// Property transformation : Behavior
		/// </summary>
		public IBehavior Transformation { get { return this._transformation; } set { this._transformation = value; } }
		IBehavior _transformation = null;

		/// <summary>
		/// Property activity : Activity
		/// </summary>
		public IActivity Activity { get { return this._activity; } set { this._activity = value; } }
		IActivity _activity = null;

		/// <summary>
		/// Property guard : ValueSpecification
		/// </summary>
		public IValueSpecification Guard { get { return this._guard; } set { this._guard = value; } }
		IValueSpecification _guard = null;

		/// <summary>
		/// Property inGroup : ActivityGroup[]
		/// </summary>
		public List<IActivityGroup> InGroup { get { return this._inGroup; } set { this._inGroup = value; } }
		/// <summary>
		/// Lists start empty rather than null. The setter still accepts any value, including null,
		/// which replaces the empty default.
		/// </summary>
		List<IActivityGroup> _inGroup = new List<IActivityGroup>();

		/// <summary>
		/// Property inPartition : ActivityPartition[]
		/// </summary>
		public List<IActivityPartition> InPartition { get { return this._inPartition; } set { this._inPartition = value; } }
		List<IActivityPartition> _inPartition = new List<IActivityPartition>();

		/// <summary>
		/// Property inStructuredNode : StructuredActivityNode
		/// </summary>
		public IStructuredActivityNode InStructuredNode { get { return this._inStructuredNode; } set { this._inStructuredNode = value; } }
		IStructuredActivityNode _inStructuredNode = null;

		/// <summary>
		/// Property interrupts : InterruptibleActivityRegion
		/// </summary>
		public IInterruptibleActivityRegion Interrupts { get { return this._interrupts; } set { this._interrupts = value; } }
		IInterruptibleActivityRegion _interrupts = null;

		/// <summary>
		/// Property redefinedEdge : ActivityEdge[]
		/// </summary>
		public List<IActivityEdge> RedefinedEdge { get { return this._redefinedEdge; } set { this._redefinedEdge = value; } }
		List<IActivityEdge> _redefinedEdge = new List<IActivityEdge>();

		/// <summary>
		/// Property source : ActivityNode
		/// </summary>
		public IActivityNode Source { get { return this._source; } set { this._source = value; } }
		IActivityNode _source = null;

		/// <summary>
		/// Property target : ActivityNode
		/// </summary>
		public IActivityNode Target { get { return this._target; } set { this._target = value; } }
		IActivityNode _target = null;

		/// <summary>
		/// Property weight : ValueSpecification
		/// </summary>
		public IValueSpecification Weight { get { return this._weight; } set { this._weight = value; } }
		IValueSpecification _weight = null;

		/// <summary>
		/// Property isLeaf : Boolean
		/// </summary>
		public bool IsLeaf { get { return this._isLeaf; } set { this._isLeaf = value; } }
		bool _isLeaf = false;

		/// <summary>
		/// Property redefinedElement : RedefinableElement[]
		/// </summary>
		public List<IRedefinableElement> RedefinedElement { get { return this._redefinedElement; } set { this._redefinedElement = value; } }
		List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();

		/// <summary>
		/// Property redefinitionContext : Classifier[]
		/// </summary>
		public List<IClassifier> RedefinitionContext { get { return this._redefinitionContext; } set { this._redefinitionContext = value; } }
		List<IClassifier> _redefinitionContext = new List<IClassifier>();

		/// <summary>
		/// Property clientDependency : Dependency[]
		/// </summary>
		public List<IDependency> ClientDependency { get { return this._clientDependency; } set { this._clientDependency = value; } }
		List<IDependency> _clientDependency = new List<IDependency>();

		/// <summary>
		/// Property nameExpression : StringExpression
		/// </summary>
		public IStringExpression NameExpression { get { return this._nameExpression; } set { this._nameExpression = value; } }
		IStringExpression _nameExpression = null;

		/// <summary>
		/// Property namespace : Namespace
		/// </summary>
		public INamespace Namespace { get { return this._namespace; } set { this._namespace = value; } }
		INamespace _namespace = null;

		/// <summary>
		/// Property qualifiedName : String
		/// </summary>
		public string QualifiedName { get { return this._qualifiedName; } set { this._qualifiedName = value; } }
		string _qualifiedName = null;

		/// <summary>
		/// Property visibility : VisibilityKind
		/// </summary>
		public VisibilityKind Visibility { get { return this._visibility; } set { this._visibility = value; } }
		/// <summary>
		/// VisibilityKind is a reference type loaded like the elements, so it starts null rather
		/// than at a default kind.
		/// </summary>
		VisibilityKind _visibility = null;

		/// <summary>
		/// Property ownedComment : Comment[]
		/// </summary>
		public List<IComment> OwnedComment { get { return this._ownedComment; } set { this._ownedComment = value; } }
		List<IComment> _ownedComment = new List<IComment>();

		/// <summary>
		/// Property ownedElement : RedefinableElement[]
		/// </summary>
		public List<IRedefinableElement> OwnedElement { get { return this._ownedElement; } set { this._ownedElement = value; } }
		List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		/// <summary>
		/// Property owner : RedefinableElement
		/// </summary>
		public IRedefinableElement Owner { get { return this._owner; } set { this._owner = value; } }
		IRedefinableElement _owner = null;

		/// <summary>
		/// These explicit interface members forward to the public properties, so both views share
		/// one backing field and a set through either is seen by the other.
		/// </summary>
		IActivity IActivityEdge.Activity { get => this.Activity; set => Activity = value; }
		IValueSpecification IActivityEdge.Guard { get => Guard; set => Guard = value; }
		List<IActivityGroup> IActivityEdge.InGroup { get => InGroup; set => InGroup = value; }
		List<IActivityPartition> IActivityEdge.InPartition { get => InPartition; set => InPartition = value; }
		IStructuredActivityNode IActivityEdge.InStructuredNode { get => InStructuredNode; set => InStructuredNode = value; }
		IInterruptibleActivityRegion IActivityEdge.Interrupts { get => Interrupts; set => Interrupts = value; }
		List<IActivityEdge> IActivityEdge.RedefinedEdge { get => RedefinedEdge; set => RedefinedEdge = value; }
		IActivityNode IActivityEdge.Source { get => Source; set => Source = value; }
		IActivityNode IActivityEdge.Target { get => Target; set => Target = value; }
		IValueSpecification IActivityEdge.Weight { get => Weight; set => Weight = value; }
		bool IRedefinableElement.IsLeaf { get => IsLeaf; set => IsLeaf = value; }
		List<IRedefinableElement> IRedefinableElement.RedefinedElement { get => RedefinedElement; set => RedefinedElement = value; }
		List<IClassifier> IRedefinableElement.RedefinitionContext { get => RedefinitionContext; set => RedefinitionContext = value; }
		List<IDependency> INamedElement.ClientDependency { get => ClientDependency; set => ClientDependency = value; }
		/// <summary>
		/// Name is not declared in this class. It forwards to the Name member inherited from the
		/// base class.
		/// </summary>
		string INamedElement.Name { get => Name; set => Name = value; }
		IStringExpression INamedElement.NameExpression { get => NameExpression; set => NameExpression = value; }
		INamespace INamedElement.Namespace { get => Namespace; set => Namespace = value; }
		string INamedElement.QualifiedName { get => QualifiedName; set => QualifiedName = value; }
		VisibilityKind INamedElement.Visibility { get => Visibility; set => Visibility = value; }
		List<IComment> IElement.OwnedComment { get => OwnedComment; set => OwnedComment = value; }
		List<IRedefinableElement> IElement.OwnedElement { get => OwnedElement; set => OwnedElement = value; }
		IRedefinableElement IElement.Owner { get => Owner; set => Owner = value; }

		#endregion
	}
}
