/*
 * Represents a UML fork node that is read from and written to XMI, holding the activity-node,
 * redefinable-element and named-element properties. Loading goes through one of two static Load
 * methods. Each either takes the node that the base XmiElement.Load gives back, or builds a new
 * ForkNode and fills it through LoadContent, which reads each property from an attribute or child
 * of the same name. SaveContent writes the same properties back out, putting isLeaf first as an
 * attribute. Every explicit interface property forwards to the public property, so both views
 * share one backing field.
 */
namespace ElleRen.Core.Xmi.Elements.Uml
{
	using GarreTix.Common.Utils;
	using System;
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Linq;

	/// <summary>
	/// Each interface in the list is implemented explicitly by forwarding to a public property of
	/// the same name. A value set through IActivityNode, IRedefinableElement, INamedElement or
	/// IElement is therefore visible through the class, and the other way round.
	/// </summary>
	public class ForkNode : XmiElement, IForkNode, IControlNode, IActivityNode, IRedefinableElement, INamedElement, IElement
	{
		private IActivity? _activity;
		/// <summary>
		/// The list fields start as empty lists, so a node that was constructed but never loaded
		/// exposes empty collections rather than null. LoadContent later replaces each one with
		/// whatever LoadList returns.
		/// </summary>
		private List<IActivityGroup>? _inGroup = new();
		private List<IInterruptibleActivityRegion>? _inInterruptibleRegion = new();
		private List<IActivityPartition>? _inPartition = new();
		private IStructuredActivityNode? _inStructuredNode;
		private List<IActivityEdge>? _incoming = new();
		private List<IActivityEdge>? _outgoing = new();
		private List<IActivityNode>? _redefinedNode = new();
		/// <summary>
		/// Starts as false; SaveContent writes this value on every save, even when no isLeaf was
		/// present on load.
		/// </summary>
		private bool _isLeaf = default!;
		private List<IRedefinableElement>? _redefinedElement = new();
		private List<IClassifier>? _redefinitionContext = new();
		private List<IDependency>? _clientDependency = new();
		private IStringExpression? _nameExpression;
		private INamespace? _namespace;
		private string? _qualifiedName;
		private VisibilityKind? _visibility;
		private List<IComment>? _ownedComment = new();
		private List<IRedefinableElement>? _ownedElement = new();
		private IRedefinableElement? _owner;



		/// <summary>
		/// Name and NameExpression are not backed by fields declared in this class; these members
		/// forward to the Name and NameExpression properties. The null-forgiving operator only
		/// silences the nullability warning, so a null set here is stored as null.
		/// </summary>
		string? INamedElement.Name
		{
			get => Name;
			set => Name = value!;
		}


		IStringExpression? INamedElement.NameExpression
		{
			get => NameExpression;
			set => NameExpression = value!;
		}


		public IActivity? Activity
		{
			get => _activity;
			set => _activity = value;
		}


		/// <summary>
		/// Forwards to the public Activity property; the remaining explicit members below follow
		/// this same get/set pattern.
		/// </summary>
		IActivity? IActivityNode.Activity
		{
			get => Activity;
			set => Activity = value;
		}


		public List<IActivityGroup>? InGroup
		{
			get => _inGroup;
			set => _inGroup = value;
		}


		List<IActivityGroup>? IActivityNode.InGroup
		{
			get => InGroup;
			set => InGroup = value;
		}


		public List<IInterruptibleActivityRegion>? InInterruptibleRegion
		{
			get => _inInterruptibleRegion;
			set => _inInterruptibleRegion = value;
		}


		List<IInterruptibleActivityRegion>? IActivityNode.InInterruptibleRegion
		{
			get => InInterruptibleRegion;
			set => InInterruptibleRegion = value;
		}


		public List<IActivityPartition>? InPartition
		{
			get => _inPartition;
			set => _inPartition = value;
		}


		List<IActivityPartition>? IActivityNode.InPartition
		{
			get => InPartition;
			set => InPartition = value;
		}


		public IStructuredActivityNode? InStructuredNode
		{
			get => _inStructuredNode;
			set => _inStructuredNode = value;
		}


		IStructuredActivityNode? IActivityNode.InStructuredNode
		{
			get => InStructuredNode;
			set => InStructuredNode = value;
		}


