using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// The kind of a BPMN gateway (exclusive, inclusive, parallel, complex, event based ...), drawn as
    /// the marker inside the gateway's diamond and written to the project file by its value string.
    /// </summary>
    [Serializable]
    public sealed class GatewayType
    {
        public static readonly GatewayType Exclusive = new GatewayType("Exclusive", "exclusive");
        public static readonly GatewayType Inclusive = new GatewayType("Inclusive", "inclusive");
        public static readonly GatewayType Parallel = new GatewayType("Parallel", "parallel");
        public static readonly GatewayType Complex = new GatewayType("Complex", "complex");
        public static readonly GatewayType EventBased = new GatewayType("EventBased", "event-based");
        public static readonly GatewayType ExclusiveEventBased = new GatewayType("ExclusiveEventBased", "exclusive-event-based");
        public static readonly GatewayType ParallelEventBased = new GatewayType("ParallelEventBased", "parallel-event-based");

        public static readonly IReadOnlyList<GatewayType> Values = new[] { Exclusive, Inclusive, Parallel, Complex, EventBased, ExclusiveEventBased, ParallelEventBased };

        private readonly string value;

        private GatewayType(string name, string value)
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
        /// The type written as value; an unknown or missing value gives Exclusive.
        /// </summary>
        public static GatewayType FromString(string value) => Values.FirstOrDefault(x => x.value == value) ?? Exclusive;

        public override string ToString() => Name;
    }
}
