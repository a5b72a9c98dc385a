using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.Diagramming.Tools.Settings;
using ElleRen.Core.DiagramItems.UserStories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Tools.UserStoryMap;

/// <summary>
/// Places user stories; the user stories grid makes its new stories through the same factory.
/// </summary>
public class UserStoryTool : ModelEntityTool<ConcreteUserStory, UserStory>
{
    public UserStoryTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters)
        : base(canvas, definition, parameters, (p, n) => new UserStory(p, n))
    {
    }

    /// <summary>A user story under the project's next default name for user stories.</summary>
    public static UserStory CreateUserStory(Project project, ICommonToolSettings settings)
    {
        return new UserStory(project, project.GetDefaultName(typeof(UserStory)));
    }
}
