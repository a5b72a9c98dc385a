/*
 * Maps a constraint (ownedRule): a specification and one constrained element reference. Load
 * returns null for a null XElement.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedRule : OwnedElement
	{
		Specification specification;
		Reference constrainedElement;

		public Specification Specification
		{
			get { return specification; }
			set { specification = value; }
		}

		public Reference ConstrainedElement
		{
			get { return constrainedElement; }
			set { constrainedElement = value; }
		}

		public OwnedRule(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public static OwnedRule Load(XmiFile file, XmiElement owner, XElement elem)
		{
			if(elem == null)
				return null;
			OwnedRule or = new OwnedRule(file, owner);
			XmiElement.LoadCommon(or, elem);
			// Element returns null when the rule has no specification child, and that value is
			// handed to Specification.Load as is.
			or.specification = Xmi.Elements.Specification.Load(file, or, elem.Element("specification"));
			or.constrainedElement = Reference.LoadFromParent(file, elem, "constrainedElement");
			return or;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedRule");
            base.Save(xw);
            // The specification is written before the constrainedElement reference, the reverse of
            // the order in which Load reads them.
            if (specification != null)
                specification.Save(xw);
            SaveReferenceElement(xw, "constrainedElement", constrainedElement);
            xw.WriteEndElement();
        }
	}
}
