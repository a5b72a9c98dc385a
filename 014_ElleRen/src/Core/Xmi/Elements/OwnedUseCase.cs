/*
 * Maps a use case with one subject reference. Load reads the common XMI data, then the subject
 * from a subject child's idref or a subject attribute. Save writes it back inside an ownedUseCase
 * element.
 */
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedUseCase : OwnedElement
	{
		Reference subject;

		public Reference Subject
		{
			get { return subject; }
			set { subject = value; }
		}

		public OwnedUseCase(XmiFile file, XmiElement owner)
			: base(file, owner)
		{
		}

		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			OwnedUseCase ouc = new OwnedUseCase(file, owner);
			XmiElement.LoadCommon(ouc, elem);
			ouc.subject = Reference.LoadFromParent(file, elem, "subject");
			return ouc;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedUseCase");
            base.Save(xw);
            SaveReferenceElement(xw, "subject", subject);
            xw.WriteEndElement();
        }
	}
}
