using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Matches what every one of its filters matches; with no filters, everything.
    /// </summary>
    public class AndFilter : Filter
    {
        public List<Filter> Filters { get; set; } = new List<Filter>();

        public AndFilter()
        {
        }

        public AndFilter(params Filter[] filters)
        {
            Filters = new List<Filter>(filters);
        }

        public override bool Matches(IConcreteDiagramElement item)
        {
            return Filters.All(x => x.Matches(item));
        }

        public override bool Matches(IModelElement item)
        {
            return Filters.All(x => x.Matches(item));
        }

        public override bool Matches(IElementField item)
        {
            return Filters.All(x => x.Matches(item));
        }

        public override bool Matches(FilterableRow item)
        {
            return Filters.All(x => x.Matches(item));
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", "and");
            SaveCommonAttributes(xw);
            foreach (Filter filter in Filters.Where(x => x != null))
            {
                filter.Save(xw);
            }
            xw.WriteEndElement();
        }

        public static new AndFilter Load(XElement xelem)
        {
            return new AndFilter(xelem.Elements("filter").Select(Filter.Load).ToArray());
        }

        protected override Filter CloneFilter()
        {
            return new AndFilter(Filters.Select(x => x.Clone()).ToArray());
        }

        public override string ToString()
        {
            return "(" + String.Join(" AND ", Filters.Select(x => x.ToString()).ToArray()) + ")";
        }
    }
}
