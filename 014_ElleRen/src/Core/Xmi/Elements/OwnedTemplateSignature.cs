/*
 * Maps a template signature: a parameter reference plus an optional inline ownedParameter. Load
 * reads the reference from a parameter child or attribute. It hands the first ownedParameter
 * child, or null when there is none, to OwnedParameter.Load, which returns null in that case. Save
 * writes the reference, then the inline parameter only when one is present.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedTemplateSignature : OwnedElement
	{
		Reference parameter;
		OwnedParameter ownedParameter;

		public Reference Parameter
		{
			get { return parameter; }
			set { parameter = value; }
		}

		public OwnedParameter OwnedParameter
		{
			get { return ownedParameter; }
			set { ownedParameter = value; }
		}

		public OwnedTemplateSignature(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			OwnedTemplateSignature ots = new OwnedTemplateSignature(file, owner);
			XmiElement.LoadCommon(ots, elem);
			
			ots.parameter = Reference.LoadFromParent(file, elem, "parameter");
			ots.ownedParameter = OwnedParameter.Load(file, ots, elem.Element("ownedParameter"));
			
			return ots;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedTemplateSignature");
            base.Save(xw);
            SaveReferenceElement(xw, "parameter", parameter);
            if (ownedParameter != null)
                ownedParameter.Save(xw);
            xw.WriteEndElement();
        }
	}
}
