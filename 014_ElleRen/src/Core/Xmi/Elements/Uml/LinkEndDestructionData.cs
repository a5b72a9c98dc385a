/*
 * Holds a UML link end destruction record: the same end, qualifier, value, comment, owned element
 * and owner members as a link end, plus a destroyAt input pin and an isDestroyDuplicates flag. It
 * loads and saves the way the link end class does. Its static Load overloads reuse an
 * XmiElement.Load result or build and fill a new instance. The flag is the only member this class
 * writes as an XML attribute.
 */
using GarreTix.Common.Utils;

using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements.Uml
{
	/// <summary>
	/// UML Linkend destruction data
	/// </summary>
	public class LinkEndDestructionData : XmiElement, ILinkEndDestructionData
	{
		#region Private Data

		private IInputPin _destroyAt;
		/// <summary>
		/// A plain bool, so it reads false until LoadContent sets it.
		/// </summary>
		private bool _isDestroyDuplicates;
		private List<IQualifierValue> _qualifier = new List<IQualifierValue>();
		private IProperty _end;
		private IInputPin _value;
		private List<IComment> _ownedComment = new List<IComment>();
		private List<IRedefinableElement> _ownedElement = new List<IRedefinableElement>();
		private IRedefinableElement _owner;

		#endregion

		internal LinkEndDestructionData(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
			XmiType = XmiType.UmlLinkEndDestructionData;
		}

		#region ILinkEndDestructionData Members

		public IInputPin DestroyAt
		{
			get
			{
				return _destroyAt;
			}
			set
			{
				_destroyAt = value;
			}
		}

		public bool IsDestroyDuplicates
		{
			get
			{
				return _isDestroyDuplicates;
			}
			set
			{
				_isDestroyDuplicates = value;
			}
		}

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

		/// <summary>
		/// The class also implements ILinkEndData explicitly, forwarding End, Qualifier and Value
		/// to its public properties so both interfaces see one set of fields.
		/// </summary>
		IProperty ILinkEndData.End
		{
			get
			{
				return End;
			}
			set
			{
				End = value;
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

		List<IQualifierValue> ILinkEndData.Qualifier
		{
			get
			{
				return Qualifier;
			}
			set
			{
				Qualifier = value;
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

		IInputPin ILinkEndData.Value
		{
			get
			{
				return Value;
			}
			set
			{
				Value = value;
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

		public static ILinkEndDestructionData Load(XmiFile file, XmiElement owner, XElement parentXElem, string name)
		{
			if (parentXElem == null)
			{
				return null;
			}

			ILinkEndDestructionData result = XmiElement.Load(file, owner, parentXElem, name) as ILinkEndDestructionData;
			if (result == null)
			{
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) == null))
				{
					return null;
				}

				result = new LinkEndDestructionData(file, owner);
				// Attribute-only input becomes a reference. When a child element named name
				// exists, it is loaded as content even if an attribute of that name is also
				// present.
				if ((parentXElem.Element(name) == null) && (parentXElem.Attribute(name) != null))
				{
					result.SetReferenceFromAttribute(parentXElem.Attribute(name).GetValue());
				}
				else
				{
					((LinkEndDestructionData)result).LoadContent(parentXElem.Element(name));
				}
			}

			return result;
		}

		public static ILinkEndDestructionData Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
			{
				return null;
			}

			// Never null for a non-null xelem: without an XmiElement.Load result, a new instance
			// is loaded directly from xelem.
			ILinkEndDestructionData result = XmiElement.Load(file, owner, xelem) as ILinkEndDestructionData;
			if (result == null)
			{
				result = new LinkEndDestructionData(file, owner);
				((LinkEndDestructionData)result).LoadContent(xelem);
			}

			return result;
		}

		protected override void LoadContent(XElement xelem)
		{
			if (xelem == null)
			{
				return;
			}

			base.LoadContent(xelem);

			DestroyAt = InputPin.Load(File, this, xelem, "destroyAt");
			// The flag is read by name from xelem and converted by GetBoolean, called here without
			// an explicit argument.
			IsDestroyDuplicates = xelem.GetAttributeOrElementValue("isDestroyDuplicates").GetBoolean();
			End = Property.Load(File, this, xelem, "end");
			Qualifier = LoadList<IQualifierValue>(File, this, xelem, "qualifier", (file, parent, elem) => QualifierValue.Load(file, parent, elem));
			Value = InputPin.Load(File, this, xelem, "value");
			OwnedComment = LoadList<IComment>(File, this, xelem, "ownedComment", (file, parent, elem) => Comment.Load(file, parent, elem));
			OwnedElement = LoadList<IRedefinableElement>(File, this, xelem, "ownedElement", (file, parent, elem) => RedefinableElement.Load(file, parent, elem));
			Owner = RedefinableElement.Load(File, this, xelem, "owner");
		}

		public override void SaveContent(XmlTextWriter xw)
		{
			// The attribute goes out before base.SaveContent and every child element.
			// XmlTextWriter accepts attributes only while the start tag is still open, and
			// WriteAttributeString after element content throws InvalidOperationException.
			xw.WriteAttributeString("isDestroyDuplicates", _isDestroyDuplicates.BooleanToString());

			base.SaveContent(xw);

			// destroyAt is written first among the children, then the link end members in
			// LoadContent's order; null single members are skipped.
			DestroyAt?.Save(xw, "destroyAt");
			End?.Save(xw, "end");
			SaveArray(xw, "qualifier", Qualifier);
			Value?.Save(xw, "value");
			SaveArray(xw, "ownedComment", OwnedComment);
			SaveArray(xw, "ownedElement", OwnedElement);
			Owner?.Save(xw, "owner");
		}
	}
}
