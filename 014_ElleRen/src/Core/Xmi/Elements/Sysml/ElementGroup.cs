/*
 * Holds the XMI content of an element group: the comment it extends, a criterion string, a name, a
 * size and two member lists, one of them ordered. It derives from XmiElement, so it yields no
 * stereotype instance. LoadContent reads the text fields with attribute-or-element lookups and the
 * members with LoadList. SaveContent writes the comment, the criterion only when it is present,
 * both lists and the size.
 */
namespace ElleRen.Core.Xmi.Elements.Sysml
{
	using System.Collections.Generic;
	using System.Xml;
	using System.Xml.Linq;
	using ElleRen.Core.Xmi.Elements.Uml;
	using ElleRen.Core.DiagramItems.Common;
	using ElleRen.Core.DiagramItems.Stereotypes;
	using GarreTix.Common.Utils;
	
	public class ElementGroup : XmiElement, IElementGroup
	{
		private IComment _base_Comment;
		private string _criterion;
		private List<IElement> _member = new List<IElement>();
		/// <summary>
		/// The spelling OrderedMemeber is also the XML element name used by load and save, so
		/// changing it changes the file format.
		/// </summary>
		private List<IElement> _orderedMemeber = new List<IElement>();
		private int _size;

		internal ElementGroup(XmiFile file, XmiElement parent)
			: base(file, parent)
		{
		}

		public static IElementGroup Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
		{
			if (parentElem == null)
				return null;

			var result = new ElementGroup(file, owner);
			result.LoadContent(parentElem.Element(name));
			return result;
		}
		public static IElementGroup Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;

			var result = XmiElement.Load(file, owner, xelem) as ElementGroup;
			if (result == null)
			{
				result = new ElementGroup(file, owner);
				result.LoadContent(xelem);
			}
			return result;
		}
		

		protected override void LoadContent(XElement xelem)
		{
			base.LoadContent(xelem);
			this.Base_Comment = ElleRen.Core.Xmi.Elements.Uml.Comment.Load(this.File, this, xelem, "base_Comment");
			// GetAttributeOrElementValue lets criterion and name come from either an XML attribute
			// or a child element of that name.
			this.Criterion = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "criterion");
			this.Member = XmiElement.LoadList<IElement>(this.File, this, xelem, "member", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Element.Load(file, parent, elem); });
			this.Name = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "name");
			this.OrderedMemeber = XmiElement.LoadList<IElement>(this.File, this, xelem, "orderedMemeber", (XmiFile file, XmiElement parent, XElement elem) => { return ElleRen.Core.Xmi.Elements.Uml.Element.Load(file, parent, elem); });
			// The size text is parsed with the invariant culture, with 0 passed as the fallback;
			// for example, size="12" gives 12.
			this.Size = GarreTix.Common.Utils.Parsers.ParseIntInvariant(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "size"), 0);
		}
		public override void SaveContent(XmlTextWriter xw)
		{
			base.SaveContent(xw);
			this.Base_Comment.Save(xw, "base_Comment");
			// A null criterion is skipped rather than written as an empty element.
			if (this.Criterion != null)
				xw.WriteElementString("criterion", this.Criterion);
			this.SaveArray(xw, "member", this.Member);
			this.SaveArray(xw, "orderedMemeber", this.OrderedMemeber);
			// Size is always written, even when it is 0. The invariant culture keeps the text the
			// same on any machine, so 12 is written as 12 and parses back unchanged.
			xw.WriteElementString("size", this.Size.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}


        public IComment Base_Comment
		{
			get { return _base_Comment; }
            set { _base_Comment = value; }
		}
        public string Criterion
		{
			get { return _criterion; }
            set { _criterion = value; }
		}
        public List<IElement> Member
		{
			get { return _member; }
            set { _member = value; }
		}
        public List<IElement> OrderedMemeber
		{
			get { return _orderedMemeber; }
            set { _orderedMemeber = value; }
		}
        public int Size
		{
			get { return _size; }
            set { _size = value; }
		}
	}
}
