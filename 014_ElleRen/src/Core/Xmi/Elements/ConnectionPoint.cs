/*
 * Holds a connection point whose kind is one of the shared ConnectionPointKind instances. The kind
 * is parsed from a "kind" attribute or child on load and written back as a "kind" child element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class ConnectionPoint : OwnedElement
	{
		private ConnectionPointKind kind;

		public ConnectionPointKind Kind { 
			get { return kind; }
			set { kind = value; }
		}

		public ConnectionPoint(XmiFile file, XmiElement owner) : base (file, owner)
		{
		}

		/// <summary>
		/// Always builds a result rather than returning null. A missing or unrecognised kind leaves
		/// Kind null, and Save then omits the kind element.
		/// </summary>
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			ConnectionPoint result = new ConnectionPoint(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.kind = ConnectionPointKind.Parse(GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(elem, "kind"));
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("connectionPoint");
			base.Save(xw);

			if(kind != null)
				xw.WriteElementString("kind", kind.Name);
						
			xw.WriteEndElement();
		}
	}
}
