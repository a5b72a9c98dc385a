/*
 * Holds a templateParameter reference for a parametered element. Load reads the common XMI data
 * and then the reference, taken from a templateParameter child's idref or, failing that, an
 * attribute of that name. Save writes it back inside an ownedParameteredElement element.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedParameteredElement : OwnedElement
	{
		Reference templateParameter;

		public Reference TemplateParameter
		{
			get { return templateParameter; }
			set { templateParameter = value; }
		}

		public OwnedParameteredElement(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public static OwnedParameteredElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			OwnedParameteredElement res = new OwnedParameteredElement(file, owner);
			XmiElement.LoadCommon(res, elem);
			res.templateParameter = Reference.LoadFromParent(file, elem, "templateParameter");
			
			return res;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedParameteredElement");
            base.Save(xw);
            SaveReferenceElement(xw, "templateParameter", templateParameter);
            xw.WriteEndElement();
        }
    }
}
