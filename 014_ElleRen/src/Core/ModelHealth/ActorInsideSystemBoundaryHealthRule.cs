/*
 * Warns when an actor is drawn inside a system boundary. For each diagram group, it splits the
 * node elements into actors and system boundaries. It then tests every actor's center point
 * against every boundary's rectangle. At most one warning is reported per actor, however many
 * boundaries contain it.
 */
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    public class ActorInsideSystemBoundaryHealthRule : DiagramSpecificHealthRuleBase
    {
        public ActorInsideSystemBoundaryHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.USECASE.ACTOR_INSIDE_SYSTEM_BOUNDARY"; }
        }

        public override string Name
        {
            get { return "Actor inside system boundary"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
            {
                return Array.Empty<ModelHealthIssue>();
            }

            var issues = new List<ModelHealthIssue>();

            foreach (var group in GetDiagramElementGroups(project))
            {
                var nodes = GetNodeElements(group);
                // Both lists come from the same node list, so an element can only match one of the
                // two type checks.
                var actors = nodes.Where(x => x is ConcreteUmlActor).ToList();
                var systemBoundaries = nodes.Where(x => x is ConcreteUmlSystemBoundary).ToList();

                foreach (var actor in actors)
                {
                    foreach (var systemBoundary in systemBoundaries)
                    {
                        // Only the actor's center is tested, not its whole rectangle. For example,
                        // an actor at (190,0) sized 20 by 20 overlaps a boundary spanning (0,0) to
                        // (200,200), but its center (200,10) lies on the right edge. That edge is
                        // outside for RectangleF.Contains, so no issue is raised.
                        if (systemBoundary.Bounds.Contains(GetCenter(actor)))
                        {
                            issues.Add(CreateIssue(
                                Id,
                                "Actor is inside system boundary",
                                $"Actor '{GetElementName(actor)}' is placed inside system boundary '{GetElementName(systemBoundary)}'.",
                                "Move actors outside the system boundary. Use cases should usually be inside the boundary, actors outside.",
                                actor,
                                actor.ParentDiagram,
                                ModelHealthSeverity.Warning,
                                3));

                            // Stopping at the first containing boundary keeps nested or
                            // overlapping boundaries from producing duplicate issues for the same
                            // actor.
                            break;
                        }
                    }
                }
            }

            return issues;
        }
    }
}
