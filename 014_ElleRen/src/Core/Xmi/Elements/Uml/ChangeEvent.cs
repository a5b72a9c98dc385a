/*
 * Maps a UML change event between XMI XML and an object exposing its change expression plus named,
 * packageable and parameterable element properties. The two static Load overloads defer to
 * XmiElement.Load first. They build and fill a new event only when that returns nothing usable as
 * IChangeEvent, choosing between the attribute-reference path and content parsing. LoadContent
 * runs the base loader and then reassigns each property, giving this event as owner to every
 * nested loader. SaveContent writes the base content followed by each non-null property or list,
 * and writes no attributes of its own.
 */
using System.Collections.Generic;
using System.Xml.Linq;

using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	public class ChangeEvent : XmiElement, IChangeEvent
	{
		#region Member Variables
		
		private IValueSpecification _changeExpression;
		private List<IDependency> _clientDependency = new List<IDependency>();
		private IStringExpression _nameExpression;
		private INamespace _namespace;
		private string _qualifiedName;
		private VisibilityKind _visibility;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;
		private ITemplateParameter _owningTemplateParameter;
		private ITemplateParameter _templateParameter;
		
		#endregion
		#region Interfaces
		#region IChangeEvent
		public IValueSpecification ChangeExpression { get { return _changeExpression; } set { _changeExpression = value; } }
		#endregion
		#region IEvent
		public VisibilityKind Visibility { get { return _visibility; } set { _visibility = value; } }
		#endregion
		#region IPackageableElement
		public ITemplateParameter OwningTemplateParameter { get { return _owningTemplateParameter; } set { _owningTemplateParameter = value; } }
		#endregion
		#region IParameterableElement
		public ITemplateParameter TemplateParameter { get { return _templateParameter; } set { _templateParameter = value; } }
		#endregion
		#region INamedElement
		public List<IDependency> ClientDependency { get { return _clientDependency; } set { _clientDependency = value; } }
		public IStringExpression NameExpression { get { return _nameExpression; } set { _nameExpression = value; } }
		public INamespace Namespace { get { return _namespace; } set { _namespace = value; } }
		public string QualifiedName { get { return _qualifiedName; } set { _qualifiedName = value; } }
		#endregion
		#region IElement
		public List<IComment> OwnedComment { get { return _ownedComment; } set { _ownedComment = value; } }
		public List<IRedefinableElement> OwnedElement { get { return _ownedElement; } set { _ownedElement = value; } }
		public IRedefinableElement Owner { get { return _owner; } set { _owner = value; } }
		#endregion
		#endregion
		/// <summary>
		/// Only sets the XmiType tag. Lists start empty and every other property stays at its
		/// default until LoadContent or a setter fills it.
		/// </summary>
		internal ChangeEvent(XmiFile file, XmiElement parent) : base(file, parent)
		{ XmiType = XmiType.UmlChangeEvent; }

		/// <summary>
		/// Returns null for a null parent, or when the lookup fails and no child element or
		/// attribute carries the given name. If both are present, the child element is parsed and
		/// the attribute is ignored.
		/// </summary>
		public static IChangeEvent? Load(XmiFile file, XmiElement? owner, XElement? parentXElem, string name)
		{
			if (parentXElem == null)
				return null;

			var element = XmiElement.Load(file, owner, parentXElem, name) as IChangeEvent;
			if (element == null)
			{
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null)
					return null;

				element = new ChangeEvent(file, owner);
				// Attribute-only form: for example changeExpression="id1" on the parent passes
				// "id1" to SetReferenceFromAttribute and loads no content.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
					element.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				else
					((ChangeEvent)element).LoadContent(parentXElem.Element(name));
			}
			return element;
		}

		/// <summary>
		/// Takes the event's own element directly, as the LoadList callbacks do. A null input gives
		/// null, and no reference form is considered.
		/// </summary>
		public static IChangeEvent? Load(XmiFile file, XmiElement? owner, XElement? xelem)
		{
			if (xelem == null)
				return null;
			var element = XmiElement.Load(file, owner, xelem) as IChangeEvent;
			if (element == null)
			{
				element = new ChangeEvent(file, owner);
				((ChangeEvent)element).LoadContent(xelem);
			}
			return element;
		}

		/// <summary>
		/// Replaces every property, lists included, so calling it twice does not accumulate
		/// entries. A null element is a no-op.
		/// </summary>
		protected override void LoadContent(XElement? xelem)
		{
			if (xelem == null)
				return;
			base.LoadContent(xelem);
			ChangeExpression = ElleRen.Core.Xmi.Elements.Uml.ValueSpecification.Load(File, this, xelem, "changeExpression");
			Visibility = ElleRen.Core.Xmi.Elements.Uml.VisibilityKind.Load(File, this, xelem, "visibility");
			OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
			ClientDependency = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			// Name is read from an attribute or child element, but this class's SaveContent writes
			// no name itself.
			Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			NameExpression = ElleRen.Core.Xmi.Elements.Uml.StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			OwnedComment = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = ElleRen.Core.Xmi.Elements.XmiElement.LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = ElleRen.Core.Xmi.Elements.Uml.RedefinableElement.Load(File, this, xelem, "owner");
		}
		/// <summary>
		/// Properties are written in the same order LoadContent reads them, minus Name.
		/// </summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			base.SaveContent(xw);
			ChangeExpression?.Save(xw, "changeExpression");
			Visibility?.Save(xw, "visibility");
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// qualifiedName is emitted as a child element and only when non-null. LoadContent
			// reads it back from either an element or an attribute.
			if (QualifiedName != null)
				xw.WriteElementString("qualifiedName", QualifiedName);
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
