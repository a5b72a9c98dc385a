/*
 * Wraps the value found in a "lowerValue" child of some parent element. It writes the value back
 * as a "value" child inside a "lowerValue" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class LowerValue : XmiElement
	{
		private string value;

		public string Value { 
			get { return value; }
			set { this.value = value; }
		}
		
		public LowerValue(XmiFile file) : base(file)
		{
		}
		
		/// <summary>
		/// The caller passes the parent, which must not be null. A parent with no lowerValue child
		/// gives null.
		/// </summary>
		public static LowerValue Load(XmiFile file, XElement parentElem)
		{
			XElement child = parentElem.Element("lowerValue");
			if (child != null)
			{
				LowerValue result = new LowerValue(file);
				XmiElement.LoadCommon(result, child);
				result.value = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(child, "value");
				return result;
			}
			return null;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("lowerValue");
			base.Save(xw);
			if(value != null)
				xw.WriteElementString("value", value);
			xw.WriteEndElement();
		}
	}
}
