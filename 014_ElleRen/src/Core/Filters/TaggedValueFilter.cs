/*
 * Matches model elements having at least one tagged value whose name and value both pass. Diagram
 * elements are judged through their model element, rows through ResolveMatch, and fields never
 * match.
 */
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches elements that have a tagged value whose tag matches Tag and whose value matches
    /// Value; an empty or null Tag or Value is not tested.
    /// </summary>
    public class TaggedValueFilter : Filter
    {
        public string Tag { get; set; }

        public string Value { get; set; }

        private const string Kind = "tagged-value";

        public TaggedValueFilter(string tag, string value)
        {
            Tag = tag;
            Value = value;
        }

        /// <summary>
        /// A diagram element without a model element never matches.
        /// </summary>
        public override bool Matches(IConcreteDiagramElement item) => item.ModelElement != null && Matches(item.ModelElement);

        public override bool Matches(IElementField field) => false;

        public override bool Matches(FilterableRow item) => ResolveMatch(item);

        public override bool Matches(IModelElement item)
        {
            // Each tagged value is tested on its own, so the tag and the value must match on the
            // same entry.
            return item is ModelElement element && element.TaggedValues.Any(x =>
                (string.IsNullOrEmpty(Tag) || MatchesString(x.Name, Tag))
                && (string.IsNullOrEmpty(Value) || MatchesString(x.Value?.ToString(), Value)));
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", Kind);
            SaveCommonAttributes(xw);
            // Null is written as an empty string; Matches treats empty and null alike, so
            // reloading keeps the same matching.
            xw.WriteAttributeString("tag", Tag ?? "");
            xw.WriteAttributeString("value", Value ?? "");
            xw.WriteEndElement();
        }

        public static TaggedValueFilter Load(XElement xelem)
        {
            return new TaggedValueFilter(XmlUtils.GetValue(xelem.Attribute("tag")), XmlUtils.GetValue(xelem.Attribute("value")));
        }

        protected override Filter CloneFilter()
        {
            return new TaggedValueFilter(Tag, Value);
        }

        public override string ToString()
        {
            return Tag + "=" + Value;
        }
    }
}
