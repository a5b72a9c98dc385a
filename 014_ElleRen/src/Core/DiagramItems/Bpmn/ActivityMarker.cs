using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// A marker drawn at the bottom of a BPMN activity (sub-process, loop, multi-instance, ad hoc,
    /// compensation), written to the project file by its value string.
    /// </summary>
    [Serializable]
    public sealed class ActivityMarker
    {
        public static readonly ActivityMarker SubProcessMarker = new ActivityMarker("SubProcess", "sub-process");
        public static readonly ActivityMarker LoopMarker = new ActivityMarker("Loop", "loop");
        public static readonly ActivityMarker ParallelMiMarker = new ActivityMarker("ParallelMultiInstance", "parallel-mi");
        public static readonly ActivityMarker SequentialMiMarker = new ActivityMarker("SequentialMultiInstance", "sequential-mi");
        public static readonly ActivityMarker AdHocMarker = new ActivityMarker("AdHoc", "ad-hoc");
        public static readonly ActivityMarker CompensationMarker = new ActivityMarker("Compensation", "compensation");

        public static readonly IReadOnlyList<ActivityMarker> Values = new[] { SubProcessMarker, LoopMarker, ParallelMiMarker, SequentialMiMarker, AdHocMarker, CompensationMarker };

        private readonly string value;

        private ActivityMarker(string name, string value)
        {
            Name = name;
            this.value = value;
        }

        public string Name { get; }

        public string GetValueString() => value;

        /// <summary>
        /// The marker written as value, or null for an unknown value.
        /// </summary>
        public static ActivityMarker FromString(string value) => Values.FirstOrDefault(x => x.value == value);

        public override string ToString() => Name;
    }
}
