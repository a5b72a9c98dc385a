/*
 * Matches a row, model element, element field or diagram element by reading one named value and
 * comparing it with the filter's Values under Operator. Rows give the value by column, and the
 * other items give it by reflection on a public property. Both sides become invariant-culture
 * strings. CompareTo then orders them as numbers, then as dates, then as text, with case following
 * IsCaseSensitive. Save writes the property, the operator and one value child per entry. Load
 * reads these back, so loaded Values are always strings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using GarreTix.Common.Utils;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Compares a named property (a column of a row, or a public property of the element, field or
    /// diagram element) with Values under Operator: In matches any of the values, Between lies
    /// between the first two, the others use the first.
    /// </summary>
    public class PropertyFilter : Filter
    {
        public string Property { get; set; }

        public List<object> Values { get; set; }

        public Operator Operator { get; set; } = Operator.Equals;

        public PropertyFilter(string property, List<object> values)
        {
            Property = property;
            Values = values ?? new List<object>();
        }

        public override bool Matches(IConcreteDiagramElement item)
        {
            // The model element is tried only when the diagram element has no such property; a
            // property that exists but fails the comparison (or is null) gives false without that
            // fallback.
            return Compare(GetProperty(item, out bool found)) || (!found && item.ModelElement != null && Matches(item.ModelElement));
        }

        public override bool Matches(IModelElement item) => Compare(GetProperty(item, out _));

        public override bool Matches(IElementField field) => Compare(GetProperty(field, out _));

        public override bool Matches(FilterableRow item)
        {
            // A row that has the column is judged by its cell alone (a missing cell value gives
            // false); otherwise ResolveMatch decides.
            return item.Keys.Contains(Property) ? Compare(item.GetValue(Property)) : ResolveMatch(item);
        }

        private object GetProperty(object item, out bool found)
        {
            // A null Property is looked up as an empty name.
            var property = item?.GetType().GetProperty(Property ?? "");
            // Indexed properties count as not found, since reading them without index arguments
            // would throw.
            found = property != null && property.GetIndexParameters().Length == 0;
            return found ? property.GetValue(item) : null;
        }

        private bool Compare(object value)
        {
            // A null value or an empty Values list never matches, not even under Differs.
            if (value == null || Values.Count == 0)
                return false;
            string text = Convert.ToString(value, CultureInfo.InvariantCulture);
            string first = Convert.ToString(Values[0], CultureInfo.InvariantCulture);
            StringComparison comparison = IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            switch (Operator)
            {
                // The ordering comes from CompareTo, so with value "10" and first value "9" both
                // parse as numbers and MoreThan matches, though as text "10" would sort first.
                case Operator.Equals: return CompareTo(text, first) == 0;
                case Operator.Differs: return CompareTo(text, first) != 0;
                case Operator.LessThan: return CompareTo(text, first) < 0;
                case Operator.MoreThan: return CompareTo(text, first) > 0;
                case Operator.NoLessThan: return CompareTo(text, first) >= 0;
                case Operator.NoMoreThan: return CompareTo(text, first) <= 0;
                case Operator.Between:
                    // Inclusive at both ends and needs two values: value 5 with Values [1, 10]
                    // gives 5 >= 1 and 5 <= 10, so it matches; with one value it is false.
                    return Values.Count > 1 && CompareTo(text, first) >= 0 && CompareTo(text, Convert.ToString(Values[1], CultureInfo.InvariantCulture)) <= 0;
                case Operator.StartsWith: return text.StartsWith(first, comparison);
                case Operator.EndsWith: return text.EndsWith(first, comparison);
                case Operator.Contains: return text.IndexOf(first, comparison) >= 0;
                // Like is a plain substring test against any of the values, not a wildcard
                // pattern.
                case Operator.Like: return Values.Any(x => text.IndexOf(Convert.ToString(x, CultureInfo.InvariantCulture), comparison) >= 0);
                // Uses CompareTo, so "1.0" is In ["1"] because both parse to the number 1.
                case Operator.In: return Values.Any(x => CompareTo(text, Convert.ToString(x, CultureInfo.InvariantCulture)) == 0);
                case Operator.Regex:
                    // The first value is the pattern; a malformed pattern makes Regex.IsMatch
                    // throw ArgumentException.
                    return System.Text.RegularExpressions.Regex.IsMatch(text, first,
                        IsCaseSensitive ? System.Text.RegularExpressions.RegexOptions.None : System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                default: return false;
            }
        }

        /// <summary>Numbers and dates compare by value, other texts as text.</summary>
        private int CompareTo(string text, string other)
        {
            // NumberStyles.Any also accepts signs, thousands separators and currency symbols. Both
            // texts must parse, or the date and text tests follow.
            if (double.TryParse(text, NumberStyles.Any, CultureInfo.InvariantCulture, out double a)
                && double.TryParse(other, NumberStyles.Any, CultureInfo.InvariantCulture, out double b))
                return a.CompareTo(b);
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d1)
                && DateTime.TryParse(other, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime d2))
                return d1.CompareTo(d2);
            // Reached when the two texts are not both numbers or both dates, e.g. "abc" against
            // "5".
            return string.Compare(text, other, IsCaseSensitive ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
        }

        public override void Save(XmlTextWriter xw)
        {
            xw.WriteStartElement("filter");
            xw.WriteAttributeString("type", "property");
            SaveCommonAttributes(xw);
            xw.WriteAttributeString("property", Property ?? "");
            xw.WriteAttributeString("operator", Operator.ToString());
            foreach (object value in Values)
                xw.WriteElementString("value", Convert.ToString(value, CultureInfo.InvariantCulture));
            xw.WriteEndElement();
        }

        public static PropertyFilter Load(XElement xelem)
        {
            var filter = new PropertyFilter(XmlUtils.GetValue(xelem.Attribute("property")),
                xelem.Elements("value").Select(x => (object)x.Value).ToList());
            // A missing or unrecognised operator name loads as Equals.
            filter.Operator = Enum.TryParse(XmlUtils.GetValue(xelem.Attribute("operator")), out Operator oper) ? oper : Operator.Equals;
            return filter;
        }

        protected override Filter CloneFilter()
        {
            // The list is copied, so adding to or removing from the clone's Values leaves this
            // filter's list unchanged; the value objects themselves are shared.
            return new PropertyFilter(Property, new List<object>(Values)) { Operator = Operator };
        }

        public override string ToString()
        {
            return Property + " " + Operator + " " + string.Join(";", Values);
        }
    }
}
