/*
 * Declares a model health check with an id, a name and a category; Evaluate yields the issues it
 * finds in a project.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public interface IModelHealthRule
    {
        string Id { get; }
        string Name { get; }
        ModelHealthCategory Category { get; }
        IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context);
    }
}
