/*
 * Declares the layer-diagram tool definitions as static read-only fields, built the same way as
 * the iStar catalog. Each one passes a "LayerDiagram."-prefixed key, a ToolType, and a factory
 * that builds the tool class from the caller's x, the definition itself and a new ToolParameters.
 * Then come the concrete item type, an optional test and an integer that differs for every entry
 * here. The seven box definitions pass null as the test. The three dependency definitions all
 * produce ConcreteDependency, so the test is the only thing that separates them. Each accepts an x
 * whose ModelElement is a Dependency with one specific DependencyType: Directional, Bidirectional
 * or Unspecified.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.LayerDiagram;
using ElleRen.Core.Diagramming.Tools.LayerDiagram;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.Catalogs {
    /// <summary>
    /// Only static fields are added. The two #region blocks group fields for reading and have no
    /// effect on initialization or lookup.
    /// </summary>
    public class LayerToolCatalog : ToolCatalog {
        /// <summary>
        /// Empty; the definitions are static and exist independently of any instance.
        /// </summary>
        public LayerToolCatalog() {
        }

        /// <summary>
        /// Layer boxes (ConcreteLayer). At 1000 this is the largest value in the layer catalog. In
        /// new LayerTool(...) the name means the tool class, while the argument LayerTool means
        /// this field. The lambda reads that field only when it is called, after the field has been
        /// assigned.
        /// </summary>
        public static readonly ToolDefinition LayerTool = new ToolDefinition(Default,
                                                                             "LayerDiagram.Layer",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new LayerTool(x,
                                                                                           LayerTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteLayer),
                                                                             null,
                                                                             1000);

        /// <summary>
        /// Tier boxes (ConcreteTier) with 920; the factory follows the same self-referencing
        /// pattern as the layer entry.
        /// </summary>
        public static readonly ToolDefinition TierTool = new ToolDefinition(Default,
                                                                            "LayerDiagram.Tier",
                                                                            ToolType.Box,
                                                                            x =>
                                                                            new TierTool(x,
                                                                                         TierTool,
                                                                                         new ToolParameters()),
                                                                            typeof(ConcreteTier),
                                                                            null,
                                                                            920);

        /// <summary>
        /// Group boxes (ConcreteGroup) with 880. Every call builds a new GroupTool with its own
        /// ToolParameters instance.
        /// </summary>
        public static readonly ToolDefinition GroupTool = new ToolDefinition(Default,
                                                                             "LayerDiagram.Group",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new GroupTool(x,
                                                                                           GroupTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteGroup),
                                                                             null,
                                                                             880);

        /// <summary>
        /// Component boxes (ConcreteComponent) with 960, second only to Layer among the box
        /// definitions in this class.
        /// </summary>
        public static readonly ToolDefinition ComponentTool = new ToolDefinition(Default,
                                                                                 "LayerDiagram.Component",
                                                                                 ToolType.Box,
                                                                                 x =>
                                                                                 new ComponentTool(x,
                                                                                                   ComponentTool,
                                                                                                   new ToolParameters()),
                                                                                 typeof(ConcreteComponent),
                                                                                 null,
                                                                                 960);

        /// <summary>
        /// Responsibility boxes (ConcreteResponsibility), value 820. It is the last box definition
        /// before the relationship region.
        /// </summary>
        public static readonly ToolDefinition ResponsibilityTool = new ToolDefinition(Default,
                                                                                      "LayerDiagram.Responsibility",
                                                                                      ToolType.Box,
                                                                                      x =>
                                                                                      new ResponsibilityTool(x,
                                                                                                             ResponsibilityTool,
                                                                                                             new
                                                                                                                 ToolParameters()),
                                                                                      typeof(ConcreteResponsibility),
                                                                                      null,
                                                                                      820);

        #region Relationships

        /// <summary>
        /// Accepts only directional dependencies. The is test runs first and &amp;&amp;
        /// short-circuits, so the cast happens only when ModelElement really is a Dependency. A
        /// null or other ModelElement yields false instead of throwing. Example: with
        /// DependencyType.Bidirectional this test yields false, while BiDirectionalDependencyTool's
        /// test yields true. Value 980.
        /// </summary>
        public static readonly ToolDefinition DependencyTool = new ToolDefinition(Default,
                                                                                  "LayerDiagram.Dependency",
                                                                                  ToolType.Relationship,
                                                                                  x =>
                                                                                  new DependencyTool(x,
                                                                                                     DependencyTool,
                                                                                                     new
                                                                                                         ToolParameters()),
                                                                                  typeof(ConcreteDependency),
                                                                                  x =>
                                                                                  x.ModelElement is Dependency &&
                                                                                  ((Dependency) x.ModelElement).DependencyType ==
                                                                                  DependencyType.Directional,
                                                                                  980);

        /// <summary>
        /// The field is spelled BiDirectional while the tool class is BidirectionalDependency, so
        /// here the field and class names differ, unlike the other entries. The key also uses the
        /// class's lowercase spelling. The test matches DependencyType.Bidirectional only. Value
        /// 760.
        /// </summary>
        public static readonly ToolDefinition BiDirectionalDependencyTool = new ToolDefinition(Default,
                                                                                               "LayerDiagram.BidirectionalDependency",
                                                                                               ToolType.Relationship,
                                                                                               x =>
                                                                                               new
                                                                                                   BidirectionalDependencyTool
                                                                                                   (x,
                                                                                                    BiDirectionalDependencyTool,
                                                                                                    new
                                                                                                        ToolParameters()),
                                                                                               typeof(ConcreteDependency),
                                                                                               x =>
                                                                                               x.ModelElement is
                                                                                               Dependency &&
                                                                                               ((Dependency)
                                                                                                x.ModelElement).
                                                                                                   DependencyType ==
                                                                                               DependencyType.
                                                                                                   Bidirectional,
                                                                                               760);

        /// <summary>
        /// Same ConcreteDependency item type and the same guarded cast as the two definitions
        /// above; this test matches DependencyType.Unspecified. Because each test checks a single
        /// DependencyType value, at most one of the three accepts a given dependency. Value 700.
        /// </summary>
        public static readonly ToolDefinition UnspecifiedDependencyTool = new ToolDefinition(Default,
                                                                                             "LayerDiagram.UnspecifiedDependency",
                                                                                             ToolType.Relationship,
                                                                                             x =>
                                                                                             new
                                                                                                 UnspecifiedDependencyTool
                                                                                                 (x,
                                                                                                  UnspecifiedDependencyTool,
                                                                                                  new
                                                                                                      ToolParameters()),
                                                                                             typeof(ConcreteDependency),
                                                                                             x =>
                                                                                             x.ModelElement is
                                                                                             Dependency &&
                                                                                             ((Dependency)
                                                                                              x.ModelElement).
                                                                                                 DependencyType ==
                                                                                             DependencyType.Unspecified,
                                                                                             700);
        #endregion

        #region Boxes
        /// <summary>
        /// Brace boxes (ConcreteBrace), value 680. Despite the separate Boxes region, this is built
        /// exactly like the box definitions at the top of the class.
        /// </summary>
        public static readonly ToolDefinition BraceTool = new ToolDefinition(Default,
                                                                             "LayerDiagram.Brace",
                                                                             ToolType.Box,
                                                                             x =>
                                                                             new BraceTool(x,
                                                                                           BraceTool,
                                                                                           new ToolParameters()),
                                                                             typeof(ConcreteBrace),
                                                                             null,
                                                                             680);

        /// <summary>
        /// The tool class is OrTool, but the item type it produces is ConcreteOrSeparator, so the
        /// names here do not line up as they do elsewhere. Value 660, the smallest in this catalog.
        /// </summary>
        public static readonly ToolDefinition OrTool = new ToolDefinition(Default,
                                                                          "LayerDiagram.Or",
                                                                          ToolType.Box,
                                                                          x =>
                                                                          new OrTool(x,
                                                                                     OrTool,
                                                                                     new ToolParameters()),
                                                                          typeof(ConcreteOrSeparator),
                                                                          null,
                                                                          660);
        #endregion
    }
}
