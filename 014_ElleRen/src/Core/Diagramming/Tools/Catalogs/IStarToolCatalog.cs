/*
 * Declares the iStar tool definitions as public static read-only fields, each built once during
 * static initialization and then shared by every reader. Each definition passes the same argument
 * sequence to ToolDefinition: the Default value, a key with the "IStar." prefix, and a ToolType.
 * The type is Box for the eight element tools and Relationship for the seven link tools. Then come
 * a factory delegate, the concrete diagram item type the tool produces, null, and an integer that
 * differs for every entry in this class. The factory hands the caller's x, the definition itself
 * and a new ToolParameters to the tool class's constructor, so no tool object exists until a
 * caller invokes it.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.IStar;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.IStar;

namespace ElleRen.Core.Diagramming.Tools.Catalogs {
    /// <summary>
    /// Adds only static fields. The Default value that opens every definition is named without
    /// qualification inside static initializers, so it must be a static member reachable from this
    /// class.
    /// </summary>
    public class IStarToolCatalog : ToolCatalog {
        /// <summary>
        /// Empty; the definitions are read through the type name, and constructing an instance
        /// neither adds nor changes any of them.
        /// </summary>
        public IStarToolCatalog() {
        }

        /// <summary>
        /// Inside new ActorBoundaryTool(...) the name means the tool class, because a new
        /// expression looks up only types. The bare ActorBoundaryTool argument means this field.
        /// The lambda reads the field when it is called, not when it is created, so the tool
        /// receives the finished definition. If the factory ran inside the ToolDefinition
        /// constructor, it would pass null instead, because the field is assigned only after that
        /// constructor returns. Produces ConcreteActorBoundary boxes, value 920.
        /// </summary>
        public static readonly ToolDefinition ActorBoundaryTool = new ToolDefinition(Default,
                                                                                     "IStar.ActorBoundary",
                                                                                     ToolType.Box,
                                                                                     x =>
                                                                                     new ActorBoundaryTool(x,
                                                                                                           ActorBoundaryTool,
                                                                                                           new ToolParameters()),
                                                                                     typeof(ConcreteActorBoundary),
                                                                                     null,
                                                                                     920);

        /// <summary>
        /// Same shape as the boundary entry, keyed "IStar.Actor" and tied to ConcreteActor. Its
        /// final argument, 1000, is the largest in this catalog, ahead of Goal's 980 and Task's
        /// 960.
        /// </summary>
        public static readonly ToolDefinition ActorTool = new ToolDefinition(Default,
                                                                             "IStar.Actor",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new ActorTool(x,
                                                                                           ActorTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteActor),
                                                                             null,
                                                                             1000);

        /// <summary>
        /// Every call of this factory evaluates new ToolParameters() again. As a result, no two
        /// AgentTool objects made through this definition receive the same parameters instance.
        /// Produces ConcreteAgent boxes, value 880.
        /// </summary>
        public static readonly ToolDefinition AgentTool = new ToolDefinition(Default,
                                                                             "IStar.Agent",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new AgentTool(x,
                                                                                           AgentTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteAgent),
                                                                             null,
                                                                             880);

        /// <summary>
        /// Keyed "IStar.Goal" for ConcreteGoal items, value 980. The key is a literal handed to
        /// ToolDefinition and is independent of the C# field name. Renaming the field only requires
        /// changing the self-reference inside the lambda with it. Changing the string changes the
        /// key every consumer of this definition sees.
        /// </summary>
        public static readonly ToolDefinition GoalTool = new ToolDefinition(Default,
                                                                            "IStar.Goal",
                                                                            ToolType.Box,
                                                                            x =>
                                                                            new GoalTool(x,
                                                                                         GoalTool,
                                                                                         new ToolParameters()),
                                                                            typeof(ConcreteGoal),
                                                                            null,
                                                                            980);

        /// <summary>
        /// Ties QualityTool to ConcreteQuality with 860. Like every definition in this class, it
        /// passes null in the slot where the layer catalog's dependency entries supply a test on
        /// x.ModelElement.
        /// </summary>
        public static readonly ToolDefinition QualityTool = new ToolDefinition(Default,
                                                                               "IStar.Quality",
                                                                               ToolType.Box,
                                                                               x =>
                                                                               new QualityTool(x,
                                                                                               QualityTool,
                                                                                               new ToolParameters()),
                                                                               typeof(ConcreteQuality),
                                                                               null,
                                                                               860);

        /// <summary>
        /// Role boxes (ConcreteRole) with 840, the lowest value among the iStar box definitions.
        /// Only NeededBy (800) and Qualification (780) are lower in this class.
        /// </summary>
        public static readonly ToolDefinition RoleTool = new ToolDefinition(Default,
                                                                            "IStar.Role",
                                                                            ToolType.Box,
                                                                            x =>
                                                                            new RoleTool(x,
                                                                                         RoleTool,
                                                                                         new ToolParameters()),
                                                                            typeof(ConcreteRole),
                                                                            null,
                                                                            840);

        /// <summary>
        /// Builds ResourceTool instances for ConcreteResource items, value 900. Adding another
        /// element here means one more field in this same pattern, plus a tool class and an item
        /// type that the using directives above can resolve.
        /// </summary>
        public static readonly ToolDefinition ResourceTool = new ToolDefinition(Default,
                                                                                "IStar.Resource",
                                                                                ToolType.Box,
                                                                                x =>
                                                                                new ResourceTool(x,
                                                                                                 ResourceTool,
                                                                                                 new ToolParameters()),
                                                                                typeof(ConcreteResource),
                                                                                null,
                                                                                900);

        /// <summary>
        /// TaskTool and ConcreteTask resolve through the iStar tools and iStar diagram items
        /// namespaces imported above. This entry carries 960, so it is the last box definition
        /// before the link definitions.
        /// </summary>
        public static readonly ToolDefinition TaskTool = new ToolDefinition(Default,
                                                                            "IStar.Task",
                                                                            ToolType.Box,
                                                                            x =>
                                                                            new TaskTool(x,
                                                                                         TaskTool,
                                                                                         new ToolParameters()),
                                                                            typeof(ConcreteTask),
                                                                            null,
                                                                            960);

        #region Relationships

        /// <summary>
        /// First link definition: it passes ToolType.Relationship instead of Box but is otherwise
        /// built the same way. It produces ConcreteAssociation with 940.
        /// </summary>
        public static readonly ToolDefinition AssociationTool = new ToolDefinition(Default,
                                                                                  "IStar.Association",
                                                                                  ToolType.Relationship,
                                                                                  x =>
                                                                                  new AssociationTool(x,
                                                                                                      AssociationTool,
                                                                                                      new
                                                                                                          ToolParameters()),
                                                                                  typeof(ConcreteAssociation),
                                                                                  null,
                                                                                  940);

        /// <summary>
        /// Keyed "IStar.ContributionLink" and producing ConcreteContributionLink. Its value, 870,
        /// sits between Agent's 880 and Quality's 860.
        /// </summary>
        public static readonly ToolDefinition ContributionLinkTool = new ToolDefinition(Default,
                                                                                        "IStar.ContributionLink",
                                                                                        ToolType.Relationship,
                                                                                        x =>
                                                                                        new ContributionLinkTool(x,
                                                                                                                 ContributionLinkTool,
                                                                                                                 new
                                                                                                                     ToolParameters()),
                                                                                        typeof(ConcreteContributionLink),
                                                                                        null,
                                                                                        870);

        /// <summary>
        /// DependencyTool and ConcreteDependency here resolve to the classes in this file's iStar
        /// namespaces. The layer catalog declares a field of the same name that resolves through
        /// its own usings and uses the key "LayerDiagram.Dependency". The two fields are told apart
        /// by their declaring class. Unlike the layer entries, this one passes null instead of a
        /// DependencyType test. Value 950.
        /// </summary>
        public static readonly ToolDefinition DependencyTool = new ToolDefinition(Default,
                                                                                  "IStar.Dependency",
                                                                                  ToolType.Relationship,
                                                                                  x =>
                                                                                  new DependencyTool(x,
                                                                                                     DependencyTool,
                                                                                                     new
                                                                                                         ToolParameters()),
                                                                                  typeof(ConcreteDependency),
                                                                                  null,
                                                                                  950);

        /// <summary>
        /// NeededBy links (ConcreteNeededBy), value 800.
        /// </summary>
        public static readonly ToolDefinition NeededByTool = new ToolDefinition(Default,
                                                                                "IStar.NeededBy",
                                                                                ToolType.Relationship,
                                                                                x =>
                                                                                new NeededByTool(x,
                                                                                                 NeededByTool,
                                                                                                 new ToolParameters()),
                                                                                typeof(ConcreteNeededBy),
                                                                                null,
                                                                                800);

        /// <summary>
        /// Qualification links (ConcreteQualification). Its 780 is the smallest value in this
        /// catalog.
        /// </summary>
        public static readonly ToolDefinition QualificationTool = new ToolDefinition(Default,
                                                                                     "IStar.Qualification",
                                                                                     ToolType.Relationship,
                                                                                     x =>
                                                                                     new QualificationTool(x,
                                                                                                           QualificationTool,
                                                                                                           new
                                                                                                               ToolParameters()),
                                                                                     typeof(ConcreteQualification),
                                                                                     null,
                                                                                     780);

        /// <summary>
        /// The two refinement variants are separate definitions, each with its own tool class, item
        /// type and key, rather than one tool with a mode. This one produces ConcreteRefinementAnd
        /// with 890.
        /// </summary>
        public static readonly ToolDefinition RefinementAndTool = new ToolDefinition(Default,
                                                                                     "IStar.RefinementAnd",
                                                                                     ToolType.Relationship,
                                                                                     x =>
                                                                                     new RefinementAndTool(x,
                                                                                                           RefinementAndTool,
                                                                                                           new
                                                                                                               ToolParameters()),
                                                                                     typeof(ConcreteRefinementAnd),
                                                                                     null,
                                                                                     890);

        /// <summary>
        /// Or-refinement counterpart, producing ConcreteRefinementOr with 850. It is the last field
        /// in the Relationships region, so a new link definition goes above the #endregion that
        /// follows.
        /// </summary>
        public static readonly ToolDefinition RefinementOrTool = new ToolDefinition(Default,
                                                                                    "IStar.RefinementOr",
                                                                                    ToolType.Relationship,
                                                                                    x =>
                                                                                    new RefinementOrTool(x,
                                                                                                         RefinementOrTool,
                                                                                                         new
                                                                                                             ToolParameters()),
                                                                                    typeof(ConcreteRefinementOr),
                                                                                    null,
                                                                                    850);
        #endregion
    }
}
