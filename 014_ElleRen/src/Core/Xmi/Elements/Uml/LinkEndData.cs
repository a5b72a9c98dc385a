/*
 * Holds a UML link end (end property, qualifier values, input pin value, owned comments, owned
 * elements, owner) and moves it between an XElement tree and an XmlTextWriter. Both static Load
 * overloads take the result of XmiElement.Load when it is an ILinkEndData. Otherwise they build a
 * new instance and either fill it through LoadContent or set it up as a reference. SaveContent
 * writes the members back under the names LoadContent reads.
 */
using GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML Linkend data
	/// </summary>
	public class LinkEndData : XmiElement, ILinkEndData
	{
		#region Private Data

		/// <summary>
		/// List fields start empty, so an instance that has not been through LoadContent still
		/// returns non-null lists; LoadContent replaces them with what LoadList returns.
		/// </summary>
		private List<IQualifierValue> _qualifier = new List<IQualifierValue>();
		private IProperty _end;
		private IInputPin _value;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#endregion

		internal LinkEndData(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlLinkEndData;
		}

		#region ILinkEndData Members

		public IProperty End
		{
			get
			{
				return _end;
			}
			set
			{
				_end = value;
			}
		}

		public List<IQualifierValue> Qualifier
		{
			get
			{
				return _qualifier;
			}
			set
			{
				_qualifier = value;
			}
		}

		public IInputPin Value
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

		#endregion

		/// <summary>
		/// Resolves the member called name under parentXElem. A matching XmiElement.Load result is
		/// returned as is; otherwise null comes back when neither a child element nor an attribute
		/// of that name exists.
		/// </summary>
		public static ILinkEndData Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			ILinkEndData result = XmiElement.Load(file, owner, parentXElem, name) as ILinkEndData;
			if (result == null)
			{
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
				{
					return null;
				}

				result = new LinkEndData(file, owner);
				// For name "end", <x end="a1"/> yields an instance holding a reference built from
				// "a1", while <x><end>…</end></x> yields one loaded from the child; when both are
				// present, the child element wins.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((LinkEndData)result).LoadContent(parentXElem.Element(name));
				}
			}

			return result;
		}

		/// <summary>
		/// Unlike the named overload, this one never returns null for a non-null xelem: when
		/// XmiElement.Load gives nothing, it loads a new instance straight from xelem.
		/// </summary>
		public static ILinkEndData Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			ILinkEndData result = XmiElement.Load(file, owner, xelem) as ILinkEndData;
			if (result == null)
			{
				result = new LinkEndData(file, owner);
				((LinkEndData)result).LoadContent(xelem);
			}

			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			// Base content is loaded before the members, and each member loader is passed this
			// instance as owner, so nested elements are created under this link end.
			base.LoadContent(xelem);

			End = Property.Load(File, this, xelem, "end");
			Qualifier = LoadList<IQualifierValue>(File, this, xelem, "qualifier", (file, parent, elem) => QualifierValue.Load(file, parent, elem));
			Value = InputPin.Load(File, this, xelem, "value");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		public override void SaveContent(XmlTextWriter xw)
		{
			// Null single members are skipped through ?. and lists go through SaveArray, in the
			// order LoadContent reads them.
			base.SaveContent(xw);

			End?.Save(xw, "end");
			SaveArray(xw, "qualifier", Qualifier);
			Value?.Save(xw, "value");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
