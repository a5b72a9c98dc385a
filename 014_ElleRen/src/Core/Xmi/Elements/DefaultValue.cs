/*
 * Wraps a default value found as a "defaultValue" child of some parent element. It keeps the
 * child's text value and writes it back as a "value" child.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.ComponentModel;

namespace ElleRen.Core.Xmi.Elements
{
	public class DefaultValue : XmiElement
	{
		private string value;

		public string Value { 
			get { return value; }
			set { this.value = value; }
		}
		
		public DefaultValue(XmiFile file) : base(file)
		{
		}
		
		/// <summary>
		/// Takes the parent rather than the child and finds the child itself, returning null when
		/// there is no defaultValue child. The parent must not be null, since Element is called on
		/// it.
		/// </summary>
		public static DefaultValue Load(XmiFile file, XElement parentElem)
		{
			XElement child = parentElem.Element("defaultValue");
			
			if (child != null)
			{
				DefaultValue result = new DefaultValue(file);
				XmiElement.LoadCommon(result, child);
				result.value = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(child, "value");
				return result;
			}
			return null;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("defaultValue");
			base.Save(xw);
			
			if(value != null)
				xw.WriteElementString("value", value);
			
			xw.WriteEndElement();
		}
	}
}
