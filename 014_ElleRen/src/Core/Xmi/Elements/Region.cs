/*
 * Holds a state machine region read from XMI. Load builds a Region, fills the shared fields
 * through LoadCommon, then turns each transition and subvertex child into an owned element with
 * the region as its owner. Save writes a region element, the base data, then every collected
 * element in list order, so the mixed order of transitions and subvertices read from the file is
 * kept on output.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using System.Xml.Serialization;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Region : OwnedElement
    {
        private List<OwnedElement> elements = new List<OwnedElement>();
        public List<OwnedElement> Elements
        {
            get
            {
                return elements;
            }
            set
            {
                elements = value;
            }
        }

        public Region(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static OwnedElement Load(XmiFile file, XmiElement owner, XElement elem)
        {
            Region r = new Region(file, owner);
            LoadCommon(r, elem);

            foreach (var itemElem in elem.Elements())
            {
                // Matching on LocalName ignores the XML namespace; children with any other name
                // are skipped.
                switch (itemElem.Name.LocalName)
                {
                    case "transition":
                        r.elements.Add(Transition.Load(file, r, itemElem));
                        break;
                    case "subvertex":
                        r.elements.Add(Subvertex.Load(file, r, itemElem));
                        break;
                }
            }

            return r;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("region");

            base.Save(xw);

            foreach (var element in elements)
            {
                element.Save(xw);
            }

            xw.WriteEndElement();
        }
    }
}
