/*
 * Represents a UML unmarshall action that is read from and written to XMI. It keeps its pins,
 * classifiers, constraints, edges, groups and naming data in plain fields behind properties. The
 * static Load overloads create an instance when the base loader returns none, then call
 * LoadContent to fill every property from the element's attributes and child elements. SaveContent
 * writes the two boolean flags as attributes, then the base content, then each reference and list
 * as child elements. The explicit interface members forward to the public properties, so code
 * using IAction, IActivityNode or the other interfaces reads and writes the same fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using ElleRen.Core.Xmi.Elements.Uml;
using GarreTix.Common.Utils;
using System.Xml;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Implements IUnmarshallAction together with the action, node, named-element and element
	/// interfaces in the explicit region below. The setters do no checking, so any property can be
	/// set to any value, including null.
	/// </summary>
	public class UnmarshallAction: XmiElement, IUnmarshallAction
	{
		/// <summary>
		/// Single-valued references start as null and stay null when the XMI has no matching
		/// attribute or child; SaveContent writes nothing for a null one.
		/// </summary>
		private IInputPin _object;
		/// <summary>
		/// Every list field starts as an empty list, so a newly constructed instance returns
		/// non-null collections before LoadContent runs; LoadContent then replaces each list with
		/// the one LoadList returns.
		/// </summary>
		private List<IOutputPin> _result = new List<IOutputPin>();
		private IClassifier _unmarshallType;
		private IClassifier _context;
		private List<IInputPin> _input = new List<IInputPin>();
		/// <summary>
		/// Both flags default to false, and they are the only members SaveContent writes as
		/// attributes rather than child elements.
		/// </summary>
		private bool _isLocallyReentrant;
		private List<IConstraint> _localPostcondition = new List<IConstraint>();
		private List<IConstraint> _localPrecondition = new List<IConstraint>();
		private List<IOutputPin> _output = new List<IOutputPin>();
		private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
		private IActivity _activity;
		private List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		private List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		private IStructuredActivityNode _inStructuredNode;
		private List<IActivityEdge> _incoming = new List<IActivityEdge>();
		private List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		private bool _isLeaf;
		private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		private List<IClassifier> _redefinitionContext = new List<IClassifier>();
		private List<IDependency> _clientDependency = new List<IDependency>();
		//Name is already defined in XmiElement
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		/// <summary>
		/// VisibilityKind is loaded through its own Load and saved with a null check like the
		/// element references, so it can be null, and then nothing is written for it.
		/// </summary>
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#region Property Accessors
		/// <summary>
		/// Each public property passes straight through to its field; assigning a list stores that
		/// list instance in place of the old one.
		/// </summary>
		public IInputPin Object
		{ 
			get { return _object; }
			set { _object = value; }
		}
		public List<IOutputPin> Result
		{ 
			get { return _result; }
			set { _result = value; }
		}
		public IClassifier UnmarshallType
		{ 
			get { return _unmarshallType; }
			set { _unmarshallType = value; }
		}
		public IClassifier Context
		{ 
			get { return _context; }
			set { _context = value; }
		}
		public List<IInputPin> Input
		{ 
			get { return _input; }
			set { _input = value; }
		}
		public bool IsLocallyReentrant
		{ 
			get { return _isLocallyReentrant; }
			set { _isLocallyReentrant = value; }
		}
		public List<IConstraint> LocalPostcondition
		{ 
			get { return _localPostcondition; }
			set { _localPostcondition = value; }
		}
		public List<IConstraint> LocalPrecondition
		{ 
			get { return _localPrecondition; }
			set { _localPrecondition = value; }
		}
		public List<IOutputPin> Output
		{ 
			get { return _output; }
			set { _output = value; }
		}
		public List<IExceptionHandler> Handler
		{ 
			get { return _handler; }
			set { _handler = value; }
		}
		public IActivity Activity
		{ 
			get { return _activity; }
			set { _activity = value; }
		}
		public List<IActivityGroup> InGroup
		{ 
			get { return _inGroup; }
			set { _inGroup = value; }
		}
		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{ 
			get { return _inInterruptibleRegion; }
			set { _inInterruptibleRegion = value; }
		}
		public List<IActivityPartition> InPartition
		{ 
			get { return _inPartition; }
			set { _inPartition = value; }
		}
		public IStructuredActivityNode InStructuredNode
		{ 
			get { return _inStructuredNode; }
			set { _inStructuredNode = value; }
		}
		public List<IActivityEdge> Incoming
		{ 
			get { return _incoming; }
			set { _incoming = value; }
		}
		public List<IActivityEdge> Outgoing
		{ 
			get { return _outgoing; }
			set { _outgoing = value; }
		}
		public List<IActivityNode> RedefinedNode
		{ 
			get { return _redefinedNode; }
			set { _redefinedNode = value; }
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
		public string QualifiedName
		{ 
			get { return _qualifiedName; }
			set { _qualifiedName = value; }
		}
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
		public IRedefinableElement Owner
		{ 
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion

		#region Explicit IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement Property Accessors
		//Explicit property accessor implementations to allow us to get/set properties of child objects without having to know the exact child type
		IClassifier IAction.Context
		{
			get { return Context; }
			set { Context = value; }
		}
		List<IInputPin> IAction.Input
		{
			get { return Input; }
			set { Input = value; }
		}
		bool IAction.IsLocallyReentrant
		{
			get { return IsLocallyReentrant; }
			set { IsLocallyReentrant = value; }
		}
		List<IConstraint> IAction.LocalPostcondition
		{
			get { return LocalPostcondition; }
			set { LocalPostcondition = value; }
		}
		List<IConstraint> IAction.LocalPrecondition
		{
			get { return LocalPrecondition; }
			set { LocalPrecondition = value; }
		}
		List<IOutputPin> IAction.Output
		{
			get { return Output; }
			set { Output = value; }
		}
		List<IExceptionHandler> IExecutableNode.Handler
		{
			get { return Handler; }
			set { Handler = value; }
		}
		IActivity IActivityNode.Activity
		{
			get { return this.Activity; }
			set { this.Activity = value; }
		}
		List<IActivityGroup> IActivityNode.InGroup
		{
			get { return InGroup; }
			set { InGroup = value; }
		}
		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get { return InInterruptibleRegion; }
			set { InInterruptibleRegion = value; }
		}
		List<IActivityPartition> IActivityNode.InPartition
		{
			get { return InPartition; }
			set { InPartition = value; }
		}
		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get { return InStructuredNode; }
			set { InStructuredNode = value; }
		}
		List<IActivityEdge> IActivityNode.Incoming
		{
			get { return Incoming; }
			set { Incoming = value; }
		}
		List<IActivityEdge> IActivityNode.Outgoing
		{
			get { return Outgoing; }
			set { Outgoing = value; }
		}
		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get { return RedefinedNode; }
			set { RedefinedNode = value; }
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
		/// INamedElement.Name has no field in this class: it reads and writes the Name property
		/// inherited from XmiElement, which LoadContent also sets.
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
			get { return this.Namespace; }
			set { this.Namespace = value; }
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
		IRedefinableElement IElement.Owner
		{
			get { return Owner; }
			set { Owner = value; }
		}
		#endregion

		#region Construction and Initialization
		/// <summary>
		/// Internal, so code outside this assembly must obtain instances through Load; XmiType is
		/// set here so the element reports itself as a UML unmarshall action before any content is
		/// loaded.
		/// </summary>
		internal UnmarshallAction(XmiFile file, XmiElement parent)
		: base(file, parent)
		{
			this.XmiType = XmiType.UmlUnmarshallAction;
		}

		/// <summary>
		/// Loads the action stored under the given name on parentXElem. Example with name "object":
		/// a parent with object="id7" and no &lt;object&gt; child gives a new action whose
		/// reference is set from "id7"; a parent with an &lt;object&gt; child gives a new action
		/// filled from that child; a parent with neither gives null. When both the attribute and
		/// the child exist, the child element is used and the attribute is ignored.
		/// </summary>
		public static new IUnmarshallAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
				return null;
			
			// The base loader is tried first; a new instance is built here only when its result is
			// null or is not an IUnmarshallAction.
			IUnmarshallAction Object = XmiElement.Load(file, owner, parentXElem, name) as IUnmarshallAction;
			if (Object == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				Object = new UnmarshallAction(file, owner);
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					//It's just an xmidref
					Object.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((UnmarshallAction)Object).LoadContent(parentXElem.Element(name));
				}
			}
			
			return Object as IUnmarshallAction;
		}

		/// <summary>
		/// Overload for a caller that already holds the action's own element, the same
		/// three-argument form the LoadList lambdas in LoadContent use for other element types.
		/// There is no attribute-reference path here, so a non-null element the base loader does
		/// not resolve is always parsed as full content.
		/// </summary>
		public static IUnmarshallAction Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			IUnmarshallAction Object = XmiElement.Load(file, owner, xelem) as IUnmarshallAction;
			if (Object == null)
			{
				Object = new UnmarshallAction(file, owner);
				((UnmarshallAction)Object).LoadContent(xelem);
			}
			
			return Object as IUnmarshallAction;
		}
		
		/// <summary>
		/// Fills every property from xelem. base.LoadContent runs first so the inherited data is in
		/// place before the UML-specific members are read. Single references go through each type's
		/// named Load, and lists through LoadList with a lambda that builds one item from one
		/// element. Every property is assigned, so loading into an existing instance overwrites its
		/// earlier values.
		/// </summary>
		protected override void LoadContent(XElement xelem) 
		{
			if (xelem == null)
				return;

			base.LoadContent(xelem);

			Object = InputPin.Load(File, this, xelem, "object");
			Result = LoadList<IOutputPin>(File, this, xelem, "result", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			UnmarshallType = Classifier.Load(File, this, xelem, "unmarshallType");
			Context = Classifier.Load(File, this, xelem, "context");
			Input = LoadList<IInputPin>(File, this, xelem, "input", (file, parent, elem) => InputPin.Load(file, parent, elem));
			// The flags are read from either an attribute or a child element, but SaveContent
			// always writes them as attributes, so a file that uses the element form is rewritten
			// in attribute form.
			IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
			LocalPostcondition = LoadList<IConstraint>(File, this, xelem, "localPostcondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			LocalPrecondition = LoadList<IConstraint>(File, this, xelem, "localPrecondition", (file, parent, elem) => Constraint.Load(file, parent, elem));
			Output = LoadList<IOutputPin>(File, this, xelem, "output", (file, parent, elem) => OutputPin.Load(file, parent, elem));
			Handler = LoadList<IExceptionHandler>(File, this, xelem, "handler", (file, parent, elem) => ExceptionHandler.Load(file, parent, elem));
			// Inside this class the simple name Activity resolves to the property, so the loader
			// type is written with its full namespace; Namespace below is handled the same way.
			this.Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = LoadList<IActivityGroup>(File, this, xelem, "inGroup", (file, parent, elem) => ActivityGroup.Load(file, parent, elem));
			InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => InterruptibleActivityRegion.Load(file, parent, elem));
			InPartition = LoadList<IActivityPartition>(File, this, xelem, "inPartition", (file, parent, elem) => ActivityPartition.Load(file, parent, elem));
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = LoadList<IActivityEdge>(File, this, xelem, "incoming", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			Outgoing = LoadList<IActivityEdge>(File, this, xelem, "outgoing", (file, parent, elem) => ActivityEdge.Load(file, parent, elem));
			RedefinedNode = LoadList<IActivityNode>(File, this, xelem, "redefinedNode", (file, parent, elem) => ActivityNode.Load(file, parent, elem));
			IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem, "redefinedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem, "redefinitionContext", (file, parent, elem) => Classifier.Load(file, parent, elem));
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are read as plain strings from an attribute or child element,
			// not through an element loader.
			Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			this.Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}
		#endregion

		#region Saving
		/// <summary>
		/// Writes the action's members onto the element currently open in xw. WriteAttributeString
		/// needs an open start tag, so the caller must have started the element and closes it
		/// afterwards.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			// XmlTextWriter accepts attributes only while the start tag is still open, before any
			// child element or text. The two flags are therefore written ahead of base.SaveContent
			// and every child element below.
			xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));

			base.SaveContent(xw);

			// A single reference is skipped through ?. when null, so it produces no element at
			// all. Lists go through SaveArray. The members follow the order LoadContent reads
			// them, without the two flags and Name.
			Object?.Save(xw, "object");
			SaveArray(xw, "result", Result);
			UnmarshallType?.Save(xw, "unmarshallType");
			Context?.Save(xw, "context");
			SaveArray(xw, "input", Input);
			SaveArray(xw, "localPostcondition", LocalPostcondition);
			SaveArray(xw, "localPrecondition", LocalPrecondition);
			SaveArray(xw, "output", Output);
			SaveArray(xw, "handler", Handler);
			Activity?.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			InStructuredNode?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// QualifiedName is a plain string, so it is written directly as an element and skipped
			// only when null; an empty string still produces an empty element.
			if (QualifiedName != null) {
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
		#endregion
	}
}
