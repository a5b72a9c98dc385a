using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Exporting
{
    /// <summary>
    /// Collects warnings per diagram; diagrams get their list on first use, so added warnings are
    /// appended rather than replacing earlier ones.
    /// </summary>
    public class ExportCheckResult
    {
        private Dictionary<Diagram, List<CheckWarning>> warnings = new Dictionary<Diagram, List<CheckWarning>>();
        
        /// <summary>
        /// Groups of warnings for certain diagrams
        /// </summary>
        public Dictionary<Diagram, List<CheckWarning>> Warnings
        {
            get
            {
                return warnings;
            }
        }
        /// <summary>
        /// Indicates whether result of check is OK with no warnings
        /// </summary>
        public bool IsOK
        {
            get;
            set;
        }

        /// <summary>
        /// Adds warnings into result
        /// </summary>
        public void AddWarnings(Dictionary<Diagram, List<CheckWarning>> warningSets)
        {
            // Lists from several sources are merged under the same diagram key.
            foreach (KeyValuePair<Diagram, List<CheckWarning>> pair in warningSets)
            {
                InitializeDiagramWarnings(pair.Key);
                warnings[pair.Key].AddRange(pair.Value);
            }
        }
        /// <summary>
        /// Adds a group of warnings for diagram into result
        /// </summary>
        public void AddWarnings(Diagram diagram, List<CheckWarning> warnings)
        {
            InitializeDiagramWarnings(diagram);
            this.warnings[diagram].AddRange(warnings);
        }
        /// <summary>
        /// Adds a single warning for diagram into result
        /// </summary>
        public void AddWarning(Diagram diagram, CheckWarning warning)
        {
            InitializeDiagramWarnings(diagram);
            warnings[diagram].Add(warning);
        }
        private void InitializeDiagramWarnings(Diagram diagram)
        {
            if (!warnings.ContainsKey(diagram))
                warnings.Add(diagram, new List<CheckWarning>());
        }
    }
}
