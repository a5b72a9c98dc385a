/*
 * Matches diagram items, model elements and named fields by passing their name and the stored
 * pattern to the shared MatchesString helper, and writes itself to and reads itself from a filter
 * XML element.
 */
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Fields;
using System;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Filters based on the name of a DiagramItem
    /// </summary>
    public class NameFilter : Filter
    {
        private string name;

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public NameFilter(string name) : this(name, false)
        {
        }

        public NameFilter(string name, bool useRegex)
        {
            this.name = name;
            UseRegex = useRegex;
        }

        /// <summary>
        /// An item with no name never matches, so the pattern is never tested against null.
        /// </summary>
        public override bool Matches(IConcreteDiagramElement item)
        {
            if (item.Name == null)
                return false;
            return MatchesString(item.Name, name);
        }

        public override bool Matches(IModelElement item)
        {
            if (item.Name == null)
                return false;
            return MatchesString(item.Name, name);
        }

        /// <summary>
        /// A field that is not an INamedField has no name to test, so it never matches.
        /// </summary>
        public override bool Matches(IElementField field)
        {
            if (field is INamedField)
            {
                return MatchesString(((INamedField)field).Name, name);
            }
            else
                return false;
        }

        public override bool Matches(FilterableRow item)
        {
            return ResolveMatch(item);
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", "name");
            SaveCommonAttributes(xw);
            xw.WriteAttributeString("value", name);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Reads the pattern from the value attribute, or from a name attribute when value is
        /// absent. The loaded filter is always built with UseRegex false, whatever the element
        /// holds.
        /// </summary>
        public static NameFilter Load(XElement xelem)
        {
            string value = GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("value"));
            if (value == null)
                value = GarreTix.Common.Utils.XmlUtils.GetValue(xelem.Attribute("name"));

            return new NameFilter(value, false);
        }

        protected override Filter CloneFilter()
        {
            return new NameFilter(name, UseRegex);
        }

        /// <summary>
        /// For the pattern abc this gives NAME=abc.
        /// </summary>
        public override string ToString()
        {
            return "NAME=" + name;
        }
    }
}
