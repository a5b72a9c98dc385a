/*
 * Builds a comparison result for two diagrams. Each side's model elements are keyed by the chosen
 * method, and CompareByKey pairs equal keys and marks unpaired ones as present on one side only.
 * Each pair is then compared property by property through reflection. CompareProperties and
 * GetText are internal helpers: they turn values into text, so lists and equivalent objects are
 * compared by their text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// Compares the elements of two diagrams, matched by their model elements' Uid for Exact, by
    /// custom id for ByCustomId and by name otherwise; two elements differ where a property that
    /// their model element marks [Comparable] differs.
    /// </summary>
    public class DiagramComparer
    {
        private readonly Diagram leftDiagram;
        private readonly Diagram rightDiagram;
        private readonly ComparisonMethod method;

        public DiagramComparer(Diagram leftDiagram, Diagram rightDiagram, ComparisonMethod method)
        {
            this.leftDiagram = leftDiagram;
            this.rightDiagram = rightDiagram;
            this.method = method;
        }

        public ComparisonResult Compare()
        {
            // Each pair is named by the left element's name. A pair is Identical only when no
            // property differs, and the differing properties become its details.
            return ComparisonResult.CompareByKey(GetElements(leftDiagram), GetElements(rightDiagram), ComparedItemType.Element, x => x.Name,
                (left, right) =>
                {
                    List<ComparedItem> properties = CompareProperties(left, right);
                    return new ComparisonResult
                    {
                        OverallResult = properties.Count == 0 ? ComparisonResultType.Identical : ComparisonResultType.Different,
                        Details = properties,
                    };
                });
        }

        private Dictionary<string, IModelElement> GetElements(Diagram diagram)
        {
            Dictionary<string, IModelElement> elements = new Dictionary<string, IModelElement>();
            // Diagram elements without a model element are skipped.
            foreach (IModelElement element in diagram.AllElements.Select(x => x.ModelElement).Where(x => x != null))
            {
                string key = method == ComparisonMethod.Exact ? element.Uid : method == ComparisonMethod.ByCustomId ? element.CustomID : element.Name;
                // An element with a null key is left out. When two elements share a key, only the
                // first one met is compared, so with name matching two elements of the same name
                // count as one.
                if (key != null && !elements.ContainsKey(key))
                    elements.Add(key, element);
            }
            return elements;
        }

        /// <summary>
        /// The [Comparable] properties whose values differ, each with the left value.
        /// </summary>
        /// <param name="overrideCompare">Decides a property's result first; null leaves it to the text comparison.</param>
        /// <param name="equivalents">Values that count as the value they map to (an imported element and the one it updates).</param>
        internal static List<ComparedItem> CompareProperties(object left, object right,
            Func<ComparableUnit, ComparableUnit, ComparisonResultType?> overrideCompare = null, IDictionary<object, object> equivalents = null)
        {
            List<ComparedItem> differences = new List<ComparedItem>();
            // Values of different types end the comparison with a single Type difference, whose
            // content is the left type's name, because their property sets cannot be matched.
            if (left.GetType() != right.GetType())
            {
                differences.Add(new ComparedItem(ComparedItemType.Property, ComparisonResultType.Different, "Type", left.GetType().Name, null) { OtherContent = right });
                return differences;
            }
            foreach (PropertyInfo property in left.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.GetIndexParameters().Length == 0 && x.IsDefined(typeof(ComparableAttribute), true)))
            {
                object leftObject = property.GetValue(left), rightObject = property.GetValue(right);
                ComparisonResultType? result = overrideCompare?.Invoke(new ComparableUnit(property.Name, leftObject, left), new ComparableUnit(property.Name, rightObject, right));
                string leftValue = GetText(leftObject, equivalents);
                // When overrideCompare returns a result, that result alone decides, so Identical
                // hides any text difference. Otherwise the property differs when the two texts
                // differ; for example, lists holding A, B and B, A give different texts.
                if (result == null ? leftValue != GetText(rightObject, equivalents) : result != ComparisonResultType.Identical)
                    differences.Add(new ComparedItem(ComparedItemType.Property, result ?? ComparisonResultType.Different, property.Name, leftValue, null) { OtherContent = rightObject });
            }
            return differences;
        }

        internal static string GetText(object value, IDictionary<object, object> equivalents = null)
        {
            object Equivalent(object x) => x != null && equivalents != null && equivalents.TryGetValue(x, out object other) ? other : x;
            // Strings are enumerable too, so they are excluded to keep them whole. Other sequences
            // join their items' text, each mapped through the equivalents, one item per line.
            if (value is System.Collections.IEnumerable items && !(value is string))
                return string.Join("\n", items.Cast<object>().Select(x => Equivalent(x)?.ToString()));
            return Equivalent(value)?.ToString();
        }
    }
}