		public List<IActivityEdge>? Incoming
		{
			get => _incoming;
			set => _incoming = value;
		}


		List<IActivityEdge>? IActivityNode.Incoming
		{
			get => Incoming;
			set => Incoming = value;
		}


		public List<IActivityEdge>? Outgoing
		{
			get => _outgoing;
			set => _outgoing = value;
		}


		List<IActivityEdge>? IActivityNode.Outgoing
		{
			get => Outgoing;
			set => Outgoing = value;
		}


		public List<IActivityNode>? RedefinedNode
		{
			get => _redefinedNode;
			set => _redefinedNode = value;
		}


		List<IActivityNode>? IActivityNode.RedefinedNode
		{
			get => RedefinedNode;
			set => RedefinedNode = value;
		}


		public bool IsLeaf
		{
			get => _isLeaf;
			set => _isLeaf = value;
		}


		bool IRedefinableElement.IsLeaf
		{
			get => IsLeaf;
			set => IsLeaf = value;
		}


		public List<IRedefinableElement>? RedefinedElement
		{
			get => _redefinedElement;
			set => _redefinedElement = value;
		}


		List<IRedefinableElement>? IRedefinableElement.RedefinedElement
		{
			get => RedefinedElement;
			set => RedefinedElement = value;
		}


		public List<IClassifier>? RedefinitionContext
		{
			get => _redefinitionContext;
			set => _redefinitionContext = value;
		}


		List<IClassifier>? IRedefinableElement.RedefinitionContext
		{
			get => RedefinitionContext;
			set => RedefinitionContext = value;
		}


		public List<IDependency>? ClientDependency
		{
			get => _clientDependency;
			set => _clientDependency = value;
		}


		List<IDependency>? INamedElement.ClientDependency
		{
			get => ClientDependency;
			set => ClientDependency = value;
		}


		public IStringExpression? NameExpression
		{
			get => _nameExpression;
			set => _nameExpression = value!;
		}



		public INamespace? Namespace
		{
			get => _namespace;
			set => _namespace = value;
		}


		INamespace? INamedElement.Namespace
		{
			get => Namespace;
			set => Namespace = value!;
		}


		public string? QualifiedName
		{
			get => _qualifiedName;
			set => _qualifiedName = value!;
		}


		string? INamedElement.QualifiedName
		{
			get => QualifiedName;
			set => QualifiedName = value!;
		}


		public VisibilityKind? Visibility
		{
			get => _visibility;
			set => _visibility = value!;
		}


		VisibilityKind? INamedElement.Visibility
		{
			get => Visibility;
			set => Visibility = value!;
		}


		public List<IComment>? OwnedComment
		{
			get => _ownedComment;
			set => _ownedComment = value;
		}


		List<IComment>? IElement.OwnedComment
		{
			get => OwnedComment;
			set => OwnedComment = value;
		}


		public List<IRedefinableElement>? OwnedElement
		{
			get => _ownedElement;
			set => _ownedElement = value;
		}


		List<IRedefinableElement>? IElement.OwnedElement
		{
			get => OwnedElement;
			set => OwnedElement = value;
		}


		public IRedefinableElement? Owner
		{
			get => _owner;
			set => _owner = value;
		}


		IRedefinableElement? IElement.Owner
		{
			get => Owner;
			set => Owner = value;
		}


		/// <summary>
		/// Only loading code in this assembly creates nodes. The constructor tags the element with
		/// the fork-node XMI type so later code can tell it apart from other element kinds.
		/// </summary>
		internal ForkNode(XmiFile file, XmiElement parent) : base(file, parent)
		{
			XmiType = XmiType.UmlForkNode;
		}

