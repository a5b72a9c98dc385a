/*
 * Represents a UML integer literal: an int Value with the same typed, named and template-parameter
 * members as the boolean literal, loaded from an XElement and saved to an XmlTextWriter. Static
 * Load overloads reuse what XmiElement.Load returns when it is an ILiteralInteger. Otherwise they
 * create a LiteralInteger, then load its content or set a reference. Unlike the boolean literal,
 * Value is saved as a child element after base content, formatted with the invariant culture.
 */
using GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML Literal integer
	/// </summary>
	public class LiteralInteger : XmiElement, ILiteralInteger
	{
		#region Private Data

		/// <summary>
		/// A plain int, so an instance that was never loaded reports 0.
		/// </summary>
		private int _value;
		private IType _type;
		/// <summary>
		/// VisibilityKind is a reference type here; it is loaded through its own Load and skipped
		/// on save when null.
		/// </summary>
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

		#endregion

		internal LiteralInteger(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlLiteralInteger;
		}

		#region ILiteralInteger Members

		public int Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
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
		/// Forwards to the Name inherited from the base class, which LoadContent sets from the
		/// "name" value of the element.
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

		/// <summary>
		/// Stored exactly as read; written back as a qualifiedName element only when not null.
		/// </summary>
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

		/// <summary>
		/// The owning and the plain template parameter are kept in separate fields and loaded from
		/// different names, so one may be set while the other stays null.
		/// </summary>
		public ITemplateParameter OwningTemplateParameter
		{
			get
			{
				return _owningTemplateParameter;
			}
			set
			{
				_owningTemplateParameter = value;
			}
		}

		ITemplateParameter IParameterableElement.OwningTemplateParameter
		{
			get
			{
				return OwningTemplateParameter;
			}
			set
			{
				OwningTemplateParameter = value;
			}
		}

		public ITemplateParameter TemplateParameter
		{
			get
			{
				return _templateParameter;
			}
			set
			{
				_templateParameter = value;
			}
		}

		ITemplateParameter IParameterableElement.TemplateParameter
		{
			get
			{
				return TemplateParameter;
			}
			set
			{
				TemplateParameter = value;
			}
		}

		#endregion

		public static ILiteralInteger Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			// A result that is an ILiteralInteger is returned untouched; otherwise null means
			// parentXElem has neither a child element nor an attribute named name.
			ILiteralInteger result = XmiElement.Load(file, owner, parentXElem, name) as ILiteralInteger;
			if (result == null)
			{
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
				{
					return null;
				}

				result = new LiteralInteger(file, owner);
				// With only an attribute present, the new literal becomes a reference set from the
				// attribute's value; when a child element exists it is loaded as content, whether
				// or not the attribute is there.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((LiteralInteger)result).LoadContent(parentXElem.Element(name));
				}
			}

			return result;
		}

		public static ILiteralInteger Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			// For a non-null xelem this overload always returns an instance, building one from
			// xelem itself when XmiElement.Load returns none.
			ILiteralInteger result = XmiElement.Load(file, owner, xelem) as ILiteralInteger;
			if (result == null)
			{
				result = new LiteralInteger(file, owner);
				((LiteralInteger)result).LoadContent(xelem);
			}

			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			// Base content loads first; the member loaders then get this literal as owner. Full
			// type names avoid binding to the Type, Namespace and TemplateParameter properties of
			// this class.
			base.LoadContent(xelem);

			// Value is read by name and parsed by ParseIntInvariant with 0 passed as its argument,
			// pairing with the invariant-culture formatting in SaveContent.
			Value = xelem.GetAttributeOrElementValue("value").ParseIntInvariant(0);
			Type = ElleRen.Core.Xmi.Elements.Uml.Type.Load(File, this, xelem, "type");
			Visibility = VisibilityKind.Load(File, this, xelem, "visibility");
			ClientDependency = LoadList<IDependency>(File, this, xelem, "clientDependency", (file, parent, elem) => Dependency.Load(file, parent, elem));
			Name = xelem.GetAttributeOrElementValue("name");
			NameExpression = StringExpression.Load(File, this, xelem, "nameExpression");
			Namespace = ElleRen.Core.Xmi.Elements.Uml.Namespace.Load(File, this, xelem, "namespace");
			QualifiedName = xelem.GetAttributeOrElementValue("qualifiedName");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
			OwningTemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "owningTemplateParameter");
			TemplateParameter = ElleRen.Core.Xmi.Elements.Uml.TemplateParameter.Load(File, this, xelem, "templateParameter");
		}

		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);

			// Invariant culture fixes the negative sign to '-', so -1234 is written as
			// <value>-1234</value> whatever the current culture. Being an element, it follows
			// base.SaveContent instead of preceding it.
			xw.WriteElementString("value", _value.ToString(CultureInfo.InvariantCulture));
			Type?.Save(xw, "type");
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Only null suppresses the element; any other string is written as is.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			// The template parameter links come last, matching the end of LoadContent.
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
		}
	}
}
