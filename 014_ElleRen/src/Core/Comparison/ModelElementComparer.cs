using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;

namespace ElleRen.Core.Comparison
{
    /// <summary>
    /// Compares two model elements (two elements, or two states of one) property by property: the
    /// properties marked [Comparable] whose values differ, and the fields in them (attributes,
    /// operations ...) that differ, were added or were removed, matched by Uid for Exact and by
    /// name otherwise. The result holds the differences only, each with the left side's value.
    /// </summary>
    public class ModelElementComparer
    {
        private readonly IModelElement left;
        private readonly IModelElement right;
        private readonly ComparisonMethod method;

        public ModelElementComparer(IModelElement left, IModelElement right, ComparisonMethod method = ComparisonMethod.Exact)
        {
            this.left = left;
            this.right = right;
            this.method = method;
        }

        public ComparisonResult Compare()
        {
            if (left == null || right == null)
            {
                return new ComparisonResult { OverallResult = left == null ? ComparisonResultType.OnlyRight : ComparisonResultType.OnlyLeft };
            }
            return ToResult(CompareItems(left, right));
        }

        private static ComparisonResult ToResult(List<ComparedItem> differences)
        {
            return new ComparisonResult
            {
                OverallResult = differences.Count == 0 ? ComparisonResultType.Identical : ComparisonResultType.Different,
                Details = differences,
            };
        }

        private List<ComparedItem> CompareItems(object leftItem, object rightItem)
        {
            List<ComparedItem> differences = new List<ComparedItem>();
            if (leftItem.GetType() != rightItem.GetType())
            {
                differences.Add(new ComparedItem(ComparedItemType.Property, ComparisonResultType.Different, "Type", leftItem.GetType().Name, null));
                return differences;
            }
            foreach (PropertyInfo property in leftItem.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                .Where(x => x.GetIndexParameters().Length == 0 && x.IsDefined(typeof(ComparableAttribute), true)))
            {
                object leftValue = property.GetValue(leftItem);
                object rightValue = property.GetValue(rightItem);
                if (leftValue is IEnumerable<BaseField> leftFields && rightValue is IEnumerable<BaseField> rightFields)
                {
                    // Owned fields are compared one by one, so each changed field has its own detail.
                    ComparisonResult fields = ComparisonResult.CompareByKey(GetFields(leftFields), GetFields(rightFields), ComparedItemType.Property,
                        x => x.Name, (l, r) => ToResult(CompareItems(l, r)));
                    differences.AddRange(fields.Details.Where(x => x.Result != ComparisonResultType.Identical));
                }
                else if (GetText(leftValue) != GetText(rightValue))
                {
                    differences.Add(new ComparedItem(ComparedItemType.Property, ComparisonResultType.Different, property.Name, leftValue, null));
                }
            }
            return differences;
        }

        private Dictionary<string, BaseField> GetFields(IEnumerable<BaseField> fields)
        {
            Dictionary<string, BaseField> result = new Dictionary<string, BaseField>();
            foreach (BaseField field in fields.Where(x => x != null))
            {
                string key = method == ComparisonMethod.Exact ? field.Uid : field.Name;
                if (key != null && !result.ContainsKey(key))
                    result.Add(key, field);
            }
            return result;
        }

        private static string GetText(object value)
        {
            if (value is IEnumerable items && !(value is string))
                return string.Join("\n", items.Cast<object>().Select(x => x?.ToString()));
            return value?.ToString();
        }
    }
}
