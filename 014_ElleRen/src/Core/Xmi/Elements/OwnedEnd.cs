/*
 * Maps an association end: association, lower and upper bounds, end type, visibility and member
 * ends. Load returns null for a null XElement, so callers may pass an optional child straight in.
 * Save writes an ownedEnd element with the type and association references first, then visibility
 * and the two bounds, skipping each of those last three when null.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedEnd : OwnedElement
	{
		Reference association;
		LowerValue lowerValue;
		UpperValue upperValue;
		Reference endType;
		Visibility visibility;
		List<Reference> memberEnds = new List<Reference>();

		public Reference Association
		{
			get { return association; }
			set { association = value; }
		}

		public LowerValue LowerValue
		{
			get { return lowerValue; }
			set { lowerValue = value; }
		}

		public UpperValue UpperValue
		{
			get { return upperValue; }
			set { upperValue = value; }
		}

		public Reference EndType
		{
			get { return endType; }
			set { endType = value; }
		}

		public Visibility Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		public List<Reference> MemberEnds
		{
			get { return memberEnds; }
			set { memberEnds = value; }
		}

		public OwnedEnd(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// A null element gives a null result rather than an empty end object.
			if(elem == null)
				return null;
			OwnedEnd oe = new OwnedEnd(file, owner);
			XmiElement.LoadCommon(oe, elem);

			oe.association = Reference.LoadFromParent(file, elem, "association");
			oe.lowerValue = LowerValue.Load(file, elem);
			oe.upperValue = UpperValue.Load(file, elem);
			oe.endType = Reference.LoadFromParent(file, elem, "type");
			oe.visibility = Visibility.Parse(elem.GetAttributeOrElementValue("visibility"));

			// Each memberEnd child element becomes one reference read from its xmi:idref
			// attribute. Unlike LoadReferenceArray, this loop does not read a memberEnd attribute
			// on the element itself.
			foreach(XElement me in elem.Elements("memberEnd"))
				oe.memberEnds.Add(Reference.LoadFromElement(file, me));
			return oe;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedEnd");
            base.Save(xw);
            SaveReferenceElement(xw, "type", endType);
            SaveReferenceElement(xw, "association", association);
            if (visibility != null)
                xw.WriteElementString("visibility", visibility.Name);
            if (lowerValue != null)
                lowerValue.Save(xw);
            if (upperValue != null)
                upperValue.Save(xw);
            xw.WriteEndElement();
        }
	}
}
