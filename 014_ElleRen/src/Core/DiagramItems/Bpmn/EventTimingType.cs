using System;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// When a BPMN event happens in its process: at the start, in between (intermediate) or at the
    /// end; written to the project file by its value string.
    /// </summary>
    [Serializable]
    public sealed class EventTimingType
    {
        public static readonly EventTimingType Start = new EventTimingType("Start", "start");
        public static readonly EventTimingType Intermediate = new EventTimingType("Intermediate", "intermediate");
        public static readonly EventTimingType End = new EventTimingType("End", "end");

        public static readonly IReadOnlyList<EventTimingType> Values = new[] { Start, Intermediate, End };

        private readonly string value;

        private EventTimingType(string name, string value)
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
        /// The timing written as value; an unknown or missing value gives Start.
        /// </summary>
        public static EventTimingType FromString(string value) => Values.FirstOrDefault(x => x.value == value) ?? Start;

        public override string ToString() => Name;
    }
}
