/*
 * Inverts another filter. Each Matches overload returns the opposite of the nested filter's answer
 * for the same input. Saving and loading put the nested filter's XML inside a filter element of
 * type not.
 */
using ElleRen.Core.Filters;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Filters
{
    public class NotFilter : Filter
    {
        private Filter nestedFilter;

        public Filter NestedFilter
        {
            get { return nestedFilter; }
            set { nestedFilter = value; }
        }

        public NotFilter(Filter filter)
        {
            nestedFilter = filter;
        }

        public override bool Matches(IConcreteDiagramElement item)
        {
            return !nestedFilter.Matches(item);
        }

        public override bool Matches(IModelElement item)
        {
            return !nestedFilter.Matches(item);
        }

        public override bool Matches(IElementField item)
        {
 	        return !nestedFilter.Matches(item);
        }

        public override bool Matches(FilterableRow item)
        {
            return !nestedFilter.Matches(item);
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", "not");
            SaveCommonAttributes(xw);
            nestedFilter.Save(xw);
            xw.WriteEndElement();
        }

        /// <summary>
        /// Expects a child filter element holding the nested filter, as Save writes it.
        /// </summary>
        public static NotFilter Load(XElement xelem)
        {
            return new NotFilter(Filter.Load(xelem.Element("filter")));
        }

        /// <summary>
        /// The clone holds the same nested filter object, not a copy of it, so changes to that
        /// filter affect both.
        /// </summary>
        protected override Filter CloneFilter()
        {
            return new NotFilter(nestedFilter);
        }

        public override string ToString()
        {
            // With a nested name filter for abc this gives NOT (NAME=abc).
            return "NOT (" + nestedFilter.ToString() + ")";
        }
    }
}
