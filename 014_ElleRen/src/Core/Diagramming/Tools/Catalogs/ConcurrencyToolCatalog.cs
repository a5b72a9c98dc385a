/*
 * Defines nine concurrency diagram tools as static ToolDefinition fields, built the same way as
 * the computer network entries. Each uses Default, an identifier under the Concurrency prefix, the
 * Box type, a factory that passes its own field back, and the item type it produces. Here the item
 * types carry a Concurrency prefix rather than Concrete.
 */
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Concurrency;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.Core.Diagramming.Tools.Catalogs;

public class ConcurrencyToolCatalog : ToolCatalog
{
    /// <summary>
    /// As in every entry, the factory creates a new ToolParameters for each tool and hands back
    /// this same EventFlagTool definition.
    /// </summary>
    public static readonly ToolDefinition EventFlagTool = new(
        Default,
        "Concurrency.EventFlag",
        ToolType.Box,
        x => new EventFlagTool(x, EventFlagTool, new ToolParameters()),
        typeof(ConcurrencyEventFlag),
        ordinal: 800);

    /// <summary>
    /// At 650, the hardware boundary has the lowest ordinal in this catalog, and the task at 1000
    /// has the highest.
    /// </summary>
    public static readonly ToolDefinition HardwareBoundaryTool = new(
        Default,
        "Concurrency.HardwareBoundary",
        ToolType.Box,
        x => new HardwareBoundaryTool(x, HardwareBoundaryTool, new ToolParameters()),
        typeof(ConcurrencyHardwareBoundary),
        ordinal: 650);

    public static readonly ToolDefinition MailBoxTool = new(
        Default,
        "Concurrency.MailBox",
        ToolType.Box,
        x => new MailBoxTool(x, MailBoxTool, new ToolParameters()),
        typeof(ConcurrencyMailBox),
        ordinal: 830);

    public static readonly ToolDefinition MutexTool = new(
        Default,
        "Concurrency.Mutex",
        ToolType.Box,
        x => new MutexTool(x, MutexTool, new ToolParameters()),
        typeof(ConcurrencyMutex),
        ordinal: 900);

    public static readonly ToolDefinition PoolTool = new(
        Default,
        "Concurrency.Pool",
        ToolType.Box,
        x => new PoolTool(x, PoolTool, new ToolParameters()),
        typeof(ConcurrencyPool),
        ordinal: 760);

    public static readonly ToolDefinition QueueTool = new(
        Default,
        "Concurrency.Queue",
        ToolType.Box,
        x => new QueueTool(x, QueueTool, new ToolParameters()),
        typeof(ConcurrencyQueue),
        ordinal: 940);

    public static readonly ToolDefinition SemaphoreTool = new(
        Default,
        "Concurrency.Semaphore",
        ToolType.Box,
        x => new SemaphoreTool(x, SemaphoreTool, new ToolParameters()),
        typeof(ConcurrencySemaphore),
        ordinal: 920);

    public static readonly ToolDefinition TaskTool = new(
        Default,
        "Concurrency.Task",
        ToolType.Box,
        x => new TaskTool(x, TaskTool, new ToolParameters()),
        typeof(ConcurrencyTask),
        ordinal: 1000);

    /// <summary>
    /// The timer's 850 falls between the mailbox at 830 and the mutex at 900.
    /// </summary>
    public static readonly ToolDefinition TimerTool = new(
        Default,
        "Concurrency.Timer",
        ToolType.Box,
        x => new TimerTool(x, TimerTool, new ToolParameters()),
        typeof(ConcurrencyTimer),
        ordinal: 850);
}
