/*
 * Specialises Group for expansion regions by adding a mode string. Group.Load forwards here when
 * the element's XMI type is the expansion region type, and this class reuses Group's detail
 * loading and saving.
 */
using System;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class ExpansionRegion : Group
	{
		private string mode;
		
		public string Mode { 
			get { return mode; }
			set { mode = value; }
		}
		
		public ExpansionRegion(XmiFile file, XmiElement owner) : base (file, owner)
		{
			this.XmiType = XmiType.UmlExpansionRegion;
		}
		
		public static new ExpansionRegion Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			ExpansionRegion result = new ExpansionRegion(file, owner);
			XmiElement.LoadCommon(result, xelem);
			result.mode = GarreTix.Common.Utils.XmlUtils.GetAttributeOrElementValue(xelem, "mode");
			LoadGroupDetails(file, result, xelem);
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			// Opens the group element itself and calls SaveCommon instead of base.Save, because
			// Group.Save would open a second, nested group element. The mode is written between
			// the common fields and the group details.
			xw.WriteStartElement("group");
			SaveCommon(xw);
			
			if(!string.IsNullOrEmpty(mode))
				xw.WriteElementString("mode", mode);
			
			SaveGroupDetails(xw);

			xw.WriteEndElement();
		}
	}
}
