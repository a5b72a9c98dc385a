/*
 * Keeps the set of switched-off rule ids and persists it. The store loads one shared instance from
 * the profile file on first use and writes it back only when Save is called.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Which rules are switched off; every rule is on until it is disabled.
    /// </summary>
    public class ModelHealthRuleSettings
    {
        /// <summary>
        /// Ids are compared case-sensitively, and disabling the same id twice keeps a single entry.
        /// </summary>
        private readonly HashSet<string> disabledRuleIds = new HashSet<string>();

        /// <summary>
        /// The live set is exposed, in no fixed order; Save writes the ids in that order.
        /// </summary>
        public IEnumerable<string> DisabledRuleIds => disabledRuleIds;

        public bool IsEnabled(string ruleId)
        {
            return !disabledRuleIds.Contains(ruleId);
        }

        public void SetEnabled(string ruleId, bool enabled)
        {
            if (enabled)
                disabledRuleIds.Remove(ruleId);
            else
                disabledRuleIds.Add(ruleId);
        }

        public void Disable(string ruleId)
        {
            SetEnabled(ruleId, false);
        }

        public ModelHealthRuleSettings Clone()
        {
            var clone = new ModelHealthRuleSettings();
            clone.CopyFrom(this);
            return clone;
        }

        /// <summary>
        /// Replaces this set's contents with the other's rather than merging the two.
        /// </summary>
        public void CopyFrom(ModelHealthRuleSettings other)
        {
            disabledRuleIds.Clear();
            disabledRuleIds.UnionWith(other.disabledRuleIds);
        }
    }

    /// <summary>
    /// The settings that all health views share, kept in the user's profile as a list of the
    /// disabled rule ids, one a line.
    /// </summary>
    public static class ModelHealthRuleSettingsStore
    {
        private static ModelHealthRuleSettings current;

        private static string FileName => Path.Combine(ApplicationPaths.Instance.ProfilePath, "ModelHealthRules.txt");

        /// <summary>
        /// Loaded once; later edits to the file are not reread.
        /// </summary>
        public static ModelHealthRuleSettings Current => current ??= Load();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FileName));
            // Overwrites the file; with nothing disabled the file ends up empty.
            File.WriteAllLines(FileName, Current.DisabledRuleIds.ToArray());
        }

        private static ModelHealthRuleSettings Load()
        {
            var settings = new ModelHealthRuleSettings();
            if (File.Exists(FileName))
            {
                // Empty lines are skipped; every other line is taken as written, without trimming.
                foreach (string id in File.ReadAllLines(FileName).Where(x => x.Length > 0))
                    settings.Disable(id);
            }
            return settings;
        }
    }
}
