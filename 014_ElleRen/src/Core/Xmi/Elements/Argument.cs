/*
 * Represents an argument that points at its incoming source and its type through two references.
 * Load reads both from the "incoming" and "type" attributes or children of the XML element. Save
 * writes them back as attributes inside an "argument" element.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Argument : OwnedElement
	{
		private Reference incoming;
		private Reference argumentType;
		
		public Reference Incoming { 
			get { return incoming; }
			set { incoming = value; }
		}
		
		public Reference ArgumentType { 
			get { return argumentType; }
			set { argumentType = value; }
		}
		
		public Argument(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		/// <summary>
		/// Returns null when no element is given, so a missing child yields no argument. Otherwise
		/// the common fields load before the two references.
		/// </summary>
		public static Argument Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Argument result = new Argument(file, owner);
			XmiElement.LoadCommon(result, xelem);
			result.incoming = Reference.LoadFromParent(file, xelem, "incoming");
			result.argumentType = Reference.LoadFromParent(file, xelem, "type");
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("argument");
			base.Save(xw);
			// Unlike Connection and Edge, these references are written as attributes rather than
			// as child elements.
			SaveReferenceAttribute(xw, "incoming", incoming);
			SaveReferenceAttribute(xw, "type", argumentType);
			xw.WriteEndElement();
		}
	}
}
