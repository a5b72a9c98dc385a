/*
 * Reports each generalization edge whose subclass is drawn clearly higher than its superclass. For
 * every diagram group, it takes the directed generalization edges, treating From as the subclass
 * and To as the superclass. It compares their centers on Y and raises one Info issue with impact 1
 * for each offending edge, targeting the subclass.
 */
using System;
using System.Collections.Generic;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class SubclassAboveSuperclassHealthRule : DiagramSpecificHealthRuleBase
    {
        public SubclassAboveSuperclassHealthRule(DiagramHealthLayoutSettings settings = null) : base(settings)
        {
        }

        public override string Id => "SIM.CLASS.SUBCLASS_ABOVE_SUPERCLASS";
        public override string Name => "Subclass above superclass";

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var result = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                foreach (var edge in GetDirectedEdges(group, x => x is ConcreteUmlGeneralization))
                {
                    var subclassCenter = GetCenter(edge.From);
                    var superclassCenter = GetCenter(edge.To);

                    // A smaller Y counts as higher, and the 30-unit margin tolerates near-level
                    // placement. With the superclass center at Y 200, a subclass at 170 passes and
                    // one at 169 is reported.
                    if (subclassCenter.Y >= superclassCenter.Y - 30)
                    {
                        continue;
                    }

                    result.Add(CreateIssue(Id, "Subclass is above superclass",
                        $"Subclass '{GetElementName(edge.From)}' is placed above superclass '{GetElementName(edge.To)}'.",
                        "Move the superclass above its subclasses to keep inheritance hierarchies visually consistent.",
                        edge.From, edge.Relation.ParentDiagram, ModelHealthSeverity.Info, 1));
                }
            }

            return result;
        }
    }
}
