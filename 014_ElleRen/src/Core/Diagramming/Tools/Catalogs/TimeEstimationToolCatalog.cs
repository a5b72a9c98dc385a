/*
 * Defines the time estimation diagram's tools as static ToolDefinition entries. Each entry pairs
 * an identifier string and a tool type with a factory that builds the tool, the item type it
 * creates and a display priority. Eight entries build TaskTool instances that differ only in the
 * TaskToolParameters they pass, so each of them yields a ConcreteTedTask.
 */
namespace ElleRen.Core.Diagramming.Tools.Catalogs;

using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.TimeEstimationDiagram;
using ElleRen.Core.DiagramItems.TimeEstimation;

public class TimeEstimationToolCatalog : ToolCatalog
{
    /// <summary>
    /// Holds no instance state, because all the definitions are static fields.
    /// </summary>
    public TimeEstimationToolCatalog()
    {
    }

    /// <summary>
    /// The factory reads the TaskTool field only when it runs, after the field holds this
    /// definition, so each tool gets back the entry that made it. Only this task entry passes
    /// TaskToolParameters with no time frame or kind.
    /// </summary>
    public static readonly ToolDefinition TaskTool = new ToolDefinition(Default, "Ted.Task", ToolType.Box,
        x => new TaskTool(x, @TaskTool, new TaskToolParameters()),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 10);
    /// <summary>
    /// The task entries share the base DefaultDisplayPriority * 9 and differ by offset: ShortTerm
    /// +40, MidTerm +20, Daily 0, Brief -20, Extended -40, LongTerm -60, Milestone -80. Declaration
    /// order does not set this ranking.
    /// </summary>
    public static readonly ToolDefinition BriefTaskTool = new ToolDefinition(Default, "Ted.BriefTask", ToolType.Box,
        x => new TaskTool(x, @BriefTaskTool, new TaskToolParameters(TaskTimeFrame.BriefTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 - 20);
    public static readonly ToolDefinition DailyTaskTool = new ToolDefinition(Default, "Ted.DailyTask", ToolType.Box,
        x => new TaskTool(x, @DailyTaskTool, new TaskToolParameters(TaskTimeFrame.DailyTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9);
    public static readonly ToolDefinition ShortTermTaskTool = new ToolDefinition(Default, "Ted.ShortTermTask", ToolType.Box,
        x => new TaskTool(x, @ShortTermTaskTool, new TaskToolParameters(TaskTimeFrame.ShortTermTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 + 40);
    public static readonly ToolDefinition MidTermTaskTool = new ToolDefinition(Default, "Ted.MidTermTask", ToolType.Box,
        x => new TaskTool(x, @MidTermTaskTool, new TaskToolParameters(TaskTimeFrame.MidTermTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 + 20);
    public static readonly ToolDefinition ExtendedTaskTool = new ToolDefinition(Default, "Ted.ExtendedTask", ToolType.Box,
        x => new TaskTool(x, @ExtendedTaskTool, new TaskToolParameters(TaskTimeFrame.ExtendedTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 - 40);
    public static readonly ToolDefinition LongTermTaskTool = new ToolDefinition(Default, "Ted.LongTermTask", ToolType.Box,
        x => new TaskTool(x, @LongTermTaskTool, new TaskToolParameters(TaskTimeFrame.LongTermTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 - 60);
    public static readonly ToolDefinition MilestoneTaskTool = new ToolDefinition(Default, "Ted.MilestoneTask", ToolType.Box,
        x => new TaskTool(x, @MilestoneTaskTool, new TaskToolParameters(TaskTimeFrame.MilestoneTask, TaskKind.Unspecified)),
        typeof(ConcreteTedTask), null, ToolDefinition.DefaultDisplayPriority * 9 - 80);
    /// <summary>
    /// Passes plain ToolParameters. Its priority of * 8 - 40 stays below Milestone's * 9 - 80 only
    /// while DefaultDisplayPriority exceeds 40.
    /// </summary>
    public static readonly ToolDefinition TaskTypeTool = new ToolDefinition(Default, "Ted.TaskType", ToolType.Box,
        x => new TaskTypeTool(x, @TaskTypeTool, new ToolParameters()),
        typeof(ConcreteTedTaskType), null, ToolDefinition.DefaultDisplayPriority * 8 - 40);
}
