/*
 * Flags initial states placed well below the top-most node of their diagram. For each diagram
 * group that contains at least one initial state, Evaluate finds the smallest Bounds.Top over all
 * node elements. It reports, as an Info issue with score impact 1, every initial state whose top
 * lies more than TopTolerance below that value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.ModelHealth
{
    public class InitialStateNotAtTopHealthRule : DiagramSpecificHealthRuleBase
    {
        /// <summary>
        /// Allowed vertical distance from the top-most node; it is read on each Evaluate call, so
        /// changing it affects later evaluations.
        /// </summary>
        public float TopTolerance { get; set; } = 80f;

        public InitialStateNotAtTopHealthRule(DiagramHealthLayoutSettings settings = null)
            : base(settings)
        {
        }

        public override string Id
        {
            get { return "SIM.STATE.INITIAL_STATE_NOT_AT_TOP"; }
        }

        public override string Name
        {
            get { return "Initial state not at top"; }
        }

        public override IEnumerable<ModelHealthIssue> Evaluate(Project project, ModelHealthEvaluationContext context)
        {
            if (project == null)
                return Array.Empty<ModelHealthIssue>();

            var issues = new List<ModelHealthIssue>();

            foreach (var diagramGroup in GetDiagramElementGroups(project))
            {
                var nodes = GetNodeElements(diagramGroup);
                var initialStates = nodes
                    .Where(x => x is ConcreteUmlInitialState)
                    .ToList();

                if (!initialStates.Any())
                    continue;

                // Min cannot meet an empty sequence here because the nodes include the initial
                // states just found. With the top-most node at Top=20 and the default tolerance of
                // 80, an initial state at Top=100 passes and one at Top=101 is reported.
                var minTop = nodes.Min(x => x.Bounds.Top);

                foreach (var initialState in initialStates)
                {
                    if (initialState.Bounds.Top <= minTop + TopTolerance)
                        continue;

                    issues.Add(CreateIssue(
                        Id,
                        "Initial state is not near the top",
                        "Initial state '" + GetElementName(initialState) + "' is not placed near the top of the state machine diagram.",
                        "Move the initial state closer to the top to make the starting point easier to find.",
                        initialState,
                        initialState.ParentDiagram,
                        ModelHealthSeverity.Info,
                        1));
                }
            }

            return issues;
        }
    }
}
