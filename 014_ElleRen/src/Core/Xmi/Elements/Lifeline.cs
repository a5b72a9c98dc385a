/*
 * Models a lifeline that may represent one element and that lists coveredBy references. Load reads
 * both by name after the common fields. Save writes them after the inherited output, inside a
 * "lifeline" element.
 */
using System.Collections.Generic;
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class Lifeline : OwnedElement
	{
		private Reference represents;
		private List<Reference> coveredBy = new List<Reference>();
		
		public Reference Represents { 
			get { return represents; }
			set { represents = value; }
		}
		
		public List<Reference> CoveredBy { 
			get { return coveredBy; }
			set { coveredBy = value; }
		}
		
		public Lifeline(XmiFile file, XmiElement owner) : base (file, owner)
		{
		}
		
		public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
		{
			Lifeline result = new Lifeline(file, owner);
			XmiElement.LoadCommon(result, elem);
			result.represents = Reference.LoadFromParent(file, elem, "represents");
			// ToList replaces the initial empty list with a new one built from every coveredBy
			// reference found.
			result.coveredBy = Reference.LoadReferenceArray(file, elem, "coveredBy").ToList();
			return result;
		}
		
		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("lifeline");

			base.Save(xw);

			SaveReferenceElement(xw, "represents", represents);
			SaveReferenceElements(xw, "coveredBy", coveredBy);

			xw.WriteEndElement();
		}
	}
}
