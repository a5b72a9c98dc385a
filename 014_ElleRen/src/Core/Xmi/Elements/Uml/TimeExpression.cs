/*
 * Models a UML time expression inside an XMI model: an expression value plus observations,
 * together with the usual named, typed and templated element properties. The static Load overloads
 * first try XmiElement.Load. When that gives no ITimeExpression, they create an instance and
 * either set a reference from an attribute or parse an element via LoadContent. LoadContent and
 * SaveContent call the base class first and then handle each property by name. Unlike the time
 * constraint and time event, it writes no attribute of its own, only child elements.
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
	/// Each public property has one backing field, and the explicit ITypedElement, INamedElement,
	/// IElement and IParameterableElement members forward to these properties, so all views share
	/// state.
	/// </summary>
	public class TimeExpression : XmiElement, ITimeExpression
	{
		#region Getter/Setters
		/// <summary>
		/// Loaded through ValueSpecification.Load under the name expr and saved back under the same
		/// name; stays null when nothing resolves.
		/// </summary>
		public IValueSpecification Expr
		{
			get { return _expr; }
			set { _expr = value; }
		}
		/// <summary>
		/// Both setter branches assign the value as given, so null replaces the initially empty
		/// list; ClientDependency, OwnedComment and OwnedElement follow the same pattern.
		/// </summary>
		public List<IObservation> Observation
		{
			get { return _observation; }
			set 
			{
				if (value == null)
				{
					_observation = null;
				}
				else
				{
					_observation = value;
				}
			}
		}
		public IType Type
		{
			get { return _type; }
			set { _type = value; }
		}
		public VisibilityKind Visibility
		{
			get { return _visibility; }
			set { _visibility = value; }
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
		#endregion
		#region ITypedElement implementation.
		/// <summary>
		/// Forwards to the public Type property so the typed-element view and the class share
		/// _type.
		/// </summary>
		IType ITypedElement.Type { get { return Type; } set { Type = value; } }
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
		#region IParameterableElement implementation.
		ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return OwningTemplateParameter; } set { OwningTemplateParameter = value; } }
		ITemplateParameter IParameterableElement.TemplateParameter { get { return TemplateParameter; } set { TemplateParameter = value; } }
		#endregion
		private IValueSpecification _expr;
		/// <summary>
		/// The list fields start empty rather than null; LoadContent replaces each with the list
		/// returned by LoadList.
		/// </summary>
		private List<IObservation> _observation = new List<IObservation>();
		private IType _type;
		private VisibilityKind _visibility;
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		private ITemplateParameter _owningTemplateParameter;
		private ITemplateParameter _templateParameter;

		#region Constructors
		/// <summary>
		/// Internal, so callers outside the assembly go through Load. It tags the element as
		/// UmlTimeExpression after base(file, parent) has run.
		/// </summary>
		internal TimeExpression(XmiFile file, XmiElement parent)
		: base(file, parent)
		{
			XmiType = XmiType.UmlTimeExpression;
 		}
		#endregion
	
		/// <summary>
		/// Returns XmiElement.Load's result when it is an ITimeExpression. Otherwise, missing both
		/// a child element and an attribute named name gives null. An attribute alone becomes a
		/// reference via SetReferenceFromAttribute. A child element is parsed with LoadContent.
		/// </summary>
		public static ITimeExpression Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null) return null;
			var retVal =  XmiElement.Load(file, owner, parentXElem, name) as ITimeExpression;
			if (retVal == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				retVal = new TimeExpression(file, owner);
				// When both an element and an attribute named name exist, this test fails and the
				// element is parsed instead.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					retVal.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
				((TimeExpression)retVal).LoadContent(parentXElem.Element(name));
				}
			}
			return retVal;
		}
		
		/// <summary>
		/// Parses xelem directly: null input returns null, and a new instance is built only when
		/// XmiElement.Load supplies no ITimeExpression.
		/// </summary>
		public static ITimeExpression Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null) return null;
			var retVal =  XmiElement.Load(file, owner, xelem) as ITimeExpression;
			if (retVal == null)
			{
				retVal = new TimeExpression(file, owner);
				((TimeExpression)retVal).LoadContent(xelem);
			}
			return retVal;
		}
	
		/// <summary>
		/// Calls base.LoadContent first, then reads each property by name, finishing with the two
		/// template parameters. Assignments are unconditional, so a repeated call replaces all
		/// earlier values.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			base.LoadContent(xelem);
			Expr = ValueSpecification.Load(File, this, xelem, "expr");
			// Uml.Observation is qualified because inside this class the bare name refers to the
			// Observation property; Uml.Type and Uml.TemplateParameter are qualified for the same
			// reason.
			Observation = LoadList<IObservation>(File, this, xelem, "observation", (file, parent, elem) => Uml.Observation.Load(file, parent,  elem));
			Type = Uml.Type.Load(File, this, xelem, "type");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent,  elem));
			Name = XmlUtils.GetAttributeOrElementValue(xelem, ("name"));
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			// Written with the full namespace because Namespace alone names the property of this
			// class here.
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = XmlUtils.GetAttributeOrElementValue(xelem, ("qualifiedName"));
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent,  elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent,  elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		}

		/// <summary>
		/// This type writes no attributes of its own, so the base content comes first and child
		/// elements follow. Null references are skipped by ?., and lists go through SaveArray.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			//Attributes.
			base.SaveContent(xw);

			//Elements.
			Expr?.Save(xw, "expr");
			SaveArray(xw, "observation", Observation);
			Type?.Save(xw, "type");
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Only null is skipped; an empty string still writes an empty qualifiedName element.
			if (QualifiedName != null) xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			// The template parameters are saved last, in the same order LoadContent reads them.
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
		}
	}
}
