/*
 * Declares the feature model tools: one box tool for features and six relationship tools. Excludes
 * and Requires each have their own model type. The other four share FMRelationship and
 * ConcreteFMRelationship and differ only in the RelationshipType that an object initializer sets
 * after construction. Each factory passes its own field to the tool it builds and reads that field
 * when the factory runs; the integers fall by 10 from 1000 to 940.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the feature model, with keys prefixed "FeatureModel.".
/// </summary>
public class FeatureModelToolCatalog : ToolCatalog
{
    /// <summary>
    /// The excludes relationship uses its own FMExcludesRelationship type, and its factory sets
    /// nothing beyond passing p and n.
    /// </summary>
    public static readonly ToolDefinition ExcludesRelationshipTool = new(Default, "FeatureModel.ExcludesRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMExcludesRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMExcludesRelationship>(x, ExcludesRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMExcludesRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMExcludesRelationship), 1000);

    /// <summary>
    /// The only box tool here, placed between two relationship tools, so the ordering integers do
    /// not group by ToolType.
    /// </summary>
    public static readonly ToolDefinition FeatureTool = new(Default, "FeatureModel.Feature", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMFeature, global::ElleRen.Core.DiagramItems.FeatureModel.FMFeature>(x, FeatureTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMFeature(p, n)), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMFeature), 990);

    /// <summary>
    /// Like the excludes tool, this uses its own model and concrete types rather than
    /// FMRelationship.
    /// </summary>
    public static readonly ToolDefinition RequiresRelationshipTool = new(Default, "FeatureModel.RequiresRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRequiresRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMRequiresRelationship>(x, RequiresRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMRequiresRelationship(p, n)), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRequiresRelationship), 980);

    /// <summary>
    /// Alternative is assigned after the FMRelationship constructor runs, so it replaces any type
    /// the constructor sets. This value is the only thing that separates the four shared-type
    /// tools.
    /// </summary>
    public static readonly ToolDefinition AlternativeRelationshipTool = new(Default, "FeatureModel.AlternativeRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship>(x, AlternativeRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship(p, n) { RelationshipType = global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationshipType.Alternative }), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship), 970);

    public static readonly ToolDefinition MandatoryRelationshipTool = new(Default, "FeatureModel.MandatoryRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship>(x, MandatoryRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship(p, n) { RelationshipType = global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationshipType.Mandatory }), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship), 960);

    public static readonly ToolDefinition OptionalRelationshipTool = new(Default, "FeatureModel.OptionalRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship>(x, OptionalRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship(p, n) { RelationshipType = global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationshipType.Optional }), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship), 950);

    /// <summary>
    /// Sets the Or type and is last at 940.
    /// </summary>
    public static readonly ToolDefinition OrRelationshipTool = new(Default, "FeatureModel.OrRelationship", ToolType.Relationship,
        x => new ModelRelationTool<global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship, global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship>(x, OrRelationshipTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationship(p, n) { RelationshipType = global::ElleRen.Core.DiagramItems.FeatureModel.FMRelationshipType.Or }), typeof(global::ElleRen.Core.DiagramItems.FeatureModel.ConcreteFMRelationship), 940);
}
