/*
 * Models an extend relationship that holds two references, the extended case and the extension
 * location. Both are read from the XML element by name and written as child reference elements
 * inside an "extend" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Extend : OwnedElement
	{
		private Reference extendedCase;
		private Reference extensionLocation;
		
		public Reference ExtendedCase { 
			get { return extendedCase; }
			set { extendedCase = value; }
		}
		
		public Reference ExtensionLocation { 
			get { return extensionLocation; }
			set { extensionLocation = value; }
		}
	
		public Extend(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// Returns the base type OwnedElement, and a null element gives null.
		/// </summary>
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			if (elem == null)
				return null;
			
			Extend result = new Extend(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.extendedCase = Reference.LoadFromParent(file, elem, "extendedCase");
			result.extensionLocation = Reference.LoadFromParent(file, elem, "extensionLocation");
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("extend");
			base.Save(xw);
			// Extension location is written before extended case, the reverse of the order Load
			// reads them.
			SaveReferenceElement(xw, "extensionLocation", extensionLocation);
			SaveReferenceElement(xw, "extendedCase", extendedCase);
			xw.WriteEndElement();
		}
	}
}
