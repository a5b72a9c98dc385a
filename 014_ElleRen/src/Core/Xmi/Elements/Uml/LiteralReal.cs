/*
 * Holds a UML LiteralReal element together with its single-precision Value, loaded from and saved
 * to XMI. The interface properties forward to the class's public properties, so the interface and
 * the class share one set of backing fields. The static Load overloads reuse an instance found by
 * XmiElement.Load, or else create one and call LoadContent. LoadContent parses Value with the
 * invariant culture, and SaveContent writes it back the same way before the remaining properties.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML LiteralReal.
	/// </summary>
	public partial class LiteralReal : XmiElement, ILiteralReal
	{
		/// <summary>
		/// Every explicit interface member below delegates to the public property of the same name,
		/// in both the getter and the setter.
		/// </summary>
		IType ITypedElement.Type { get { return this.Type; } set { this.Type = value; } }
		List<IDependency> INamedElement.ClientDependency { get { return this.ClientDependency; } set { this.ClientDependency = value; } }
		string INamedElement.Name { get { return this.Name; } set { this.Name = value; } }
		IStringExpression INamedElement.NameExpression { get { return this.NameExpression; } set { this.NameExpression = value; } }
		INamespace INamedElement.Namespace { get { return this.Namespace; } set { this.Namespace = value; } }
		string INamedElement.QualifiedName { get { return this.QualifiedName; } set { this.QualifiedName = value; } }
		VisibilityKind INamedElement.Visibility { get { return this.Visibility; } set { this.Visibility = value; } }
		List<IComment> IElement.OwnedComment { get { return this.OwnedComment; } set { this.OwnedComment = value; } }
		List<IRedefinableElement> IElement.OwnedElement { get { return this.OwnedElement; } set { this.OwnedElement = value; } }
		IRedefinableElement IElement.Owner { get { return this.Owner; } set { this.Owner = value; } }
		ITemplateParameter IParameterableElement.OwningTemplateParameter { get { return this.OwningTemplateParameter; } set { this.OwningTemplateParameter = value; } }
		ITemplateParameter IParameterableElement.TemplateParameter { get { return this.TemplateParameter; } set { this.TemplateParameter = value; } }

		/// <summary>
		/// Stays 0 until LoadContent runs. Loading sets it from the "value" attribute or element,
		/// with 0f passed to the parser as its fallback.
		/// </summary>
		private float _value;
		/// <summary>Gets or sets Value.</summary>
		public float Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		private IType _type;
		/// <summary>Gets or sets Type.</summary>
		public IType Type
		{
			get { return this._type; }
			set { this._type = value; }
		}

		private VisibilityKind _visibility;
		/// <summary>Gets or sets Visibility.</summary>
		public VisibilityKind Visibility
		{
			get { return this._visibility; }
			set { this._visibility = value; }
		}

		private List<IDependency> _clientDependency = new List<IDependency>();
		/// <summary>Gets or sets ClientDependency.</summary>
		public List<IDependency> ClientDependency
		{
			get { return this._clientDependency; }
			set { this._clientDependency = value; }
		}

		private IStringExpression _nameExpression;
		/// <summary>Gets or sets NameExpression.</summary>
		public IStringExpression NameExpression
		{
			get { return this._nameExpression; }
			set { this._nameExpression = value; }
		}

		private INamespace _namespace;
		/// <summary>Gets or sets Namespace.</summary>
		public INamespace Namespace
		{
			get { return this._namespace; }
			set { this._namespace = value; }
		}

		private string _qualifiedName;
		/// <summary>Gets or sets QualifiedName.</summary>
		public string QualifiedName
		{
			get { return this._qualifiedName; }
			set { this._qualifiedName = value; }
		}

		private List<IComment> _ownedComment = new List<IComment>();
		/// <summary>Gets or sets OwnedComment.</summary>
		public List<IComment> OwnedComment
		{
			get { return this._ownedComment; }
			set { this._ownedComment = value; }
		}

		/// <summary>
		/// Initialised to an empty list, but LoadContent assigns a new reference from LoadList.
		/// Holders of the initial list do not see loaded items.
		/// </summary>
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		/// <summary>Gets or sets OwnedElement.</summary>
		public List<IRedefinableElement> OwnedElement
		{
			get { return this._ownedElement; }
			set { this._ownedElement = value; }
		}

		private IRedefinableElement _owner;
		/// <summary>Gets or sets Owner.</summary>
		public IRedefinableElement Owner
		{
			get { return this._owner; }
			set { this._owner = value; }
		}

		private ITemplateParameter _owningTemplateParameter;
		/// <summary>Gets or sets OwningTemplateParameter.</summary>
		public ITemplateParameter OwningTemplateParameter
		{
			get { return this._owningTemplateParameter; }
			set { this._owningTemplateParameter = value; }
		}

		private ITemplateParameter _templateParameter;
		/// <summary>Gets or sets TemplateParameter.</summary>
		public ITemplateParameter TemplateParameter
		{
			get { return this._templateParameter; }
			set { this._templateParameter = value; }
		}

		/// <summary>
		/// Not public, so new instances come from the Load overloads. After the base constructor
		/// runs, XmiType is set to the UML LiteralReal kind.
		/// </summary>
		internal LiteralReal(XmiFile file, XmiElement parent)
			: base (file, parent)
		{
			this.XmiType = XmiType.UmlLiteralReal;
		}

		/// <summary>Load from optional child element, idref attribute, or existing instance. Returns null if not found.</summary>
		public static new ILiteralReal Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// No parent element means there is nothing to search, so null is returned.
			if (parentXElem == null) return null;
			// An instance already known to the base loader is reused. A result of another element
			// type becomes null through the as cast and falls into the creation branch.
			var value = XmiElement.Load(file, owner, parentXElem, name) as ILiteralReal;
			if (value == null)
			{
				// Returns null when the name matches neither a child element nor an attribute.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				value = new LiteralReal(file, owner);
				// An attribute with no matching child element is stored as a reference string and
				// no content is parsed. If a child element exists, it is parsed even when an
				// attribute of the same name is also present.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((LiteralReal)value).LoadContent(parentXElem.Element(name));
				}
			}
			return value;
		}

		/// <summary>Load from XML element and assign to owner, or return existing instance.</summary>
		public static new ILiteralReal Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			// Given the element directly, so any non-null element produces an instance: either an
			// existing one or a newly created one filled by LoadContent.
			if (xelem == null) return null;
			var value = XmiElement.Load(file, owner, xelem) as ILiteralReal;
			if (value == null)
			{
				value = new LiteralReal(file, owner);
				((LiteralReal)value).LoadContent(xelem);
			}
			return value;
		}

		/// <summary>Load data from XML element.</summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// The base content is read first. Value comes next, parsed with the invariant culture
			// so that "2.5" reads as 2.5 regardless of the machine's decimal separator.
			base.LoadContent(xelem);
			this.Value = Parsers.ParseFloatInvariant(XmlUtils.GetAttributeOrElementValue(xelem, "value"), 0f);
			// The remaining properties are read under their own names: single references through
			// each class's named Load overload, and lists through LoadList with a per-item loader.
			this.Type = Uml.Type.Load(this.File, this, xelem, "type");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Uml.Dependency.Load(file, parent, elem); });
			// Plain string properties are read from an attribute or a child element of the same
			// name.
			this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.NameExpression = Uml.StringExpression.Load(this.File, this, xelem, "nameExpression");
			this.Namespace = Uml.Namespace.Load(this.File, this, xelem, "namespace");
			this.QualifiedName = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "qualifiedName");
			this.OwnedComment = XmiElement.LoadList<IComment>(this.File, this, xelem, "ownedComment", (file, parent, elem) => { return Uml.Comment.Load(file, parent, elem); });
			this.OwnedElement = XmiElement.LoadList<IRedefinableElement>(this.File, this, xelem, "ownedElement", (file, parent, elem) => { return Uml.RedefinableElement.Load(file, parent, elem); });
			this.Owner = Uml.RedefinableElement.Load(this.File, this, xelem, "owner");
			this.OwningTemplateParameter = Uml.TemplateParameter.Load(this.File, this, xelem, "owningTemplateParameter");
			this.TemplateParameter = Uml.TemplateParameter.Load(this.File, this, xelem, "templateParameter");
		}

		/// <summary>Save to xml.</summary>
		public override void SaveContent(System.Xml.XmlTextWriter xw)
		{
			// Base content is written first, and then Value is always written, even when it is 0.
			base.SaveContent(xw);
			// Formats with the invariant culture, so 2.5f is written as "2.5" and not "2,5" under
			// a comma-decimal culture. This matches the invariant parse in LoadContent.
			xw.WriteElementString("value", this.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			(this.Type as IXmiElement)?.Save(xw, "type");
			// Writes nothing when Visibility is null.
			this.Visibility?.Save(xw, "visibility");
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			(this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
			(this.Namespace as IXmiElement)?.Save(xw, "namespace");
			// A null QualifiedName produces no element at all rather than an empty one.
			if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			(this.Owner as IXmiElement)?.Save(xw, "owner");
			(this.OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
			(this.TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
		}
	}
}
