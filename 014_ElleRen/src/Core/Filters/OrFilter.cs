/*
 * Combines child filters with a logical OR, so an item passes when any child matches it. The four
 * Matches overloads (diagram elements, model elements, fields and rows) share the same loop over
 * the list, and an empty list passes everything. Save writes a "filter" element with type "or"
 * that wraps each child's own saved element. Load rebuilds the children from nested "filter"
 * elements, and CloneFilter copies by cloning each child.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.Filters
{
    public class OrFilter : Filter
    {
        public List<Filter> Filters
        {
            get { return filters; }
            // Stores the caller's list by reference, so later edits to that list change what this
            // filter matches.
            set { filters = value; }
        }
        private List<Filter> filters = new List<Filter>();

        public OrFilter()
        {

        }

        public OrFilter(params Filter[] filters)
        {
            // Copies the array into a new list, so later changes to the array do not affect this
            // filter.
            this.filters = new List<Filter>(filters);
        }

        public override bool Matches(IConcreteDiagramElement item)
        {
            // With no children the filter passes every item; for example, new OrFilter() matches
            // anything.
            if (filters.Count == 0)
            {
                return true;
            }

            // Returns at the first child that matches, so later children are not evaluated; with
            // children A and B, B is never called when A matches.
            foreach (Filter filter in filters)
            {
                if (filter.Matches(item))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool Matches(IModelElement item)
        {
            if (filters.Count == 0)
            {
                return true;
            }

            foreach (Filter filter in filters)
            {
                if (filter.Matches(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates whether or not the specified field passes the filter.
        /// </summary>
        public override bool Matches(IElementField item)
        {
            if (filters.Count == 0)
            {
                return true;
            }
            foreach (Filter filter in filters)
            {
                if (filter.Matches(item))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Evaluates whether or not the specified row passes the filter. 
        /// </summary>
        public override bool Matches(FilterableRow item)
        {
            if (filters.Count == 0)
            {
                return true;
            }
            foreach (Filter filter in filters)
            {
                if (filter.Matches(item))
                {
                    return true;
                }
            }
            return false;
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", "or");

            // Common attributes go before the child elements because XmlTextWriter needs
            // attributes written before any element content.
            SaveCommonAttributes(xw);

            if (filters != null)
            {
                foreach (Filter filter in filters)
                {
                    // Null entries are skipped, so they are absent when the saved XML is loaded
                    // again.
                    if (filter != null)
                    {
                        filter.Save(xw);
                    }
                }
            }

            xw.WriteEndElement();
        }

        public static new OrFilter Load(XElement xelem)
        {
            OrFilter result = new OrFilter();

            // Reads only direct child elements named "filter" and hands each one to the base
            // Filter.Load.
            foreach (XElement childElement in xelem.Elements("filter"))
            {
                Filter filter = Filter.Load(childElement);
                result.Filters.Add(filter);
            }

            return result;
        }

        protected override Filter CloneFilter()
        {
            // Each child's Clone result goes into the new instance's own list, so the copy's list
            // is separate from this one.
            OrFilter result = new OrFilter();

            foreach (Filter filter in filters)
            {
                result.filters.Add(filter.Clone());
            }

            return result;
        }

        public override string ToString()
        {
            // Children rendering "A" and "B" give "(A OR B)"; an empty list gives "()".
            return "(" + String.Join(" OR ", filters.Select(x => x.ToString()).ToArray()) + ")";
        }
    }
}
