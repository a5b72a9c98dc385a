/*
 * Holds one UML event read from XMI and writes it back. Load returns the object from the base
 * XmiElement.Load when it implements IEvent. Otherwise it builds a new Event and fills it through
 * LoadContent. SaveContent writes the same properties back after the base content. The explicit
 * interface members forward to the public properties, so each interface view shares the same
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class Event : XmiElement, IEvent
	{
		private VisibilityKind _visibility;

		public VisibilityKind Visibility { get => _visibility; set => _visibility = value; }

		private ITemplateParameter _owningTemplateParameter;

		public ITemplateParameter OwningTemplateParameter { get => _owningTemplateParameter; set => _owningTemplateParameter = value; }

		private ITemplateParameter _templateParameter;

		public ITemplateParameter TemplateParameter { get => _templateParameter; set => _templateParameter = value; }

		/// <summary>
		/// Starts empty, but LoadContent replaces it with the list LoadList returns.
		/// </summary>
		private List<IDependency> _clientDependency = new List<IDependency>();

		public List<IDependency> ClientDependency { get => _clientDependency; set => _clientDependency = value; }

		private IStringExpression _nameExpression;

		public IStringExpression NameExpression { get => _nameExpression; set => _nameExpression = value; }

		private INamespace _namespace;

		public INamespace Namespace { get => _namespace; set => _namespace = value; }

		private string _qualifiedName;

		public string QualifiedName { get => _qualifiedName; set => _qualifiedName = value; }

		private List<IComment> _ownedComment = new List<IComment>();

		public List<IComment> OwnedComment { get => _ownedComment; set => _ownedComment = value; }

		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();

		public List<IRedefinableElement> OwnedElement { get => _ownedElement; set => _ownedElement = value; }

		private IRedefinableElement _owner;

		public IRedefinableElement Owner { get => _owner; set => _owner = value; }

		/// <summary>
		/// These explicit members only forward to the public properties, and Name forwards to the
		/// inherited Name.
		/// </summary>
		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get => OwningTemplateParameter;
			set => OwningTemplateParameter = value;
		}

		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get => TemplateParameter;
			set => TemplateParameter = value;
		}

		List<IDependency> INamedElement.ClientDependency
		{
			get => ClientDependency;
			set => ClientDependency = value;
		}

		string INamedElement.Name
		{
			get => Name;
			set => Name = value;
		}

		IStringExpression INamedElement.NameExpression
		{
			get => NameExpression;
			set => NameExpression = value;
		}

		INamespace INamedElement.Namespace
		{
			get => Namespace;
			set => Namespace = value;
		}

		string INamedElement.QualifiedName
		{
			get => QualifiedName;
			set => QualifiedName = value;
		}

		VisibilityKind INamedElement.Visibility
		{
			get => Visibility;
			set => Visibility = value;
		}

		List<IComment> IElement.OwnedComment
		{
			get => OwnedComment;
			set => OwnedComment = value;
		}

		List<IRedefinableElement> IElement.OwnedElement
		{
			get => OwnedElement;
			set => OwnedElement = value;
		}

		IRedefinableElement IElement.Owner
		{
			get => Owner;
			set => Owner = value;
		}


		public Event(XmiFile file, XmiElement parent) : base(file, parent) { }

		/// <summary>
		/// Reads the property called name from parentXElem, and a null parent gives null. A
		/// base-loader result that is an IEvent is returned as it is; otherwise a new Event is
		/// built.
		/// </summary>
		public static IEvent Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem is null)
			{
				return null;
			}

			IEvent ret = XmiElement.Load(file, owner, parentXElem, name) as IEvent;
			if (ret is null)
			{
				// Neither a child element nor an attribute of that name means the property is
				// absent, so null is returned.
				if (parentXElem.Element(name) is null && parentXElem.Attribute(name) is null)
				{
					return null;
				}

				ret = new Event(file, owner);

				// With only an attribute, its value is passed to SetReferenceFromAttribute. A
				// child element, with or without an attribute, takes precedence, and its content
				// is loaded.
				if (parentXElem.Element(name) is null && !(parentXElem.Attribute(name) is null))
					ret.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				else
					((Event)ret).LoadContent(parentXElem.Element(name));
			}
			return ret;
		}

		/// <summary>
		/// Loads from xelem directly, so a non-null element that the base loader does not resolve
		/// to an IEvent always becomes a new Event.
		/// </summary>
		public static IEvent Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem is null)
				return null;

			IEvent ret = XmiElement.Load(file, owner, xelem) as IEvent;
			if (ret is null)
			{
				ret = new Event(file, owner);
				((Event)ret).LoadContent(xelem);
			}
			return ret;
		}

		/// <summary>
		/// Reads the base content first, then overwrites every property from xelem, with this as
		/// the owner of each nested object. A second call replaces earlier values instead of
		/// merging them.
		/// </summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem is null)
				return;

			base.LoadContent(xelem);

			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			OwningTemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = LoadList(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name and QualifiedName are plain strings taken from an attribute or an element of
			// that name.
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			OwnedComment = LoadList(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		/// <summary>
		/// Writes the base content first, then the properties in a fixed order. Single objects are
		/// cast to IXmiElement, so a null value, or one that does not implement IXmiElement, is
		/// skipped. Lists go through SaveArray.
		/// </summary>
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			Visibility?.Save(xw, "visibility");
			(OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
			(TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			(NameExpression as IXmiElement)?.Save(xw, "nameExpression");
			(Namespace as IXmiElement)?.Save(xw, "namespace");

			// Written only when set, and always as a child element.
			if (!(QualifiedName is null))
				xw.WriteElementString("qualifiedName", QualifiedName);

			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			(Owner as IXmiElement)?.Save(xw, "owner");
		}
	}
}