		/// <summary>
		/// Looks up the child or attribute called name on parentXElem. If the base loader does not
		/// give back an IForkNode and neither form exists, the result is null. Otherwise a new
		/// ForkNode is created and filled.
		/// </summary>
		public static IForkNode? Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			IForkNode? xmiElement = XmiElement.Load(file, owner, parentXElem, name) as IForkNode;
			if (xmiElement == null)
			{
				// With neither a child element nor an attribute of this name, there is nothing to
				// load, so null is returned instead of an empty node.
				if (parentXElem.Element(name) == null
					&& parentXElem.Attribute(name) == null)
				{
					return null;
				}
				xmiElement = new ForkNode(file, owner);
				// An attribute alone is treated as a reference, for example name="id42" leads to
				// SetReferenceFromAttribute("id42"). When a child element exists, its content is
				// loaded even if an attribute is present too.
				if (parentXElem.Element(name) == null
					&& parentXElem.Attribute(name) != null)
				{
					xmiElement.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue()!);
				}
				else
				{
					((ForkNode)xmiElement).LoadContent(parentXElem.Element(name)!);
				}
			}
			return xmiElement;
		}

		/// <summary>
		/// Unlike the named overload, xelem is itself the node's element, so there is no
		/// attribute-reference case. Anything other than an IForkNode from the base loader leads to
		/// full content loading.
		/// </summary>
		public static IForkNode? Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			IForkNode? xmiElement = XmiElement.Load(file, owner, xelem) as IForkNode;
			if (xmiElement == null)
			{
				xmiElement = new ForkNode(file, owner);
				((ForkNode)xmiElement).LoadContent(xelem);
			}
			return xmiElement;
		}

		/// <summary>
		/// The base content is loaded first, then each property of this class in a fixed order.
		/// Every assignment replaces the current value, including the empty lists set by the field
		/// initializers.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			base.LoadContent(xelem);
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			// Each LoadList call is handed a factory that loads one item of the list's element
			// type. Here it is ActivityGroup for inGroup, with the same pattern for the other
			// collections.
			InGroup = LoadList(File, this, xelem, "inGroup", (file, parent, elem) => 
			{ 
				return ActivityGroup.Load(file, parent, elem); 
			});
			InInterruptibleRegion = LoadList(File, this, xelem, "inInterruptibleRegion", (file, parent, elem) => 
			{ 
				return InterruptibleActivityRegion.Load(file, parent, elem); 
			});
			InPartition = LoadList(File, this, xelem, "inPartition", (file, parent, elem) => 
			{ 
				return ActivityPartition.Load(file, parent, elem); 
			});
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = LoadList(File, this, xelem, "incoming", (file, parent, elem) => 
			{ 
				return ActivityEdge.Load(file, parent, elem); 
			});
			Outgoing = LoadList(File, this, xelem, "outgoing", (file, parent, elem) => 
			{ 
				return ActivityEdge.Load(file, parent, elem); 
			});
			RedefinedNode = LoadList(File, this, xelem, "redefinedNode", (file, parent, elem) => 
			{ 
				return ActivityNode.Load(file, parent, elem); 
			});
			// isLeaf may appear as an attribute or as a child element. Either way, its text is
			// converted to a bool by XmlUtils.GetBoolean.
			IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue("isLeaf"));
			RedefinedElement = LoadList(File, this, xelem, "redefinedElement", (file, parent, elem) => 
			{ 
				return RedefinableElement.Load(file, parent, elem); 
			});
			RedefinitionContext = LoadList(File, this, xelem, "redefinitionContext", (file, parent, elem) => 
			{ 
				return Classifier.Load(file, parent, elem); 
			});
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => 
			{ 
				return Dependency.Load(file, parent, elem); 
			});
			// name and qualifiedName are plain strings, read from an attribute or a child element
			// without creating any sub-element.
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => 
			{ 
				return Comment.Load(file, parent, elem); 
			});
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => 
			{ 
				return RedefinableElement.Load(file, parent, elem); 
			});
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// isLeaf is written before base.SaveContent and before any child element. An XmlTextWriter
		/// accepts attributes only while the current start tag is still open, and writing child
		/// content first would close it.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			((IXmiElement?)Activity)?.Save(xw, "activity");
			// Single references above and below are cast to IXmiElement and saved through the
			// null-conditional call, so a null reference writes nothing. Collections are handed to
			// SaveArray under the same names that LoadContent reads.
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
			((IXmiElement?)InStructuredNode)?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
			SaveArray(xw, "clientDependency", ClientDependency);
			((IXmiElement?)NameExpression)?.Save(xw, "nameExpression");
			((IXmiElement?)Namespace)?.Save(xw, "namespace");
			// qualifiedName is written as a child element only when set. Loading accepts it as
			// either an element or an attribute, so the value reads back either way.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			// Owner is the last element written, matching the last property that LoadContent
			// reads.
			SaveArray(xw, "ownedElement", OwnedElement);
			((IXmiElement?)Owner)?.Save(xw, "owner");
		}
}
}
