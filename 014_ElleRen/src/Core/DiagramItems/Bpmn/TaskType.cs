using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// The kind of a BPMN task (service, send, receive, user ...), drawn as an icon in the task's corner
    /// and written to the project file by its value string.
    /// </summary>
    [Serializable]
    public sealed class TaskType
    {
        public static readonly TaskType Unspecified = new TaskType("Unspecified", "unspecified");
        public static readonly TaskType Task = new TaskType("Task", "task");
        public static readonly TaskType ServiceTask = new TaskType("ServiceTask", "service");
        public static readonly TaskType SendTask = new TaskType("SendTask", "send");
        public static readonly TaskType ReceiveTask = new TaskType("ReceiveTask", "receive");
        public static readonly TaskType UserTask = new TaskType("UserTask", "user");
        public static readonly TaskType ManualTask = new TaskType("ManualTask", "manual");
        public static readonly TaskType BusinessRuleTask = new TaskType("BusinessRuleTask", "business-rule");
        public static readonly TaskType ScriptTask = new TaskType("ScriptTask", "script");

        public static readonly IReadOnlyList<TaskType> Values = new[] { Unspecified, Task, ServiceTask, SendTask, ReceiveTask, UserTask, ManualTask, BusinessRuleTask, ScriptTask };

        private readonly string value;

        private TaskType(string name, string value)
        {
            Name = name;
            this.value = value;
        }

        /// <summary>
        /// The name that the dialogs localize.
        /// </summary>
        public string Name { get; }

        public string GetValueString() => value;

        /// <summary>
        /// The type written as value; an unknown or missing value gives Unspecified.
        /// </summary>
        public static TaskType FromString(string value) => Values.FirstOrDefault(x => x.value == value) ?? Unspecified;

        public override string ToString() => Name;
    }
}
