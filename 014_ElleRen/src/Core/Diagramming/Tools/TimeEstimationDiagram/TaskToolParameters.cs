using System;
using ElleRen.Core.DiagramItems.TimeEstimation;

namespace ElleRen.Core.Diagramming.Tools.TimeEstimationDiagram
{
    /// <summary>
    /// The time frame and kind the task tool gives the tasks it places; the plain task tool's
    /// are unknown and unspecified.
    /// </summary>
    [Serializable]
    public class TaskToolParameters : ToolParameters
    {
        public TaskToolParameters()
            : this(TaskTimeFrame.Unknown, TaskKind.Unspecified)
        {
        }

        public TaskToolParameters(TaskTimeFrame timeFrame, TaskKind kind)
        {
            TimeFrame = timeFrame;
            Kind = kind;
        }

        public TaskTimeFrame TimeFrame { get; }

        public TaskKind Kind { get; }
    }
}
