/*
 * Reads and writes a UML SendObjectAction model element in XMI form, mapping its XML attributes
 * and child elements to typed properties and back. The static Load overloads are the entry points.
 * Each one first offers the XML to the shared XmiElement.Load. Only when that yields no
 * ISendObjectAction does it build a new instance and either record an attribute reference or call
 * LoadContent. SaveContent writes the same property set back through an XmlTextWriter. The
 * interface members forward to the public properties, so both views share one set of backing
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi;
using ElleRen.Core.Xmi.Elements;

namespace ElleRen.Core.Xmi.Elements.Uml;

/// <summary>
/// Each inherited UML interface member is implemented explicitly and forwards to the matching
/// public property. A value assigned through, for example, IAction.Input is therefore the same list
/// seen through Input.
/// </summary>
public class SendObjectAction : XmiElement, ISendObjectAction, IInvocationAction, IAction, IExecutableNode, IActivityNode, IRedefinableElement, INamedElement, IElement, IXmiElement
{
    #region Constructor/Load

    /// <summary>
    /// Internal, so code outside the assembly gets instances only through the static Load methods.
    /// The XmiType is fixed here, before any content is loaded.
    /// </summary>
    internal SendObjectAction(XmiFile file, XmiElement parent)
        : base(file, parent)
    {
        XmiType = XmiType.UmlSendObjectAction;
    }

    /// <summary>
    /// Resolves the child or attribute called name on parentXElem into an ISendObjectAction. A null
    /// parent or a name with neither a child element nor an attribute yields null rather than an
    /// empty object.
    /// </summary>
    public static ISendObjectAction Load(XmiFile file, XmiElement owner, XElement parentXElem, string name) 
    {
        if( parentXElem == null )
        {
            return null;
        }
        // Gives the shared loader the first chance. If it already produces an ISendObjectAction
        // for this name, that result is returned as is and no new instance is created here.
        if( XmiElement.Load(file, owner, parentXElem, name) is ISendObjectAction ret )
        {
            return ret;
        }

        XElement xelem = parentXElem.Element(name);
        // Both sources are checked. A property may appear as a nested element or as a plain
        // attribute, and only when both are missing is there nothing to load.
        if( xelem == null && parentXElem.Attribute(name) == null )
        {
            return null;
        }

        var obj = new SendObjectAction(file, owner);
        // An attribute alone, such as request="x", cannot carry content. The object is filled from
        // the attribute's value through SetReferenceFromAttribute. When a child element exists it
        // takes precedence, even if an attribute of the same name is also present.
        if( xelem == null && parentXElem.Attribute(name) != null )
        {
            obj.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
        }
        else
        {
            obj.LoadContent(xelem);
        }
        return obj;
    }

    /// <summary>
    /// Loads from an element that is itself the SendObjectAction node, not from a parent holding it
    /// under a name. This is the form the LoadList callbacks elsewhere use.
    /// </summary>
    public static ISendObjectAction Load(XmiFile file, XmiElement owner, XElement xelem)
    {
        if( xelem == null )
        {
            return null;
        }

        // As in the named overload, a result from the shared loader that already implements
        // ISendObjectAction wins over building a fresh instance.
        if (XmiElement.Load(file, owner, xelem) is ISendObjectAction ret)
        {
            return ret;
        }

        var obj = new SendObjectAction(file, owner);
        obj.LoadContent(xelem);
        return obj;
    }

    /// <summary>
    /// Fills every property from xelem. A null element leaves the object untouched, with its lists
    /// still at their initial empty values.
    /// </summary>
    protected override void LoadContent(XElement xelem)
    {
		if( xelem == null)
		{
			return;
		}

		// Base content is loaded before the UML properties. Everything below can then rely on what
		// XmiElement.LoadContent sets up, such as File, which every following Load call passes on.
		base.LoadContent(xelem);

		// Single-valued properties use the named Load overloads. Each resolves either a nested
		// element or an attribute of that name, and the property is left null when neither is
		// present.
		Request = InputPin.Load(File, this, xelem, "request");
		Target = InputPin.Load(File, this, xelem, "target");
		// Argument and Input are both lists of input pins but are read from different names,
		// "argument" and "input". A pin listed under one name does not appear in the other list.
		Argument = XmiElement.LoadList(File, this, xelem, "argument", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
		OnPort = Port.Load(File, this, xelem, "onPort");
		Context = Classifier.Load(File, this, xelem, "context");
		Input = XmiElement.LoadList(File, this, xelem, "input", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.InputPin.Load(file, parent, elem); });
		// Booleans are read from either an attribute or a child element of that name. SaveContent
		// writes them back as attributes, so a value read from a child element returns as an
		// attribute after a save.
		IsLocallyReentrant = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLocallyReentrant"));
		LocalPostcondition = XmiElement.LoadList(File, this, xelem, "localPostcondition", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
		LocalPrecondition = XmiElement.LoadList(File, this, xelem, "localPrecondition", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Constraint.Load(file, parent, elem); });
		Output = XmiElement.LoadList(File, this, xelem, "output", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.OutputPin.Load(file, parent, elem); });
		Handler = XmiElement.LoadList(File, this, xelem, "handler", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ExceptionHandler.Load(file, parent, elem); });
		Activity = ElleRen.Core.Xmi.Elements.Uml.Activity.Load(File, this, xelem, "activity");
		InGroup = XmiElement.LoadList(File, this, xelem, "inGroup", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ActivityGroup.Load(file, parent, elem); });
		InInterruptibleRegion = XmiElement.LoadList(File, this, xelem, "inInterruptibleRegion", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.InterruptibleActivityRegion.Load(file, parent, elem); });
		InPartition = XmiElement.LoadList(File, this, xelem, "inPartition", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ActivityPartition.Load(file, parent, elem); });
		InStructuredNode = ElleRen.Core.Xmi.Elements.Uml.StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
		Incoming = XmiElement.LoadList(File, this, xelem, "incoming", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
		Outgoing = XmiElement.LoadList(File, this, xelem, "outgoing", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ActivityEdge.Load(file, parent, elem); });
		RedefinedNode = XmiElement.LoadList(File, this, xelem, "redefinedNode", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.ActivityNode.Load(file, parent, elem); });
		IsLeaf = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, "isLeaf"));
		RedefinedElement = XmiElement.LoadList(File, this, xelem, "redefinedElement", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
		RedefinitionContext = XmiElement.LoadList(File, this, xelem, "redefinitionContext", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Classifier.Load(file, parent, elem); });
		ClientDependency = XmiElement.LoadList(File, this, xelem, "clientDependency", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Dependency.Load(file, parent, elem); });
		// Name and QualifiedName are taken as raw text from an attribute or element. The setter of
		// the Name property is reached here through the inherited member that INamedElement.Name
		// forwards to.
		Name = XmlUtils.GetAttributeOrElementValue(xelem, "name");
		NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
		Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
		QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
		Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
		OwnedComment = XmiElement.LoadList(File, this, xelem, "ownedComment", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Comment.Load(file, parent, elem); });
		OwnedElement = XmiElement.LoadList(File, this, xelem, "ownedElement", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(file, parent, elem); });
		// Owner is loaded as a RedefinableElement under the name "owner". It comes from the XML,
		// not from the owner argument passed to Load, which only sets the parent used at
		// construction.
		Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
    }
    #endregion

    #region SendObjectAction

	/// <summary>
	/// The pin named "request" in the XMI. It is null when the source had neither a request element
	/// nor a request attribute.
	/// </summary>
	public IInputPin Request
	{
		get { return _request; }
		set { _request = value; }
	}
	private IInputPin _request;

	public IInputPin Target
	{
		get { return _target; }
		set { _target = value; }
	}
	private IInputPin _target;


	/// <summary>
	/// Explicit implementation so IInvocationAction callers reach the same Argument list. Replacing
	/// the list through either view replaces it for both.
	/// </summary>
	List<IInputPin> IInvocationAction.Argument
	{
		get { return Argument;	}
		set { Argument = value; }
	}

	public List<IInputPin> Argument
	{
		get { return _argument; }
		set { _argument = value; }
	}
	/// <summary>
	/// Lists start empty, so an instance that is never loaded has no null lists. LoadContent and
	/// the setters replace the list object rather than adding to it.
	/// </summary>
	private List<IInputPin> _argument = new List<IInputPin>();
    #endregion

    #region InvocationAction


	IPort IInvocationAction.OnPort
	{
		get { return OnPort;	}
		set { OnPort = value; }
	}

	public IPort OnPort
	{
		get { return _onPort; }
		set { _onPort = value; }
	}
	private IPort _onPort;
    #endregion

    #region Action


	IClassifier IAction.Context
	{
		get { return Context;	}
		set { Context = value; }
	}

	public IClassifier Context
	{
		get { return _context; }
		set { _context = value; }
	}
	private IClassifier _context;


	List<IInputPin> IAction.Input
	{
		get { return Input;	}
		set { Input = value; }
	}

	public List<IInputPin> Input
	{
		get { return _input; }
		set { _input = value; }
	}
	private List<IInputPin> _input = new List<IInputPin>();


	/// <summary>
	/// The bool properties have no null state. A missing isLocallyReentrant or isLeaf reads as
	/// whatever XmlUtils.GetBoolean returns for a missing value and is always written back by
	/// SaveContent.
	/// </summary>
	bool IAction.IsLocallyReentrant
	{
		get { return IsLocallyReentrant;	}
		set { IsLocallyReentrant = value; }
	}

	public bool IsLocallyReentrant
	{
		get { return _isLocallyReentrant; }
		set { _isLocallyReentrant = value; }
	}
	private bool _isLocallyReentrant;


	List<IConstraint> IAction.LocalPostcondition
	{
		get { return LocalPostcondition;	}
		set { LocalPostcondition = value; }
	}

	public List<IConstraint> LocalPostcondition
	{
		get { return _localPostcondition; }
		set { _localPostcondition = value; }
	}
	private List<IConstraint> _localPostcondition = new List<IConstraint>();


	List<IConstraint> IAction.LocalPrecondition
	{
		get { return LocalPrecondition;	}
		set { LocalPrecondition = value; }
	}

	public List<IConstraint> LocalPrecondition
	{
		get { return _localPrecondition; }
		set { _localPrecondition = value; }
	}
	private List<IConstraint> _localPrecondition = new List<IConstraint>();


	List<IOutputPin> IAction.Output
	{
		get { return Output;	}
		set { Output = value; }
	}

	public List<IOutputPin> Output
	{
		get { return _output; }
		set { _output = value; }
	}
	private List<IOutputPin> _output = new List<IOutputPin>();
    #endregion

    #region ExecutableNode


	List<IExceptionHandler> IExecutableNode.Handler
	{
		get { return Handler;	}
		set { Handler = value; }
	}

	public List<IExceptionHandler> Handler
	{
		get { return _handler; }
		set { _handler = value; }
	}
	private List<IExceptionHandler> _handler = new List<IExceptionHandler>();
    #endregion

    #region ActivityNode


	IActivity IActivityNode.Activity
	{
		get { return Activity;	}
		set { Activity = value; }
	}

	public IActivity Activity
	{
		get { return _activity; }
		set { _activity = value; }
	}
	private IActivity _activity;


	List<IActivityGroup> IActivityNode.InGroup
	{
		get { return InGroup;	}
		set { InGroup = value; }
	}

	public List<IActivityGroup> InGroup
	{
		get { return _inGroup; }
		set { _inGroup = value; }
	}
	private List<IActivityGroup> _inGroup = new List<IActivityGroup>();


	List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
	{
		get { return InInterruptibleRegion;	}
		set { InInterruptibleRegion = value; }
	}

	public List<IInterruptibleActivityRegion> InInterruptibleRegion
	{
		get { return _inInterruptibleRegion; }
		set { _inInterruptibleRegion = value; }
	}
	private List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();


	List<IActivityPartition> IActivityNode.InPartition
	{
		get { return InPartition;	}
		set { InPartition = value; }
	}

	public List<IActivityPartition> InPartition
	{
		get { return _inPartition; }
		set { _inPartition = value; }
	}
	private List<IActivityPartition> _inPartition = new List<IActivityPartition>();


	IStructuredActivityNode IActivityNode.InStructuredNode
	{
		get { return InStructuredNode;	}
		set { InStructuredNode = value; }
	}

	public IStructuredActivityNode InStructuredNode
	{
		get { return _inStructuredNode; }
		set { _inStructuredNode = value; }
	}
	private IStructuredActivityNode _inStructuredNode;


	List<IActivityEdge> IActivityNode.Incoming
	{
		get { return Incoming;	}
		set { Incoming = value; }
	}

	public List<IActivityEdge> Incoming
	{
		get { return _incoming; }
		set { _incoming = value; }
	}
	private List<IActivityEdge> _incoming = new List<IActivityEdge>();


	List<IActivityEdge> IActivityNode.Outgoing
	{
		get { return Outgoing;	}
		set { Outgoing = value; }
	}

	public List<IActivityEdge> Outgoing
	{
		get { return _outgoing; }
		set { _outgoing = value; }
	}
	private List<IActivityEdge> _outgoing = new List<IActivityEdge>();


	List<IActivityNode> IActivityNode.RedefinedNode
	{
		get { return RedefinedNode;	}
		set { RedefinedNode = value; }
	}

	public List<IActivityNode> RedefinedNode
	{
		get { return _redefinedNode; }
		set { _redefinedNode = value; }
	}
	private List<IActivityNode> _redefinedNode = new List<IActivityNode>();
    #endregion

    #region RedefinableElement


	bool IRedefinableElement.IsLeaf
	{
		get { return IsLeaf;	}
		set { IsLeaf = value; }
	}

	public bool IsLeaf
	{
		get { return _isLeaf; }
		set { _isLeaf = value; }
	}
	private bool _isLeaf;


	List<IRedefinableElement> IRedefinableElement.RedefinedElement
	{
		get { return RedefinedElement;	}
		set { RedefinedElement = value; }
	}

	public List<IRedefinableElement> RedefinedElement
	{
		get { return _redefinedElement; }
		set { _redefinedElement = value; }
	}
	private List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();


	List<IClassifier> IRedefinableElement.RedefinitionContext
	{
		get { return RedefinitionContext;	}
		set { RedefinitionContext = value; }
	}

	public List<IClassifier> RedefinitionContext
	{
		get { return _redefinitionContext; }
		set { _redefinitionContext = value; }
	}
	private List<IClassifier> _redefinitionContext = new List<IClassifier>();
    #endregion

    #region NamedElement


	List<IDependency> INamedElement.ClientDependency
	{
		get { return ClientDependency;	}
		set { ClientDependency = value; }
	}

	public List<IDependency> ClientDependency
	{
		get { return _clientDependency; }
		set { _clientDependency = value; }
	}
	private List<IDependency> _clientDependency = new List<IDependency>();

	/// <summary>
	/// Only the interface form of Name is declared here. It forwards to the Name member inherited
	/// from the base class, the one LoadContent assigns.
	/// </summary>
	string INamedElement.Name
	{
		get { return Name;	}
		set { Name = value; }
	}


	IStringExpression INamedElement.NameExpression
	{
		get { return NameExpression;	}
		set { NameExpression = value; }
	}

	public IStringExpression NameExpression
	{
		get { return _nameExpression; }
		set { _nameExpression = value; }
	}
	private IStringExpression _nameExpression;


	INamespace INamedElement.Namespace
	{
		get { return Namespace;	}
		set { Namespace = value; }
	}

	public INamespace Namespace
	{
		get { return _namespace; }
		set { _namespace = value; }
	}
	private INamespace _namespace;


	string INamedElement.QualifiedName
	{
		get { return QualifiedName;	}
		set { QualifiedName = value; }
	}

	public string QualifiedName
	{
		get { return _qualifiedName; }
		set { _qualifiedName = value; }
	}
	private string _qualifiedName;


	VisibilityKind INamedElement.Visibility
	{
		get { return Visibility;	}
		set { Visibility = value; }
	}

	/// <summary>
	/// VisibilityKind is loaded and saved through its own Load and Save methods. Unlike the bool
	/// flags, an unset visibility is null and is skipped on save.
	/// </summary>
	public VisibilityKind Visibility
	{
		get { return _visibility; }
		set { _visibility = value; }
	}
	private VisibilityKind _visibility;
    #endregion

    #region Element


	List<IComment> IElement.OwnedComment
	{
		get { return OwnedComment;	}
		set { OwnedComment = value; }
	}

	public List<IComment> OwnedComment
	{
		get { return _ownedComment; }
		set { _ownedComment = value; }
	}
	private List<IComment> _ownedComment = new List<IComment>();


	List<IRedefinableElement> IElement.OwnedElement
	{
		get { return OwnedElement;	}
		set { OwnedElement = value; }
	}

	public List<IRedefinableElement> OwnedElement
	{
		get { return _ownedElement; }
		set { _ownedElement = value; }
	}
	private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();


	IRedefinableElement IElement.Owner
	{
		get { return Owner;	}
		set { Owner = value; }
	}

	public IRedefinableElement Owner
	{
		get { return _owner; }
		set { _owner = value; }
	}
	private IRedefinableElement _owner;
    #endregion
	#region Save
	/// <summary>
	/// Writes this element's content into an already opened start tag. Attributes come first, then
	/// base content, then child elements in the same order LoadContent reads them. Null single
	/// references are skipped.
	/// </summary>
	public override void SaveContent(System.Xml.XmlTextWriter xw)
	{
		// Both flags are written as attributes before anything else. The writer can attach
		// attributes only while the current start tag is still open, so writing them after the
		// base content or any child element would not place them on this element.
		xw.WriteAttributeString("isLocallyReentrant", XmlUtils.BooleanToString(this._isLocallyReentrant));
		xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(this._isLeaf));
		// Base content follows the attributes and precedes the UML child elements. Moving it below
		// the first Save or SaveArray call would change the element order seen by readers of the
		// file.
		base.SaveContent(xw);
		((IXmiElement)Request)?.Save(xw, "request");
		((IXmiElement)Target)?.Save(xw, "target");
		// Each list is handed to SaveArray under the same name LoadContent uses with LoadList.
		// Reloading a saved file therefore maps each list back to the same property.
		SaveArray(xw, "argument", Argument);
		((IXmiElement)OnPort)?.Save(xw, "onPort");
		((IXmiElement)Context)?.Save(xw, "context");
		SaveArray(xw, "input", Input);
		SaveArray(xw, "localPostcondition", LocalPostcondition);
		SaveArray(xw, "localPrecondition", LocalPrecondition);
		SaveArray(xw, "output", Output);
		SaveArray(xw, "handler", Handler);
		((IXmiElement)Activity)?.Save(xw, "activity");
		SaveArray(xw, "inGroup", InGroup);
		SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
		SaveArray(xw, "inPartition", InPartition);
		((IXmiElement)InStructuredNode)?.Save(xw, "inStructuredNode");
		SaveArray(xw, "incoming", Incoming);
		SaveArray(xw, "outgoing", Outgoing);
		SaveArray(xw, "redefinedNode", RedefinedNode);
		SaveArray(xw, "redefinedElement", RedefinedElement);
		SaveArray(xw, "redefinitionContext", RedefinitionContext);
		SaveArray(xw, "clientDependency", ClientDependency);
		((IXmiElement)NameExpression)?.Save(xw, "nameExpression");
		((IXmiElement)Namespace)?.Save(xw, "namespace");
		// QualifiedName is written as a child element only when set, while Name is not written by
		// this method. LoadContent accepts either an attribute or an element, so the element form
		// reads back into the same property.
		if(QualifiedName != null)
		{
			xw.WriteElementString("qualifiedName", QualifiedName);
		}
		// The null-conditional call means a visibility that was never loaded or assigned produces
		// no element at all.
		Visibility?.Save(xw, "visibility");
		SaveArray(xw, "ownedComment", OwnedComment);
		// OwnedElement and Owner are written last, matching the end of LoadContent, so a save
		// followed by a load keeps the same sequence of child elements.
		SaveArray(xw, "ownedElement", OwnedElement);
		((IXmiElement)Owner)?.Save(xw, "owner");
	}
	#endregion
}
