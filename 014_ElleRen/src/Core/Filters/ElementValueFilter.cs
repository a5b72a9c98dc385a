using System.Xml;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Base of the filters that test a model element against one value: a diagram element
    /// matches as its model element, a field never; saved with the value in "value".
    /// </summary>
    public abstract class ElementValueFilter : Filter
    {
        /// <summary>
        /// The kind that Save writes in "type" and Filter.Load reads.
        /// </summary>
        protected abstract string Kind { get; }

        protected abstract string Value { get; }

        public override bool Matches(IConcreteDiagramElement item)
        {
            return item.ModelElement != null && Matches(item.ModelElement);
        }

        public override bool Matches(IElementField field)
        {
            return false;
        }

        public override bool Matches(FilterableRow item)
        {
            return ResolveMatch(item);
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", Kind);
            SaveCommonAttributes(xw);
            xw.WriteAttributeString("value", Value);
            xw.WriteEndElement();
        }

        public override string ToString()
        {
            return Kind.ToUpperInvariant() + "=" + Value;
        }
    }
}
