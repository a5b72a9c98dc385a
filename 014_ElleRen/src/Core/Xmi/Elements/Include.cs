/*
 * Represents an include relationship that holds one addition reference. The reference is read by
 * name on load and written as an "addition" child reference inside an "include" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Include : OwnedElement
	{
		private Reference addition;
		
		public Reference Addition { 
			get { return addition; }
			set { addition = value; }
		}
		
		public Include(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// Returns the base type OwnedElement, and a null element gives null.
		/// </summary>
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			if (elem == null)
				return null;
			
			Include result = new Include(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.addition = Reference.LoadFromParent(file, elem, "addition");
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("include");
			base.Save(xw);
			SaveReferenceElement(xw, "addition", addition);
			xw.WriteEndElement();
		}
	}
}
