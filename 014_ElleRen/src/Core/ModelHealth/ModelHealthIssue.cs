using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// One finding of a health rule.
    /// </summary>
    public class ModelHealthIssue
    {
        public string RuleId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Recommendation { get; set; }

        public ModelHealthSeverity Severity { get; set; }

        public ModelHealthCategory Category { get; set; }

        /// <summary>
        /// The diagram, element, relationship or folder that the issue is about.
        /// </summary>
        public object Target { get; set; }

        /// <summary>
        /// The diagram on which the issue shows; null for issues of the model alone.
        /// </summary>
        public Diagram DiagramContext { get; set; }

        /// <summary>
        /// The points that the issue takes off the score of 100.
        /// </summary>
        public int ScoreImpact { get; set; }
    }
}
