using System;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// A condition on diagram elements, model elements, fields and rows of element lists. Saved as a
    /// "filter" element whose "type" attribute names the kind.
    /// </summary>
    public abstract class Filter
    {
        public bool IsCaseSensitive { get; set; }

        /// <summary>
        /// The whole text must match, not only a part of it.
        /// </summary>
        public bool MatchWhole { get; set; }

        /// <summary>
        /// The pattern is a regular expression.
        /// </summary>
        public bool UseRegex { get; set; }

        public abstract bool Matches(IConcreteDiagramElement item);

        public abstract bool Matches(IModelElement item);

        public abstract bool Matches(IElementField field);

        public abstract bool Matches(FilterableRow item);

        public abstract void Save(XmlTextWriter xw);

        protected abstract Filter CloneFilter();

        /// <summary>
        /// A copy of the filter, its nested filters copied too.
        /// </summary>
        public Filter Clone()
        {
            Filter clone = CloneFilter();
            clone.IsCaseSensitive = IsCaseSensitive;
            clone.MatchWhole = MatchWhole;
            clone.UseRegex = UseRegex;
            return clone;
        }

        /// <summary>
        /// Reads a "filter" element that Save wrote; null for a kind it does not know.
        /// </summary>
        public static Filter Load(XElement xelem)
        {
            Filter filter;
            switch (XmlUtils.GetValue(xelem?.Attribute("type")))
            {
                case "name": filter = NameFilter.Load(xelem); break;
                case "not": filter = NotFilter.Load(xelem); break;
                case "or": filter = OrFilter.Load(xelem); break;
                case "and": filter = AndFilter.Load(xelem); break;
                case "stereotype": filter = StereotypeFilter.Load(xelem); break;
                case "type": filter = TypeFilter.Load(xelem); break;
                case "author": filter = AuthorFilter.Load(xelem); break;
                case "tagged-value": filter = TaggedValueFilter.Load(xelem); break;
                case "collaboration": filter = CollaborationFilter.Load(xelem); break;
                case "system-type": filter = SystemTypeFilter.Load(xelem); break;
                case "property": filter = PropertyFilter.Load(xelem); break;
                default: return null;
            }
            filter.IsCaseSensitive = XmlUtils.GetValue(xelem.Attribute("case-sensitive")) == "true";
            filter.MatchWhole = XmlUtils.GetValue(xelem.Attribute("match-whole")) == "true";
            filter.UseRegex = XmlUtils.GetValue(xelem.Attribute("regex")) == "true";
            return filter;
        }

        protected void SaveCommonAttributes(XmlTextWriter xw)
        {
            xw.WriteAttributeString("case-sensitive", IsCaseSensitive ? "true" : "false");
            xw.WriteAttributeString("match-whole", MatchWhole ? "true" : "false");
            xw.WriteAttributeString("regex", UseRegex ? "true" : "false");
        }

        /// <summary>
        /// Whether the text matches the pattern under IsCaseSensitive, MatchWhole and UseRegex.
        /// </summary>
        protected bool MatchesString(string text, string pattern)
        {
            if (text == null || pattern == null)
                return false;
            if (UseRegex)
            {
                return Regex.IsMatch(text, MatchWhole ? "^(?:" + pattern + ")$" : pattern,
                    IsCaseSensitive ? RegexOptions.None : RegexOptions.IgnoreCase);
            }
            StringComparison comparison = IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            return MatchWhole ? string.Equals(text, pattern, comparison) : text.IndexOf(pattern, comparison) >= 0;
        }

        /// <summary>
        /// A row matches as the element, model element or field that it shows.
        /// </summary>
        protected bool ResolveMatch(FilterableRow row)
        {
            switch (row.AssociatedObject ?? row.GetValue("Item"))
            {
                case IConcreteDiagramElement element: return Matches(element);
                case IModelElement modelElement: return Matches(modelElement);
                case IElementField field: return Matches(field);
                default: return false;
            }
        }
    }
}
