/*
 * Holds the properties of a UML LiteralSpecification read from or written to an XMI document, with
 * interface members forwarding to public properties so both views share one set of fields. Unlike
 * the literal classes beside it, the constructor is public and leaves XmiType as the base set it.
 * The named Load overload resolves a child element, an attribute reference, or an instance already
 * known to XmiElement.Load. The element overload either reuses an instance or builds one and fills
 * it through LoadContent, and SaveContent writes the properties back after the base content.
 */
using System;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Xmi.Elements;
using System.Collections.Generic;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML LiteralSpecification.
	/// </summary>
	public partial class LiteralSpecification : XmiElement, ILiteralSpecification
	{
		/// <summary>
		/// Each explicit interface property below forwards its getter and setter to the public
		/// property of the same name.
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

		/// <summary>
		/// Begins as an empty list. LoadContent swaps in the list returned by LoadList, so earlier
		/// references to this list are left behind.
		/// </summary>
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

		/// <summary>Creates a new instance.</summary>
		public LiteralSpecification(XmiFile file, XmiElement parent)
			: base (file, parent)
		{
		}

		/// <summary>Load from optional child element, idref attribute, or existing instance. Returns null if not found.</summary>
		public static new ILiteralSpecification Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			// A null parent element returns null immediately.
			if (parentXElem == null) return null;
			// Checks with the base loader first, so a known instance is reused. A result of
			// another element type is discarded by the as cast.
			var value = XmiElement.Load(file, owner, parentXElem, name) as ILiteralSpecification;
			if (value == null)
			{
				// Nothing to load when the name matches neither a child element nor an attribute.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) == null) return null;
				// Built with the public constructor, so XmiType keeps whatever value the base
				// constructor gave it.
				value = new LiteralSpecification(file, owner);
				// An attribute without a child element is kept as a reference via
				// SetReferenceFromAttribute. Otherwise the child element is parsed, and it takes
				// precedence over an attribute of the same name.
				if (parentXElem.Element(name) == null && parentXElem.Attribute(name) != null)
				{
					value.SetReferenceFromAttribute(XmlUtils.GetValue(parentXElem.Attribute(name)));
				}
				else
				{
					((LiteralSpecification)value).LoadContent(parentXElem.Element(name));
				}
			}
			return value;
		}

		/// <summary>Load from XML element and assign to owner, or return existing instance.</summary>
		public static new ILiteralSpecification Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			// Any non-null element yields an instance, either reused from XmiElement.Load or newly
			// created and filled by LoadContent.
			if (xelem == null) return null;
			var value = XmiElement.Load(file, owner, xelem) as ILiteralSpecification;
			if (value == null)
			{
				value = new LiteralSpecification(file, owner);
				((LiteralSpecification)value).LoadContent(xelem);
			}
			return value;
		}

		/// <summary>Load data from XML element.</summary>
		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null) return;
			// The base content is loaded before the UML properties. Each property is looked up
			// under its own name: references through the named Load overload of their class, and
			// lists through LoadList with a per-item loader.
			base.LoadContent(xelem);
			this.Type = Uml.Type.Load(this.File, this, xelem, "type");
			this.Visibility = VisibilityKind.Load(this.File, this, xelem, "visibility");
			this.ClientDependency = XmiElement.LoadList<IDependency>(this.File, this, xelem, "clientDependency", (file, parent, elem) => { return Uml.Dependency.Load(file, parent, elem); });
			// Name and QualifiedName are strings, taken from an attribute or a child element of
			// that name.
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
			// Base content is written first, then the properties in a fixed order. Single
			// references write nothing when they are null or do not implement IXmiElement.
			base.SaveContent(xw);
			(this.Type as IXmiElement)?.Save(xw, "type");
			// A null Visibility is skipped by the null-conditional call.
			this.Visibility?.Save(xw, "visibility");
			this.SaveArray(xw, "clientDependency", this.ClientDependency);
			(this.NameExpression as IXmiElement)?.Save(xw, "nameExpression");
			(this.Namespace as IXmiElement)?.Save(xw, "namespace");
			// Only a non-null QualifiedName is written. A null value leaves the element out rather
			// than writing it empty.
			if (this.QualifiedName != null) xw.WriteElementString("qualifiedName", this.QualifiedName);
			this.SaveArray(xw, "ownedComment", this.OwnedComment);
			this.SaveArray(xw, "ownedElement", this.OwnedElement);
			(this.Owner as IXmiElement)?.Save(xw, "owner");
			(this.OwningTemplateParameter as IXmiElement)?.Save(xw, "owningTemplateParameter");
			(this.TemplateParameter as IXmiElement)?.Save(xw, "templateParameter");
		}
	}
}
