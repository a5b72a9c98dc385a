/*
 * Represents a do-activity element that has only inherited fields. Load copies the common data,
 * and Save wraps the inherited output in a "doActivity" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class DoActivity : OwnedElement
	{
		public DoActivity(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// Sets Name directly so that an activity can be created in code without any XML.
		/// </summary>
		public DoActivity(XmiFile file, XmiElement owner, string name) : base(file, owner)
		{
			this.Name = name;
		}
		
		public static DoActivity Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			DoActivity result = new DoActivity(file, owner);
			XmiElement.LoadCommon(result, xelem);
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("doActivity");
			base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
