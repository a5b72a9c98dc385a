/*
 * Models a flow edge that joins a source to a target, may interrupt another element, and may carry
 * a nested weight and guard. Load reads the three references, then builds Weight and Guard from
 * their child elements with the edge as owner. Save writes the inherited fields, then the
 * references, then the weight and guard when they are present.
 */
using GarreTix;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;

namespace ElleRen.Core.Xmi.Elements
{
	public class Edge : OwnedElement
	{
		private Reference source;
		private Reference target;
		private Reference interrupts;
		private Weight weight;
		private Guard guard;

		public Reference Source { 
			get { return source; }
			set { source = value; }
		}
		
		public Reference Target { 
			get { return target; }
			set { target = value; }
		}
		
		public Reference Interrupts { 
			get { return interrupts; }
			set { interrupts = value; }
		}
		
		public Weight Weight {
			get { return weight; }
			set { weight = value; }
		}
		
		public Guard Guard {
			get { return guard; }
			set { guard = value; }
		}
		
		public Edge(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public static Edge Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			Edge result = new Edge(file, owner);
			XmiElement.LoadCommon(result, xelem);
			result.source = Reference.LoadFromParent(file, xelem, "source");
			result.target = Reference.LoadFromParent(file, xelem, "target");
			result.interrupts = Reference.LoadFromParent(file, xelem, "interrupts");
			// Each loader receives the edge as owner and the named child, which may be absent.
			// Guard.Load turns an absent child into null, which the null check in Save relies on.
			result.weight = Weight.Load(file, result, xelem.Element("weight"));
			result.guard = Guard.Load(file, result, xelem.Element("guard"));
			return result;
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("edge");
			base.Save(xw);
			// Target is written before source, the reverse of the order in which Load reads them.
			SaveReferenceElement(xw, "target", target);
			SaveReferenceElement(xw, "source", source);
			SaveReferenceElement(xw, "interrupts", interrupts);
			
			if(weight != null)
				weight.Save(xw);
			
			if(guard != null)
				guard.Save(xw);

			xw.WriteEndElement();
		}
	}
}
