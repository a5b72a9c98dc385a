/*
 * Models a UML time constraint inside an XMI model: it reads its properties from an XElement,
 * keeps them in private fields, and writes them back through an XmlTextWriter. A static Load first
 * asks XmiElement.Load for an existing element. Only when that yields no ITimeConstraint does it
 * build a new instance, which either records a reference taken from an attribute or parses a child
 * element through LoadContent. LoadContent and SaveContent both call the base class first and then
 * handle each property under its XMI name. The explicit interface members forward to the public
 * properties, so every interface view reads and writes the same fields.
 */
using ElleRen.Core.Utils;
using System;

using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// Each property has one backing field, and the explicit interface members further down
	/// delegate to these properties instead of holding state of their own.
	/// </summary>
	public class TimeConstraint : XmiElement, ITimeConstraint
	{
		#region Getter/Setters
		public bool FirstEvent
		{
			get { return _firstEvent; }
			set { _firstEvent = value; }
		}
		public ITimeInterval Specification
		{
			get { return _specification; }
			set { _specification = value; }
		}
		/// <summary>
		/// Both branches store the value unchanged, so assigning null replaces the initially empty
		/// list with null rather than clearing it; ClientDependency, OwnedComment and OwnedElement
		/// behave the same way.
		/// </summary>
		public List<IRedefinableElement> ConstrainedElement
		{
			get { return _constrainedElement; }
			set 
			{
				if (value == null)
				{
					_constrainedElement = null;
				}
				else
				{
					_constrainedElement = value;
				}
			}
		}
		public INamespace Context
		{
			get { return _context; }
			set { _context = value; }
		}
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
		}
		public ITemplateParameter OwningTemplateParameter
		{
			get { return _owningTemplateParameter; }
			set { _owningTemplateParameter = value; }
		}
		public ITemplateParameter TemplateParameter
		{
			get { return _templateParameter; }
			set { _templateParameter = value; }
		}
		public List<IDependency> ClientDependency
		{
			get { return _clientDependency; }
			set 
			{
				if (value == null)
				{
					_clientDependency = null;
				}
				else
				{
					_clientDependency = value;
				}
			}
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
		public List<IComment> OwnedComment
		{
			get { return _ownedComment; }
			set 
			{
				if (value == null)
				{
					_ownedComment = null;
				}
				else
				{
					_ownedComment = value;
				}
			}
		}
		public List<IRedefinableElement> OwnedElement
		{
			get { return _ownedElement; }
			set 
			{
				if (value == null)
				{
					_ownedElement = null;
				}
				else
				{
					_ownedElement = value;
				}
			}
		}
		public IRedefinableElement Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}
		#endregion
		#region IIntervalConstraint implementation.
		/// <summary>
		/// The cast lets a plain IInterval be assigned through this interface view. Null passes
		/// through, but any value that is not an ITimeInterval throws InvalidCastException here
		/// instead of being stored.
		/// </summary>
		IInterval IIntervalConstraint.Specification { get { return Specification; } set { Specification = ((ITimeInterval)value); } }
		#endregion
		#region IConstraint implementation.
		List<IRedefinableElement> IConstraint.ConstrainedElement { get { return ConstrainedElement; } set { ConstrainedElement = value; } }
		INamespace IConstraint.Context { get { return Context; } set { Context = value; } }
		/// <summary>
		/// Same cast as the IIntervalConstraint view: an IValueSpecification that is not an
		/// ITimeInterval is rejected with InvalidCastException.
		/// </summary>
		IValueSpecification IConstraint.Specification { get { return Specification; } set { Specification = ((ITimeInterval)value); } }
		#endregion
		#region IParameterableElement implementation.
		ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return OwningTemplateParameter; } set { OwningTemplateParameter = value; } }
		ITemplateParameter IParameterableElement.TemplateParameter { get { return TemplateParameter; } set { TemplateParameter = value; } }
		#endregion
		#region INamedElement implementation.
		List<IDependency> INamedElement.ClientDependency { get { return ClientDependency; } set { ClientDependency = value; } }
		string INamedElement.Name { get { return Name; } set { Name = value; } }
		IStringExpression INamedElement.NameExpression { get { return NameExpression; } set { NameExpression = value; } }
		INamespace INamedElement.Namespace { get { return Namespace; } set { Namespace = value; } }
		string INamedElement.QualifiedName { get { return QualifiedName; } set { QualifiedName = value; } }
		VisibilityKind INamedElement.Visibility { get { return Visibility; } set { Visibility = value; } }
		#endregion
		#region IElement implementation.
		List<IComment> IElement.OwnedComment { get { return OwnedComment; } set { OwnedComment = value; } }
		List<IRedefinableElement> IElement.OwnedElement { get { return OwnedElement; } set { OwnedElement = value; } }
		IRedefinableElement IElement.Owner { get { return Owner; } set { Owner = value; } }
		#endregion
		/// <summary>
		/// Starts true, the same value LoadContent passes as the second argument of GetBoolean when
		/// it reads firstEvent.
		/// </summary>
		private bool _firstEvent = true;
		private ITimeInterval _specification;
		/// <summary>
		/// The list fields start as empty lists rather than null, so a new instance has lists until
		/// LoadContent replaces them with what LoadList returns.
		/// </summary>
		private List<IRedefinableElement> _constrainedElement = new List<IRedefinableElement>();
		private INamespace _context;
		private VisibilityKind _visibility;
		private ITemplateParameter _owningTemplateParameter;
		private ITemplateParameter _templateParameter;
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#region Constructors
		/// <summary>
		/// Internal, so code outside the assembly obtains instances through the Load methods. It
		/// tags the element as UmlTimeConstraint after base(file, parent) has run.
		/// </summary>
		internal TimeConstraint(XmiFile file, XmiElement parent)
		: base(file, parent)
		{
			XmiType = XmiType.UmlTimeConstraint;
 		}
		#endregion
	
		/// <summary>
		/// Resolves the property called name on parentXElem. A result of XmiElement.Load that is
		/// not an ITimeConstraint is dropped by the as cast. After that, missing both a child
		/// element and an attribute named name gives null. An attribute alone gives a new instance
		/// whose reference is set from the attribute value. A child element is parsed with
		/// LoadContent.
		/// </summary>
		public static ITimeConstraint Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			var retVal =  XmiElement.Load(file, owner, parentXElem, name) as ITimeConstraint;
			if (retVal == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				retVal = new TimeConstraint(file, owner);
				// The child element takes precedence: when both an attribute and an element named
				// name exist, this test fails and the element is parsed.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					retVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
				((TimeConstraint)retVal).LoadContent(parentXElem.Element(name));
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Parses xelem itself rather than a named child. It returns null only for null input and
		/// otherwise falls back to a new instance when XmiElement.Load produces no ITimeConstraint.
		/// </summary>
		public static ITimeConstraint Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			var retVal =  XmiElement.Load(file, owner, xelem) as ITimeConstraint;
			if (retVal == null)
			{
				retVal = new TimeConstraint(file, owner);
				((TimeConstraint)retVal).LoadContent(xelem);
			}
			return retVal;
		}
	
		/// <summary>
		/// Runs base.LoadContent first, then reads each property from the attribute or child
		/// element of the same name. Every line assigns unconditionally, so a second call replaces
		/// the earlier values rather than merging with them.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			// The second GetBoolean argument is true, matching the initial value of _firstEvent.
			FirstEvent = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, ("firstEvent")), true);
			Specification = TimeInterval.Load(File, this, xelem, "specification");
			// The lambda adapts RedefinableElement.Load to the callback LoadList expects, so each
			// entry is built with this instance as its parent.
			ConstrainedElement = LoadList<IRedefinableElement>(File, this, xelem, "constrainedElement", (file, parent, elem) => RedefinableElement.Load(file, parent,  elem));
			// Uml.Namespace is qualified because inside this class the bare name Namespace refers
			// to the property, not the type; Uml.TemplateParameter below is qualified for the same
			// reason.
			Context = Uml.Namespace.Load(File, this, xelem, "context");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent,  elem));
			Name = XmlUtils.GetAttributeOrElementValue(xelem, ("name"));
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, ("qualifiedName"));
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent,  elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent,  elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			//Attributes.
			xw.WriteAttributeString("firstEvent", XmlUtils.BooleanToString(_firstEvent));
			// firstEvent is written before this call because XmlTextWriter accepts attributes only
			// while the start tag is still open. Written after base content or any child element,
			// WriteAttributeString would throw InvalidOperationException.
			base.SaveContent(xw);

			//Elements.
			Specification?.Save(xw, "specification");
			// Single references use ?. and are skipped when null, while lists go through SaveArray
			// under the same names LoadContent reads.
			SaveArray(xw, "constrainedElement", ConstrainedElement);
			Context?.Save(xw, "context");
			Visibility?.Save(xw, "visibility");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Only null is skipped here; an empty string still produces an empty qualifiedName
			// element.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
