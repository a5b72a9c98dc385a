using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.Filters
{
    /// <summary>
    /// Brings a filter into the form that the filter dialog edits: an OrFilter of alternatives,
    /// each an AndFilter of elementary conditions, a condition negated at most once.
    /// </summary>
    public static class FilterUtil
    {
        public static bool IsNormalizationNeeded(Filter filter)
        {
            return !(filter is OrFilter orFilter
                && orFilter.Filters.All(x => x is AndFilter andFilter && andFilter.Filters.All(IsCondition)));
        }

        /// <summary>
        /// The same test as an OrFilter of AndFilters; with no filter, an OrFilter that lets
        /// everything through.
        /// </summary>
        public static Filter GetNormalForm(Filter filter)
        {
            var result = new OrFilter();
            foreach (List<Filter> alternative in GetAlternatives(filter, false))
            {
                result.Filters.Add(new AndFilter(alternative.ToArray()));
            }
            // A filter that lets nothing through has no alternatives, and an empty OrFilter lets
            // everything through: one alternative that always fails stands for it.
            if (result.Filters.Count == 0)
            {
                result.Filters.Add(new AndFilter(new NotFilter(new AndFilter())));
            }
            return result;
        }

        private static bool IsCondition(Filter filter)
        {
            Filter inner = filter is NotFilter notFilter ? notFilter.NestedFilter : filter;
            return !(inner is AndFilter || inner is OrFilter || inner is NotFilter || inner is CustomFilter);
        }

        /// <summary>
        /// The alternatives (each a list of conditions that must all hold) of the filter, or of
        /// its negation.
        /// </summary>
        private static List<List<Filter>> GetAlternatives(Filter filter, bool negated)
        {
            switch (filter)
            {
                case null:
                    return negated ? new List<List<Filter>>() : Always();
                case CustomFilter customFilter:
                    return GetAlternatives(customFilter.Filter, negated);
                case NotFilter notFilter:
                    return GetAlternatives(notFilter.NestedFilter, !negated);
                case AndFilter andFilter:
                    return negated ? Union(andFilter.Filters, true) : Product(andFilter.Filters, false);
                case OrFilter orFilter:
                    // An empty OrFilter lets everything through.
                    if (orFilter.Filters.Count == 0)
                        return negated ? new List<List<Filter>>() : Always();
                    return negated ? Product(orFilter.Filters, true) : Union(orFilter.Filters, false);
                default:
                    return new List<List<Filter>> { new List<Filter> { negated ? new NotFilter(filter) : filter } };
            }
        }

        private static List<List<Filter>> Always()
        {
            return new List<List<Filter>> { new List<Filter>() };
        }

        private static List<List<Filter>> Union(IEnumerable<Filter> filters, bool negated)
        {
            return filters.SelectMany(x => GetAlternatives(x, negated)).ToList();
        }

        private static List<List<Filter>> Product(IEnumerable<Filter> filters, bool negated)
        {
            List<List<Filter>> result = Always();
            foreach (Filter filter in filters)
            {
                List<List<Filter>> alternatives = GetAlternatives(filter, negated);
                result = result.SelectMany(x => alternatives.Select(y => x.Concat(y).ToList())).ToList();
            }
            return result;
        }
    }
}
