/*
 * Represents a UML boolean literal: a bool Value plus the typed, named and template-parameter
 * members it carries, read from an XElement and written to an XmlTextWriter. The static Load
 * overloads reuse an XmiElement.Load result when it is an ILiteralBoolean. Otherwise they create a
 * LiteralBoolean and either load its content or, for an attribute-only member, set a reference.
 * Value is the only member written as an attribute here, ahead of base content and all child
 * elements.
 */
using GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML Literal boolean
	/// </summary>
	public class LiteralBoolean : XmiElement, ILiteralBoolean
	{
		#region Private Data

		/// <summary>
		/// A plain bool, so a literal that was never loaded reports false.
		/// </summary>
		private bool _value;
		private IType _type;
		/// <summary>
		/// VisibilityKind is a reference type here: it has its own Load, and SaveContent calls it
		/// through ?., skipping it when null.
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

		internal LiteralBoolean(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlLiteralBoolean;
		}

		#region ILiteralBoolean Members

		public bool Value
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
		/// Forwards to the Name member of the base class, which LoadContent fills from the "name"
		/// value of the element.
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
		/// Stored exactly as read; SaveContent emits it as a child element only when it is not
		/// null.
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
		/// OwningTemplateParameter and TemplateParameter are two separate references, loaded from
		/// "owningTemplateParameter" and "templateParameter", so one may be set while the other
		/// stays null.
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

		public static ILiteralBoolean Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			// A matching XmiElement.Load result is returned untouched. Otherwise, if parentXElem
			// has neither an element nor an attribute called name, the member counts as missing
			// and null is returned.
			ILiteralBoolean result = XmiElement.Load(file, owner, parentXElem, name) as ILiteralBoolean;
			if (result == null)
			{
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
				{
					return null;
				}

				result = new LiteralBoolean(file, owner);
				// An attribute without a matching child element turns into a reference via
				// SetReferenceFromAttribute; otherwise the child element is loaded as content.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((LiteralBoolean)result).LoadContent(parentXElem.Element(name));
				}
			}

			return result;
		}

		public static ILiteralBoolean Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			// For a non-null xelem this overload always returns an instance, loading a new one
			// from xelem when XmiElement.Load gives none.
			ILiteralBoolean result = XmiElement.Load(file, owner, xelem) as ILiteralBoolean;
			if (result == null)
			{
				result = new LiteralBoolean(file, owner);
				((LiteralBoolean)result).LoadContent(xelem);
			}

			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			// Base content loads first, and each loader after it receives this literal as owner.
			// Full type names such as ElleRen.Core.Xmi.Elements.Uml.Type keep the Type, Namespace
			// and TemplateParameter classes apart from this class's properties of the same names.
			base.LoadContent(xelem);

			// Value is read by name and converted by GetBoolean with false passed in; on save it
			// goes back out as the "value" attribute.
			Value = xelem.GetAttributeOrElementValue("value").GetBoolean(false);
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
			// Written before base.SaveContent because XmlTextWriter only takes attributes while
			// the start tag is open; after any child element, WriteAttributeString throws
			// InvalidOperationException.
			xw.WriteAttributeString("value", _value.BooleanToString());

			base.SaveContent(xw);

			Type?.Save(xw, "type");
			Visibility?.Save(xw, "visibility");
			SaveArray(xw, "clientDependency", ClientDependency);
			NameExpression?.Save(xw, "nameExpression");
			Namespace?.Save(xw, "namespace");
			// Only null suppresses the element; any other string, empty included, is written.
			if (QualifiedName != null)
			{
				xw.WriteElementString("qualifiedName", QualifiedName);
			}
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
			// The two template parameter links close the output, matching the end of LoadContent.
			OwningTemplateParameter?.Save(xw, "owningTemplateParameter");
			TemplateParameter?.Save(xw, "templateParameter");
		}
	}
}
