/*
 * Models the SysML feature direction as a fixed set of named values (provided, providedRequired,
 * required) that XMI text is matched against by exact name. Every constructed instance registers
 * itself in a shared list. Parse returns the first registered entry whose name equals the trimmed
 * input, so parsed values are the same objects as the static fields and can be compared by
 * reference.
 */
using GarreTix.Common.Utils;
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Linq;
namespace ElleRen.Core.Xmi.Elements.Sysml
{
    public class FeatureDirection
    {
        /// <summary>
        /// Declared before the static instances so the list already exists when their constructors
        /// add to it.
        /// </summary>
        private static List<FeatureDirection> items = new List<FeatureDirection>();
        public static readonly FeatureDirection Provided = new FeatureDirection("provided");
        public static readonly FeatureDirection ProvidedRequired = new FeatureDirection("providedRequired");
        public static readonly FeatureDirection Required = new FeatureDirection("required");
        private string name;

        public string Name => name;

        public FeatureDirection(string name)
        {
            items.Add(this);
            this.name = name;
        }

        public static FeatureDirection Parse(string name)
        {
            if (name == null)
                return null;
            name = name.Trim();
            foreach (FeatureDirection item in items)
            {
                if (item.name == name)
                    return item;
            }
            return null;
        }

        public static FeatureDirection Load(XmiFile file, XmiElement owner, XElement parentElem, string name)
        {
            return Parse(XmlUtils.GetAttributeOrElementValue(parentElem, name));
        }

        public void Save(XmlTextWriter xw, string elementName)
        {
            xw.WriteElementString(elementName, name);
        }
    }
}
