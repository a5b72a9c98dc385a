/*
 * Models a UML time event inside an XMI model, loading its properties from an XElement and saving
 * them back through an XmlTextWriter. The static Load overloads first try XmiElement.Load. When
 * that gives no ITimeEvent, they create an instance and either set a reference from an attribute
 * or parse an element via LoadContent. LoadContent and SaveContent call the base class first and
 * then handle each property under its XMI name. The explicit interface members forward to the
 * public properties, so all views share one set of fields.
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
	/// All explicit interface members below route through these public properties, so each piece of
	/// state lives in exactly one backing field.
	/// </summary>
	public class TimeEvent : XmiElement, ITimeEvent
	{
		#region Getter/Setters
		/// <summary>
		/// Filled from the isRelative attribute or element and always written back as an attribute
		/// by SaveContent.
		/// </summary>
		public bool IsRelative
		{
			get { return _isRelative; }
			set { _isRelative = value; }
		}
		/// <summary>
		/// Loaded through TimeExpression.Load, so a when reference or child element becomes a
		/// TimeExpression owned by this event.
		/// </summary>
		public ITimeExpression When
		{
			get { return _when; }
			set { _when = value; }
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
		/// <summary>
		/// Both branches assign the value as given, so null replaces the initially empty list;
		/// OwnedComment and OwnedElement behave the same way.
		/// </summary>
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
		/// Defaults to false. LoadContent passes no second argument to GetBoolean here, unlike
		/// TimeConstraint's firstEvent, which passes true.
		/// </summary>
		private bool _isRelative;
		private ITimeExpression _when;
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
		/// Internal, so callers outside the assembly go through Load. It tags the element as
		/// UmlTimeEvent after base(file, parent) has run.
		/// </summary>
		internal TimeEvent(XmiFile file, XmiElement parent)
		: base(file, parent)
		{
			XmiType = XmiType.UmlTimeEvent;
 		}
		#endregion
	
		/// <summary>
		/// Returns XmiElement.Load's result when it is an ITimeEvent. Otherwise, missing both a
		/// child element and an attribute named name gives null. An attribute alone becomes a
		/// reference via SetReferenceFromAttribute. A child element is parsed with LoadContent.
		/// </summary>
		public static ITimeEvent Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			var retVal =  XmiElement.Load(file, owner, parentXElem, name) as ITimeEvent;
			if (retVal == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				retVal = new TimeEvent(file, owner);
				// When both an element and an attribute named name exist, this test fails and the
				// element wins.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					retVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
				((TimeEvent)retVal).LoadContent(parentXElem.Element(name));
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Parses xelem directly; null input returns null, and a new TimeEvent is built only when
		/// XmiElement.Load does not supply an ITimeEvent.
		/// </summary>
		public static ITimeEvent Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			var retVal =  XmiElement.Load(file, owner, xelem) as ITimeEvent;
			if (retVal == null)
			{
				retVal = new TimeEvent(file, owner);
				((TimeEvent)retVal).LoadContent(xelem);
			}
			return retVal;
		}
	
		/// <summary>
		/// Calls base.LoadContent before reading its own properties. Each assignment is
		/// unconditional, so loading again overwrites earlier values, including lists.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			// No second argument is passed to GetBoolean here, unlike the true passed for
			// firstEvent in TimeConstraint.
			IsRelative = XmlUtils.GetBoolean(XmlUtils.GetAttributeOrElementValue(xelem, ("isRelative")));
			When = TimeExpression.Load(File, this, xelem, "when");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			// Uml.TemplateParameter is qualified because the bare name inside this class refers to
			// the TemplateParameter property; Uml.Namespace below is qualified for the same
			// reason.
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
			xw.WriteAttributeString("isRelative", XmlUtils.BooleanToString(_isRelative));
			// isRelative must be written before this call because XmlTextWriter only accepts
			// attributes while the start tag is open. Writing it after base content or child
			// elements would throw InvalidOperationException.
			base.SaveContent(xw);

			//Elements.
			When?.Save(xw, "when");
			// Null references are skipped by ?. and write nothing, while lists are written through
			// SaveArray under the names LoadContent reads.
			Visibility?.Save(xw, "visibility");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Skips only null; an empty string still writes an empty qualifiedName element.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
