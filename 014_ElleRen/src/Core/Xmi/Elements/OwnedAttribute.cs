/*
 * Maps a UML property (ownedAttribute) between XML and an object. Load builds the object from an
 * XElement: it reads the common XMI data first, then visibility, association, the lower and upper
 * bounds, the default value, the type, aggregation and the conjugation flag. Save writes the same
 * data back as an ownedAttribute element. Each optional part is written only when it is non-null,
 * so a null field is left out of the output.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedAttribute : OwnedElement
	{
		Visibility visibility;
		Reference attributeType;
		LowerValue lowerValue;
		UpperValue upperValue;
		DefaultValue defaultValue;
		Reference association;
		AttributeAggregation aggregation;
		/// <summary>
		/// Nullable so that "not stated" stays distinct from false; Save writes isConjugated only
		/// when this has a value.
		/// </summary>
		bool? isConjugated;

		public Visibility Visibility
		{
			get { return visibility; }
			set { visibility = value; }
		}

		public Reference AttributeType
		{
			get { return attributeType; }
			set { attributeType = value; }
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

		public DefaultValue DefaultValue
		{
			get { return defaultValue; }
			set { defaultValue = value; }
		}

		public Reference Association
		{
			get { return association; }
			set { association = value; }
		}

		public AttributeAggregation Aggregation
		{
			get { return aggregation; }
			set { aggregation = value; }
		}

		public bool? IsConjugated
		{
			get { return isConjugated; }
			set { isConjugated = value; }
		}

		public OwnedAttribute(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
			// Set in the constructor, so the type tag holds for attributes created directly as
			// well as through Load.
			this.XmiType = XmiType.UmlProperty;
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			OwnedAttribute od = new OwnedAttribute(file, owner);
			// LoadCommon fills the shared XmiElement data on the new object before any
			// attribute-specific field is read.
			XmiElement.LoadCommon(od, elem);

			od.visibility = Visibility.Parse(elem.GetAttributeOrElementValue("visibility"));
			od.association = Reference.LoadFromParent(file, elem, "association");
			od.lowerValue = LowerValue.Load(file, elem);
			od.upperValue = UpperValue.Load(file, elem);
			od.defaultValue = DefaultValue.Load(file, elem);
			od.attributeType = Reference.LoadFromParent(file, elem, "type");
			od.aggregation = AttributeAggregation.Parse(elem.GetAttributeOrElementValue("aggregation"));
			od.isConjugated = elem.GetAttributeOrElementValue("isConjugated").GetBoolean();
			return od;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("ownedAttribute");
			// The base part is written right after the start tag and before any child element. So
			// if it writes attributes, they come before the children, as XmlTextWriter requires.
			base.Save(xw);
			if(visibility != null)
				xw.WriteElementString("visibility", visibility.Name);
            SaveReferenceElement(xw, "type", attributeType);
            SaveReferenceElement(xw, "association", association);
            if(aggregation != null)
				xw.WriteElementString("aggregation", aggregation.Name);
			if(isConjugated != null)
				xw.WriteElementString("isConjugated", isConjugated.Value.BooleanToString());
			if(lowerValue != null)
				lowerValue.Save(xw);
			if(upperValue != null)
				upperValue.Save(xw);
			if(defaultValue != null)
				defaultValue.Save(xw);
			xw.WriteEndElement();
		}
	}
}
