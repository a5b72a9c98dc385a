/*
 * Represents a generalization that points at its general element through a single reference. The
 * reference is read by name on load and written as a "general" child reference inside a
 * "generalization" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Generalization : OwnedElement
	{
		private Reference general;
		
		public Reference General { 
			get { return general; }
			set { general = value; }
		}
	
		public Generalization(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// Declared to return Generalization, unlike the Extend and Include loaders. It has no null
		/// guard and always builds a result.
		/// </summary>
		public static Generalization Load(XmiFile file, XmiElement owner, XElement elem)
		{
			// load base attributes
			Generalization result = new Generalization(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.general = Reference.LoadFromParent(file, elem, "general");
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("generalization");
			base.Save(xw);
			SaveReferenceElement(xw, "general", general);
			xw.WriteEndElement();
		}
	}
}
