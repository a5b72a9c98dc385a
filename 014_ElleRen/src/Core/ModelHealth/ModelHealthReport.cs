using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// The issues of one evaluation and the score they leave: 100 less their score impacts, not
    /// below 0.
    /// </summary>
    public class ModelHealthReport
    {
        public List<ModelHealthIssue> Issues { get; }

        /// <summary>A line that sums the report up for the sidebar; null where the check gives none.</summary>
        public string Summary { get; set; }

        public int Score => HealthScorePresentation.Clamp(100 - Issues.Sum(x => x.ScoreImpact));

        public ModelHealthReport(IEnumerable<ModelHealthIssue> issues)
        {
            Issues = issues.ToList();
        }

        public static ModelHealthReport Empty()
        {
            return new ModelHealthReport(Enumerable.Empty<ModelHealthIssue>());
        }
    }
}
