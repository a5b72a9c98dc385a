/*
 * Models an activity group that may represent an element and that lists node and interrupting edge
 * references. Load acts as a factory: it reads the element's XMI type, hands expansion regions to
 * ExpansionRegion.Load, and otherwise builds a plain Group. LoadGroupDetails and SaveGroupDetails
 * are protected so that the subclass can fill and write the same fields inside its own element.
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
	public class Group : OwnedElement
	{
		private Reference represents;
		private List<Reference> interruptingEdge = new List<Reference>();
		private List<Reference> nodes = new List<Reference>();
	
		public Reference Represents { 
			get { return represents; }
			set { represents = value; }
		}
		
		public List<Reference> InterruptingEdge { 
			get { return interruptingEdge; }
			set { interruptingEdge = value; }
		}
		
		public List<Reference> Nodes { 
			get { return nodes; }
			set { nodes = value; }
		}
	
		public Group(XmiFile file, XmiElement owner) : base(file, owner)
		{
		}
		
		public static new Group Load(XmiFile file, XmiElement owner, XElement xelem)
		{
			if (xelem == null)
				return null;
			
			XmiType xmiType = XmiElement.LoadType(file, xelem);
			
			Group result = null;
			
			// The casts to object make this a reference comparison rather than a value comparison.
			// Only the exact shared UmlExpansionRegion instance triggers the handoff.
			if((object)xmiType == (object)XmiType.UmlExpansionRegion)
			{
				return ExpansionRegion.Load(file, owner, xelem);
			}
			
			result = new Group(file, owner);
			XmiElement.LoadCommon(result, xelem);
			LoadGroupDetails(file, result, xelem);
			return result;
		}

		protected static void LoadGroupDetails(XmiFile file, Group result, XElement xelem)
		{
			result.represents = Reference.LoadFromParent(file, xelem, "represents");

			// ToList builds new lists that replace the empty lists from the field initialisers. A
			// list obtained before loading is therefore not the loaded one.
			result.nodes = Reference.LoadReferenceArray(file, xelem, "node").ToList();
			result.interruptingEdge = Reference.LoadReferenceArray(file, xelem, "interruptingEdge").ToList();
		}

		public override void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("group");
			base.Save(xw);
			SaveGroupDetails(xw);
			xw.WriteEndElement();
		}
		
		protected void SaveGroupDetails(XmlTextWriter xw)
		{
			SaveReferenceElement(xw, "represents", represents);
			
			SaveReferenceElements(xw, "node", nodes);
			
			SaveReferenceElements(xw, "interruptingEdge", interruptingEdge);
		}
	}
}
