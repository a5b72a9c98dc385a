/*
 * Holds the parts of a behavior (lifelines, fragments, messages, regions) as one list of owned
 * elements. Load walks the direct children and dispatches on local name, so namespaced children
 * still match and any other name is skipped. Each loaded part gets the behavior as its owner. Save
 * writes the parts in list order inside an ownedBehavior element.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Xmi.Elements
{
	public class OwnedBehavior : OwnedElement
	{
		List<OwnedElement> elements = new List<OwnedElement>();

		public List<OwnedElement> Elements
		{
			get { return elements; }
			set { elements = value; }
		}
		
		public OwnedBehavior(XmiFile file, XmiElement owner)
			: base(file, owner)
        {
        }

		public static OwnedElement Load(XmiFile file, PackagedElement owner, XElement elem)
		{
			OwnedBehavior obeh = new OwnedBehavior(file, owner);
			foreach(XElement elem2 in elem.Elements())
				switch(elem2.Name.LocalName)
				{
					case "lifeline":
						obeh.elements.Add(Lifeline.Load(file, obeh, elem2));
						break;
					case "fragment":
						obeh.elements.Add(Fragment.Load(file, obeh, elem2));
						break;
					case "message":
						obeh.elements.Add(Message.Load(file, obeh, elem2));
						break;
					case "region":
						obeh.elements.Add(Region.Load(file, obeh, elem2));
						break;
				}
			return obeh;
		}

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("ownedBehavior");
            base.Save(xw);
            foreach (var ow in elements)
                ow.Save(xw);
            xw.WriteEndElement();
        }
	}
}
