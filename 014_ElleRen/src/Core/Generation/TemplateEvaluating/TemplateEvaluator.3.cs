/*
 * These TemplateEvaluator methods merge counter and naming state from another evaluator or from
 * raw data into this one. The state is the set of reserved numbers for each counter key, plus the
 * set of unique names. Merging only adds entries and never removes existing ones.
 */
using System.Collections.Generic;
using GarreTix.Common.Math;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.DiagramItems.Stereotyping;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.FragmentProcessors;
using ElleRen.Core.Generation.Documentation;
using ElleRen.Core.Importing.Projects;
using ElleRen.Core.Messaging;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Import;
using ElleRen.Core.Projecting.Management;
using ElleRen.Core.Projecting.Mapping;
using ElleRen.Core.Projecting.Stereotypes;
namespace ElleRen.Core.Generation.TemplateEvaluating
{
    public abstract partial class TemplateEvaluator
    {
        public void SetNumberCounterReservedNumbers(TemplateEvaluator other)
        {
            SetNumberCounterReservedNumbers(other.numberCounterReservedNumbers);
        }

        public void SetNumberCounterReservedNumbers(Dictionary<string, HashSet<long>> data)
        {
            foreach (var keyValue in data)
            {
                // A key not seen before gets an empty set first, so UnionWith always has a target.
                // Example: existing {"A":{1}} merged with {"A":{2},"B":{3}} becomes
                // {"A":{1,2},"B":{3}}.
                if (!numberCounterReservedNumbers.ContainsKey(keyValue.Key))
                {
                    numberCounterReservedNumbers.Add(keyValue.Key, new HashSet<long>());
                }
                numberCounterReservedNumbers[keyValue.Key].UnionWith(keyValue.Value);
            }
        }

        public void SetUniqueNames(TemplateEvaluator other)
        {
            SetUniqueNames(other.uniqueNames);
        }

        public void SetUniqueNames(IEnumerable<string> uniqueNames)
        {
            // UnionWith ignores names already present, so merging the same names twice changes
            // nothing.
            this.uniqueNames.UnionWith(uniqueNames);
        }

        public delegate void ProgressEventHandler(object sender, ProgressEventArgs e);
    }
}
