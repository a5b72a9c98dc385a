/*
 * Represents an extension point with only inherited fields, loaded through LoadCommon and saved
 * inside an "extensionPoint" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class ExtensionPoint : OwnedElement
	{
		public ExtensionPoint(XmiFile file, XmiElement owner) : base (file, owner)
		{
		}
		
		/// <summary>
		/// Has no null guard and always constructs a result.
		/// </summary>
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// load base attributes
			ExtensionPoint result = new ExtensionPoint(file, owner);
			XmiElement.LoadCommon(result, elem);
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("extensionPoint");
			base.Save(xw);
			xw.WriteEndElement();
		}
	}
}
