/*
 * Models the vertices of a state machine region and the fixed set of vertex kinds. Subvertex.Load
 * is called with the owning Region, parses the kind text into a SubvertexKind instance and
 * collects entry, exit and doActivity children as owned elements whose owner is the subvertex.
 * Save writes the base data, the kind name when known, and the owned elements in the order they
 * were read. SubvertexKind keeps a static registry that every constructed kind joins, and Parse
 * resolves names against it.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Xml;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Xmi.Elements
{
    public class Subvertex : OwnedElement
    {
        private SubvertexKind kind;
        public SubvertexKind Kind
        {
            get { return kind; }
            set { kind = value; }
        }

        private List<OwnedElement> ownedElements = new List<OwnedElement>();
        
        public List<OwnedElement> OwnedElements
        {
            get { return ownedElements; }
            set { ownedElements = value; }
        }

        public Subvertex(XmiFile file, XmiElement owner)
            : base(file, owner)
        {
        }

        public static OwnedElement Load(XmiFile file, Region owner, XElement elem)
        {
            Subvertex sv = new Subvertex(file, owner);
            LoadCommon(sv, elem);

            // An unknown or absent kind yields null, and Save then leaves the kind element out.
            sv.kind = SubvertexKind.Parse(XmlUtils.GetAttributeOrElementValue(elem, "kind"));

            foreach (var itemElem in elem.Elements())
            {
                // These comparisons use the full XName with no namespace, unlike the LocalName
                // match in Region; other children are ignored.
                if (itemElem.Name == "entry")
                    sv.ownedElements.Add(Entry.Load(file, sv, itemElem));
                else if (itemElem.Name == "exit")
                    sv.ownedElements.Add(Exit.Load(file, sv, itemElem));
                else if (itemElem.Name == "doActivity")
                    sv.ownedElements.Add(DoActivity.Load(file, sv, itemElem));
            }

            return sv;
        }

        public override void Save(System.Xml.XmlTextWriter xw)
        {
            xw.WriteStartElement("subvertex");
            base.Save(xw);

            if (kind != null)
            {
                xw.WriteElementString("kind", kind.Name);
            }

            foreach (var el in ownedElements)
            {
                el.Save(xw);
            }

            xw.WriteEndElement();
        }
    }

    public class SubvertexKind
    {
        private string name;

        public string Name
        {
            get { return name; }
        }

        /// <summary>
        /// Static field initializers run in textual order, so this list must stay declared above
        /// the instances at the bottom; otherwise each constructor would add to a null list.
        /// </summary>
        private static List<SubvertexKind> items = new List<SubvertexKind>();

        public SubvertexKind(string name)
        {
            items.Add(this);
            this.name = name;
        }

        /// <summary>
        /// Trims surrounding whitespace and compares case-sensitively, returning the first
        /// registered match: " choice " gives Choice, while "Choice" gives null.
        /// </summary>
        public static SubvertexKind Parse(string name)
        {
            if (name == null)
                return null;

            name = name.Trim();
            foreach (var item in items)
            {
                if (item.name == name)
                    return item;
            }

            return null;
        }

        public static readonly SubvertexKind Initial = new SubvertexKind("initial");
        public static readonly SubvertexKind Join = new SubvertexKind("join");
        public static readonly SubvertexKind Fork = new SubvertexKind("fork");
        public static readonly SubvertexKind Junction = new SubvertexKind("junction");
        public static readonly SubvertexKind Choice = new SubvertexKind("choice");
        public static readonly SubvertexKind EntryPoint = new SubvertexKind("entryPoint");
        public static readonly SubvertexKind ExitPoint = new SubvertexKind("exitPoint");
        public static readonly SubvertexKind DeepHistory = new SubvertexKind("deepHistory");
        public static readonly SubvertexKind ShallowHistory = new SubvertexKind("shallowHistory");
        public static readonly SubvertexKind SignalReceipt = new SubvertexKind("signalReceipt");
        public static readonly SubvertexKind SignalSending = new SubvertexKind("signalSending");
        public static readonly SubvertexKind Terminate = new SubvertexKind("terminate");
    }
}
