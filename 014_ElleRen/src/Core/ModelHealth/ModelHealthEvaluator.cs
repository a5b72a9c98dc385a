/*
 * Turns a set of rules into a report. The evaluator filters the rules through the settings, runs
 * each one in the order it was given and concatenates their issues. The snapshot and event-args
 * types carry such reports together with the project, diagram and time they were made for.
 */
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    /// <summary>
    /// Runs the enabled rules over a project, or over one of its diagrams.
    /// </summary>
    public class ModelHealthEvaluator
    {
        private readonly List<IModelHealthRule> rules;
        private readonly ModelHealthRuleSettings settings;

        public ModelHealthEvaluator(IEnumerable<IModelHealthRule> rules, ModelHealthRuleSettings settings)
        {
            this.rules = rules.ToList();
            // Settings may be null, in which case every rule runs; it is consulted on each
            // evaluation, so changes made to it later take effect.
            this.settings = settings;
        }

        public ModelHealthReport Evaluate(Project project)
        {
            return Evaluate(project, new ModelHealthEvaluationContext());
        }

        public ModelHealthReport Evaluate(Project project, Diagram diagram)
        {
            return Evaluate(project, new ModelHealthEvaluationContext { Diagram = diagram });
        }

        private ModelHealthReport Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            // A rule that returns null adds no issues; the report's constructor enumerates the
            // sequence, so all rules run right here.
            return new ModelHealthReport(rules
                .Where(x => settings == null || settings.IsEnabled(x.Id))
                .SelectMany(x => x.Evaluate(project, context) ?? Enumerable.Empty<ModelHealthIssue>()));
        }
    }

    /// <summary>
    /// The reports of one background evaluation, with what they were made for.
    /// </summary>
    public class ModelHealthEvaluationSnapshot
    {
        public Project Project { get; set; }

        public Diagram Diagram { get; set; }

        public ModelHealthReport ProjectReport { get; set; }

        public ModelHealthReport DiagramReport { get; set; }

        public System.DateTime EvaluatedAt { get; set; }
    }

    public class ModelHealthEvaluationCompletedEventArgs : System.EventArgs
    {
        public ModelHealthEvaluationSnapshot Snapshot { get; }

        public ModelHealthEvaluationCompletedEventArgs(ModelHealthEvaluationSnapshot snapshot)
        {
            Snapshot = snapshot;
        }
    }
}
