/*
 * Models the SysML flow direction as the named values in, inout and out, which are read from and
 * saved to XMI text. Instances register themselves in a static list when constructed. Parse trims
 * the input and matches names case-sensitively, returning null for null or unknown text, and
 * FlowPort compares the result with the static fields by reference.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class FlowDirection
    {
        private static List<FlowDirection> items = new List<FlowDirection>();
        public static readonly FlowDirection In = new FlowDirection("in");
        public static readonly FlowDirection Inout = new FlowDirection("inout");
        public static readonly FlowDirection Out = new FlowDirection("out");
        private string name;

        public string Name => name;

        public FlowDirection(string name)
        {
            items.Add(this);
            this.name = name;
        }

        public static FlowDirection Parse(string name)
        {
            if (name == null)
                return null;
            name = name.Trim();
            foreach (FlowDirection item in items)
            {
                if (item.name == name)
                    return item;
            }
            return null;
        }

        public static FlowDirection Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            // Writes the direction as an element whose text is the name, the same form that Load
            // accepts.
            xw.WriteElementString(elementName, name);
        }
    }
}
