using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.ChangeTracking;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// Compares two states of one model element: its [Comparable] properties and its named
    /// fields, matched as DiagramComparer matches elements (Uid for Exact, custom id for
    /// ByCustomId, name otherwise). The result lists only what differs. Two states of another item
    /// whose changes are tracked (a folder, a diagram) are compared by their [Comparable] properties.
    /// </summary>
    public class ModelElementComparer : IProjectItemComparer
    {
        private IChangeTrackingPrincipal left;
        private IChangeTrackingPrincipal right;

        public ModelElementComparer(IChangeTrackingPrincipal left, IChangeTrackingPrincipal right, ComparisonMethod method = ComparisonMethod.Exact)
        {
            this.left = left;
            this.right = right;
            Method = method;
        }

        public ComparisonMethod Method { get; set; }

        public HashSet<string> IgnoredProperties { get; } = new HashSet<string>();

        public void SwitchSides()
        {
            (left, right) = (right, left);
        }

        /// <summary>
        /// Decides the result of a compared property before its values are compared; a null result
        /// leaves the property to the comparison of its values.
        /// </summary>
        public Func<ComparableUnit, ComparableUnit, ComparisonResultType?> OverrideCompareFunc { get; set; }

        /// <summary>
        /// Values that count as the value they map to, such as imported elements and the elements
        /// they update, so that references to either compare equal.
        /// </summary>
        public IDictionary<object, object> Equivalents { get; set; }

        public ComparisonResult Compare()
        {
            if (left == null || right == null)
            {
                return new ComparisonResult { OverallResult = left == right ? ComparisonResultType.Identical : ComparisonResultType.Different };
            }
            Func<ComparableUnit, ComparableUnit, ComparisonResultType?> overrideCompare = (l, r) =>
                IgnoredProperties.Contains(l.Name) ? ComparisonResultType.Identical : OverrideCompareFunc?.Invoke(l, r);
            List<ComparedItem> details = DiagramComparer.CompareProperties(left, right, overrideCompare, Equivalents);
            ComparisonResult fields = ComparisonResult.CompareByKey(GetFields(left as IModelElement), GetFields(right as IModelElement), ComparedItemType.Property, x => x.Name,
                (leftField, rightField) =>
                {
                    List<ComparedItem> properties = DiagramComparer.CompareProperties(leftField, rightField, overrideCompare, Equivalents);
                    // Fields without [Comparable] properties differ where their notation differs.
                    if (properties.Count == 0 && leftField.ToString() != rightField.ToString())
                        properties.Add(new ComparedItem(ComparedItemType.Property, ComparisonResultType.Different, "Text", leftField.ToString(), null));
                    return new ComparisonResult
                    {
                        OverallResult = properties.Count == 0 ? ComparisonResultType.Identical : ComparisonResultType.Different,
                        Details = properties,
                    };
                });
            details.AddRange(fields.Details.Where(x => x.Result != ComparisonResultType.Identical));
            return new ComparisonResult
            {
                OverallResult = details.Count == 0 ? ComparisonResultType.Identical : ComparisonResultType.Different,
                Details = details,
            };
        }

        private Dictionary<string, INamedField> GetFields(IModelElement element)
        {
            Dictionary<string, INamedField> fields = new Dictionary<string, INamedField>();
            // Only a model element has fields.
            foreach (INamedField field in element?.GetAllNamedFields() ?? new List<INamedField>())
            {
                string key = Method == ComparisonMethod.Exact ? ((IElementField)field).Uid : Method == ComparisonMethod.ByCustomId ? field.CustomID : field.Name;
                if (key != null && !fields.ContainsKey(key))
                    fields.Add(key, field);
            }
            return fields;
        }
    }
}
