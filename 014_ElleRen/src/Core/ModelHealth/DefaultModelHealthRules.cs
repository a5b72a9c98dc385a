/*
 * Holds the built-in health rules, each tagged with a scope of Project or DiagramReadability.
 * CreateAllRegistrations builds a new array of registrations on each call, and the other methods
 * either filter that array by scope or take the Rule out of each entry. Every readability rule but
 * one receives a settings object that is shared within the call, while project rules are built
 * with no settings. New rule objects are made on every call, so separate calls never share rule
 * instances.
 */
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.ModelHealth
{
    public static class DefaultModelHealthRules
    {
        /// <summary>
        /// Returns the rules of both scopes in registration order, without their scope tags. The
        /// array is built once when Create runs and Select reads it lazily, so enumerating the
        /// result twice yields the same rule objects.
        /// </summary>
        public static IEnumerable<IModelHealthRule> Create()
        {
            return CreateAllRegistrations()
                .Select(x => x.Rule);
        }

        /// <summary>
        /// Yields the 20 Project-scoped rules, from MissingNameHealthRule through
        /// DocumentationCoverageHealthRule.
        /// </summary>
        public static IEnumerable<IModelHealthRule> CreateProjectRules()
        {
            return CreateRegistrations(ModelHealthRuleScope.Project)
                .Select(x => x.Rule);
        }

        /// <summary>
        /// Yields the 29 DiagramReadability-scoped rules, which include the activity-flow rules.
        /// </summary>
        public static IEnumerable<IModelHealthRule> CreateDiagramReadabilityRules()
        {
            return CreateRegistrations(ModelHealthRuleScope.DiagramReadability)
                .Select(x => x.Rule);
        }

        /// <summary>
        /// The filter compares scopes with ==, and ToList fixes the result, so repeated enumeration
        /// does not rebuild the rules. A scope with no registrations gives an empty list.
        /// </summary>
        public static IEnumerable<ModelHealthRuleRegistration> CreateRegistrations(
            ModelHealthRuleScope scope)
        {
            return CreateAllRegistrations()
                .Where(x => x.Scope == scope)
                .ToList();
        }

        /// <summary>
        /// This method is the single list of defaults: a rule not added here is left out of Create
        /// and of both scope-specific methods.
        /// </summary>
        public static IEnumerable<ModelHealthRuleRegistration> CreateAllRegistrations()
        {
            // One instance per call is passed to every readability rule except
            // OverlappingDiagramElementsHealthRule, so those rules share the same threshold object
            // within one set of registrations.
            DiagramHealthLayoutSettings layoutSettings =
                new DiagramHealthLayoutSettings();

            // Array order is the order the rules come out in, since the Where and Select used by
            // the other methods keep order. Of the 49 entries, the first 20 are Project-scoped and
            // the last 29 are DiagramReadability-scoped.
            return new ModelHealthRuleRegistration[]
            {
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new MissingNameHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new DuplicateDiagramNameHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new DuplicateModelElementNameHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new EmptyDiagramHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new EmptyFolderHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new UnusedModelElementHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new BrokenReferenceHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new IncompleteRelationshipHealthRule() },

                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularDependencyHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularGeneralizationHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularRealizationHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularContainmentHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularCompositionHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularAggregationHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularUseCaseIncludeHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularUseCaseExtendHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularPackageImportHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularPackageMergeHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new CircularRequirementVerificationHealthRule() },

                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.Project, Rule = new DocumentationCoverageHealthRule() },

                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new OverlappingDiagramElementsHealthRule() },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ElementTooSmallHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new TooManyElementsInDiagramHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ConnectorWithTooManyBendsHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new VeryLongConnectorHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ElementOutsideVisibleAreaHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new IsolatedClusterHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new CrossingConnectorsHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new MissingStyleClassHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new StyleUsageHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new LowContrastTextHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new GeneralizationPointsDownHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new SubclassAboveSuperclassHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ActorInsideSystemBoundaryHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new UnconnectedActorHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new UnconnectedUseCaseHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ActivityFlowGoesBackWithoutDecisionHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new DecisionWithoutMergeHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new InitialNodeWithIncomingFlowHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new FinalNodeWithOutgoingFlowHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ActivityNodeWithoutIncomingFlowHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ActivityNodeWithoutOutgoingFlowHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new ActivityFinalNodeNotReachableHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new StateWithoutIncomingTransitionHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new StateWithoutOutgoingTransitionHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new InitialStateNotAtTopHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new StateFinalStateNotReachableHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new UnconditionalCycleHealthRule(layoutSettings) },
                new ModelHealthRuleRegistration { Scope = ModelHealthRuleScope.DiagramReadability, Rule = new UnconnectedRelationshipHealthRule(layoutSettings) }
            };
        }
    }
}
