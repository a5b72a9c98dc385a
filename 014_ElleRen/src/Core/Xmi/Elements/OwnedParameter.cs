/*
 * Maps one parameter: its direction, a type reference and an optional nested parameteredElement.
 * Load returns null for a null XElement, so callers can pass the result of xelem.Element(...)
 * straight through for a parameter that may be absent. Save writes direction only when it is set,
 * then the type reference, then the nested element when present.
 */
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedParameter : OwnedElement
	{
		Reference parameterType;
		ParameterDirection direction;
		OwnedParameteredElement ownedParameteredElement;

		public Reference ParameterType
		{
			get { return parameterType; }
			set { parameterType = value; }
		}

		public ParameterDirection Direction
		{
			get { return direction; }
			set { direction = value; }
		}

		public OwnedParameteredElement OwnedParameteredElement
		{
			get { return ownedParameteredElement; }
			set { ownedParameteredElement = value; }
		}

		public OwnedParameter(XmiFile file, XmiElement owner)
			: base(file, owner)
        {
        }

		public static OwnedParameter Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if(xelem == null)
				return null;
			OwnedParameter op = new OwnedParameter(file, owner);
			XmiElement.LoadCommon(op, xelem);
			string d = xelem.GetAttributeOrElementValue("direction");
			// Parse trims the text and compares it case-sensitively with in, out and return. An
			// unknown name gives null, and Save then leaves direction out.
			op.direction = ParameterDirection.Parse(d);
			op.parameterType = Reference.LoadFromParent(file, xelem, "type");
			op.ownedParameteredElement = OwnedParameteredElement.Load(file, op, xelem.Element("ownedParameteredElement"));
			return op;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("ownedParameter");
			base.Save(xw);
			if(direction != null)
				xw.WriteElementString("direction", direction.Name);
			SaveReferenceElement(xw, "type", parameterType);
			if(ownedParameteredElement != null)
				ownedParameteredElement.Save(xw);
			xw.WriteEndElement();
		}
	}
}
