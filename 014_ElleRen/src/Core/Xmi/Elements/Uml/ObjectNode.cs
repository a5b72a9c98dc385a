/*
 * Holds one object node of a UML activity that is read from XMI and written back to it. Each UML
 * property keeps its value in a private field behind a public property. The explicit interface
 * members forward to those public properties, so the interface view and the class view share one
 * field. The static Load overloads either keep the IObjectNode that XmiElement.Load yields, store
 * an attribute-only occurrence as a reference, or build a new node and fill it through
 * LoadContent. SaveContent writes the same properties back under the same XMI names, and it writes
 * a single reference only when it is non-null.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ObjectNode : XmiElement, IObjectNode
	{

		public List<IState> InState
		{
			get
			{
				return _inState;
			}
			set
			{
				_inState = value;
			}
		}


		public bool IsControlType
		{
			get
			{
				return _isControlType;
			}
			set
			{
				_isControlType = value;
			}
		}


		public ObjectNodeOrderingKind Ordering
		{
			get
			{
				return _ordering;
			}
			set
			{
				_ordering = value;
			}
		}


		public IBehavior Selection
		{
			get
			{
				return _selection;
			}
			set
			{
				_selection = value;
			}
		}


		public IValueSpecification UpperBound
		{
			get
			{
				return _upperBound;
			}
			set
			{
				_upperBound = value;
			}
		}

		/// <summary>
		/// This member and the other explicit ones for IActivityNode, INamedElement, IElement and
		/// IRedefinableElement only forward to the matching public property. A value set through an
		/// interface and a value set on the class therefore end up in the same backing field.
		/// </summary>
		IType ITypedElement.Type
		{
			get
			{
				return Type;
			}

			set
			{
				Type = value;
			}
		}


		public IType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		IActivity IActivityNode.Activity
		{
			get
			{
				return Activity;
			}

			set
			{
				Activity = value;
			}
		}

		List<IActivityGroup> IActivityNode.InGroup
		{
			get
			{
				return InGroup;
			}

			set
			{
				InGroup = value;
			}
		}

		List<IInterruptibleActivityRegion> IActivityNode.InInterruptibleRegion
		{
			get
			{
				return InInterruptibleRegion;
			}

			set
			{
				InInterruptibleRegion = value;
			}
		}

		List<IActivityPartition> IActivityNode.InPartition
		{
			get
			{
				return InPartition;
			}

			set
			{
				InPartition = value;
			}
		}

		IStructuredActivityNode IActivityNode.InStructuredNode
		{
			get
			{
				return InStructuredNode;
			}

			set
			{
				InStructuredNode = value;
			}
		}

		List<IActivityEdge> IActivityNode.Incoming
		{
			get
			{
				return Incoming;
			}

			set
			{
				Incoming = value;
			}
		}

		List<IActivityEdge> IActivityNode.Outgoing
		{
			get
			{
				return Outgoing;
			}

			set
			{
				Outgoing = value;
			}
		}

		List<IActivityNode> IActivityNode.RedefinedNode
		{
			get
			{
				return RedefinedNode;
			}

			set
			{
				RedefinedNode = value;
			}
		}

		public IActivity Activity
		{
			get
			{
				return _activity;
			}
			set
			{
				_activity = value;
			}
		}


		public List<IActivityGroup> InGroup
		{
			get
			{
				return _inGroup;
			}
			set
			{
				_inGroup = value;
			}
		}


		public List<IInterruptibleActivityRegion> InInterruptibleRegion
		{
			get
			{
				return _inInterruptibleRegion;
			}
			set
			{
				_inInterruptibleRegion = value;
			}
		}


		public List<IActivityPartition> InPartition
		{
			get
			{
				return _inPartition;
			}
			set
			{
				_inPartition = value;
			}
		}


		public IStructuredActivityNode InStructuredNode
		{
			get
			{
				return _inStructuredNode;
			}
			set
			{
				_inStructuredNode = value;
			}
		}


		public List<IActivityEdge> Incoming
		{
			get
			{
				return _incoming;
			}
			set
			{
				_incoming = value;
			}
		}


		public List<IActivityEdge> Outgoing
		{
			get
			{
				return _outgoing;
			}
			set
			{
				_outgoing = value;
			}
		}


		public List<IActivityNode> RedefinedNode
		{
			get
			{
				return _redefinedNode;
			}
			set
			{
				_redefinedNode = value;
			}
		}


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
		/// Name is not declared in this class, so this member forwards to the Name inherited from
		/// XmiElement, which LoadContent also sets.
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

		INamespace INamedElement.Namespace
		{
			get
			{
				return Namespace;
			}

			set
			{
				Namespace = value;
			}
		}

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

		List<IDependency> _clientDependency = new List<IDependency>();
		public List<IDependency> ClientDependency
		{
			get
			{
				return _clientDependency;
			}
			set
			{
				_clientDependency = value;
			}
		}


		public IStringExpression NameExpression
		{
			get
			{
				return _nameExpression;
			}
			set
			{
				_nameExpression = value;
			}
		}


		public INamespace Namespace
		{
			get
			{
				return _namespace;
			}
			set
			{
				_namespace = value;
			}
		}


		public string QualifiedName
		{
			get
			{
				return _qualifiedName;
			}
			set
			{
				_qualifiedName = value;
			}
		}


		public VisibilityKind Visibility
		{
			get
			{
				return _visibility;
			}
			set
			{
				_visibility = value;
			}
		}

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

		List<IComment> _ownedComment = new List<IComment>();
		public List<IComment> OwnedComment
		{
			get
			{
				return _ownedComment;
			}
			set
			{
				_ownedComment = value;
			}
		}

		List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		public List<IRedefinableElement> OwnedElement
		{
			get
			{
				return _ownedElement;
			}
			set
			{
				_ownedElement = value;
			}
		}

		/// <summary>
		/// _owner has no initializer, so it stays null until it is loaded or set, and SaveContent
		/// writes no owner element while it is null.
		/// </summary>
		IRedefinableElement _owner;
		public IRedefinableElement Owner
		{
			get
			{
				return _owner;
			}
			set
			{
				_owner = value;
			}
		}


		public bool IsLeaf
		{
			get
			{
				return _isLeaf;
			}
			set
			{
				_isLeaf = value;
			}
		}


		public List<IRedefinableElement> RedefinedElement
		{
			get
			{
				return _redefinedElement;
			}
			set
			{
				_redefinedElement = value;
			}
		}


		public List<IClassifier> RedefinitionContext
		{
			get
			{
				return _redefinitionContext;
			}
			set
			{
				_redefinitionContext = value;
			}
		}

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
		/// These lists start empty, so a node built only through the constructor exposes empty
		/// lists rather than null. The setters accept any value, null included. LoadContent
		/// replaces each list with whatever LoadList returns.
		/// </summary>
		List<IState> _inState = new List<IState>();
		List<IActivityGroup> _inGroup = new List<IActivityGroup>();
		List<IInterruptibleActivityRegion> _inInterruptibleRegion = new List<IInterruptibleActivityRegion>();
		List<IActivityPartition> _inPartition = new List<IActivityPartition>();
		List<IActivityEdge> _incoming = new List<IActivityEdge>();
		List<IActivityEdge> _outgoing = new List<IActivityEdge>();
		List<IActivityNode> _redefinedNode = new List<IActivityNode>();
		List<IRedefinableElement> _redefinedElement = new List<IRedefinableElement>();
		List<IClassifier> _redefinitionContext = new List<IClassifier>();
		/// <summary>
		/// _isControlType and _isLeaf default to false, and SaveContent writes both as attributes
		/// on every save, even when they are false.
		/// </summary>
		bool _isControlType;
		/// <summary>
		/// _ordering starts null and stays null when the ordering value is missing or unrecognised;
		/// in that case SaveContent writes no ordering element.
		/// </summary>
		ObjectNodeOrderingKind _ordering;
		IBehavior _selection;
		IValueSpecification _upperBound;
		IType _type;
		IActivity _activity;
		IStructuredActivityNode _inStructuredNode;
		IStringExpression _nameExpression;
		INamespace _namespace;
		string _qualifiedName;
		VisibilityKind _visibility;
		bool _isLeaf;
		/// <summary>
		/// The constructor only passes file and parent on to XmiElement. Every property keeps its
		/// field default until LoadContent or a setter fills it.
		/// </summary>
		public ObjectNode(XmiFile file, XmiElement parent) : base(file, parent)
		{
		}



		// Typical element reference.
		public static IObjectNode Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			// XmiElement.Load is asked first. If what it yields is not an IObjectNode, the as-cast
			// gives null and the node is built below.
			IObjectNode item = XmiElement.Load(file, owner, parentXElem, name) as IObjectNode;
			if (item == null)
			{
				// If the item was not previously loaded, create 
				// and load it now.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				item = new ObjectNode(file, owner);
				// A child element takes priority over an attribute. Only when name appears solely
				// as an attribute is its value stored as a reference through
				// SetReferenceFromAttribute. If both are present, the child element is parsed and
				// the attribute is ignored.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					item.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((ObjectNode)item).LoadContent(parentXElem.Element(name));
				}
			}

			return item;
		}


		// Array reference.
		public static IObjectNode Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;

			// Here xelem is the node's own element, such as one entry of a list, so this overload
			// has no attribute-reference path. Any node that XmiElement.Load does not yield is
			// parsed from xelem.
			IObjectNode item = XmiElement.Load(file, owner, xelem) as IObjectNode;
			if (item == null)
			{
				item = new ObjectNode(file, owner);
				((ObjectNode)item).LoadContent(xelem);
			}

			return item;
		}


		/// <summary>
		/// When xelem is null, this returns before base.LoadContent runs and leaves the node
		/// untouched. Otherwise the base content is read first, then each property by its XMI name,
		/// through GetAttributeOrElementValue or the element type's own Load.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			// Each LoadList call assigns a whole new list instead of adding to the current one, so
			// the empty lists from the field initializers never mix with loaded entries.
			InState = LoadList<IState>(File, this, xelem,  "inState", State.Load);
			IsControlType = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue( "isControlType"));
			// Ordering goes through ObjectNodeOrderingKind.Parse, so a missing or unknown ordering
			// text leaves Ordering null.
			Ordering = ObjectNodeOrderingKind.Load(File, this, xelem, "ordering");
			Selection = Behavior.Load(File, this, xelem, "selection");
			UpperBound = ValueSpecification.Load(File, this, xelem, "upperBound");
			// Uml.Type names the loader class. A bare Type here would bind to this class's Type
			// property, whose IType has no Load. Uml.Activity and Uml.Namespace below are
			// qualified for the same reason.
			Type = Uml.Type.Load(File, this, xelem, "type");
			Activity = Uml.Activity.Load(File, this, xelem, "activity");
			InGroup = LoadList<IActivityGroup>(File, this, xelem,  "inGroup", ActivityGroup.Load);
			InInterruptibleRegion = LoadList<IInterruptibleActivityRegion>(File, this, xelem,  "inInterruptibleRegion", InterruptibleActivityRegion.Load);
			InPartition = LoadList<IActivityPartition>(File, this, xelem,  "inPartition", ActivityPartition.Load);
			InStructuredNode = StructuredActivityNode.Load(File, this, xelem, "inStructuredNode");
			Incoming = LoadList<IActivityEdge>(File, this, xelem,  "incoming", ActivityEdge.Load);
			Outgoing = LoadList<IActivityEdge>(File, this, xelem,  "outgoing", ActivityEdge.Load);
			RedefinedNode = LoadList<IActivityNode>(File, this, xelem,  "redefinedNode", ActivityNode.Load);
			ClientDependency = XmiElement.LoadList<IDependency>(File, this, xelem,  "clientDependency", Dependency.Load);
			Name = xelem.GetAttributeOrElementValue(("name"));
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue(("qualifiedName"));
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwnedComment = LoadList<IComment>(File, this, xelem,  "ownedComment", Comment.Load);
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem,  "ownedElement", RedefinableElement.Load);
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			IsLeaf = XmlUtils.GetBoolean(xelem.GetAttributeOrElementValue( "isLeaf"));
			RedefinedElement = LoadList<IRedefinableElement>(File, this, xelem,  "redefinedElement", RedefinableElement.Load);
			RedefinitionContext = LoadList<IClassifier>(File, this, xelem,  "redefinitionContext", Classifier.Load);
		}


		/// <summary>
		/// The two boolean attributes go out before base.SaveContent and before any child element,
		/// because XmlTextWriter accepts attributes only while the start tag is still open.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			xw.WriteAttributeString("isControlType", XmlUtils.BooleanToString(_isControlType));
			xw.WriteAttributeString("isLeaf", XmlUtils.BooleanToString(_isLeaf));
			base.SaveContent(xw);
			SaveArray(xw, "inState", InState);
            // Single references use ?. so a null value writes nothing, while SaveArray is called
            // for every list whatever its content.
            Ordering?.Save(xw, "ordering");
            Selection?.Save(xw, "selection");
            UpperBound?.Save(xw, "upperBound");
            Type?.Save(xw, "type");
            Activity?.Save(xw, "activity");
			SaveArray(xw, "inGroup", InGroup);
			SaveArray(xw, "inInterruptibleRegion", InInterruptibleRegion);
			SaveArray(xw, "inPartition", InPartition);
            InStructuredNode?.Save(xw, "inStructuredNode");
			SaveArray(xw, "incoming", Incoming);
			SaveArray(xw, "outgoing", Outgoing);
			SaveArray(xw, "redefinedNode", RedefinedNode);
			SaveArray(xw, "clientDependency", ClientDependency);
            NameExpression?.Save(xw, "nameExpression");
            Namespace?.Save(xw, "namespace");
			// QualifiedName is always written as a child element, which LoadContent reads back
			// through GetAttributeOrElementValue; a null QualifiedName writes nothing.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
            Visibility?.Save(xw, "visibility");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
            Owner?.Save(xw, "owner");
			SaveArray(xw, "redefinedElement", RedefinedElement);
			SaveArray(xw, "redefinitionContext", RedefinitionContext);
		}
	}
}
