/*
 * Registers box tools for sprints, user stories and epics in the Default catalog. The story and
 * epic tools both register ConcreteUserStory and differ in how the story is built.
 */
using ElleRen.Core.Diagramming.Tools.Base;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

/// <summary>
/// Tools of the user story map, with keys prefixed "UserStoryMap.".
/// </summary>
public class UserStoryMapToolCatalog : ToolCatalog
{
    public static readonly ToolDefinition SprintTool = new(Default, "UserStoryMap.Sprint", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UserStories.ConcreteSprint, global::ElleRen.Core.DiagramItems.UserStories.Sprint>(x, SprintTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UserStories.Sprint(p, n)), typeof(global::ElleRen.Core.DiagramItems.UserStories.ConcreteSprint), 1000);

    /// <summary>
    /// Uses the dedicated UserStoryMap.UserStoryTool class rather than the generic entity tool.
    /// Inside the lambda, the bare name UserStoryTool binds to this field, while the qualified name
    /// selects the class.
    /// </summary>
    public static readonly ToolDefinition UserStoryTool = new(Default, "UserStoryMap.UserStory", ToolType.Box,
        x => new UserStoryMap.UserStoryTool(x, UserStoryTool, new ToolParameters()), typeof(global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory), 990);

    /// <summary>
    /// Builds a plain UserStory and sets Type to Epic in the object initializer, so epics share
    /// ConcreteUserStory with ordinary stories and are told apart only by that property.
    /// </summary>
    public static readonly ToolDefinition EpicUserStoryTool = new(Default, "UserStoryMap.EpicUserStory", ToolType.Box,
        x => new ModelEntityTool<global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory, global::ElleRen.Core.DiagramItems.UserStories.UserStory>(x, EpicUserStoryTool, new ToolParameters(), (p, n) => new global::ElleRen.Core.DiagramItems.UserStories.UserStory(p, n) { Type = global::ElleRen.Core.DiagramItems.UserStories.UserStoryType.Epic }), typeof(global::ElleRen.Core.DiagramItems.UserStories.ConcreteUserStory), 985);
}
