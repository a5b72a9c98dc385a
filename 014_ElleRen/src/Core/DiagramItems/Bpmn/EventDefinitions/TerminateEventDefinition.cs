using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A terminate trigger: reaching the end event ends every activity of the process at once.</summary>
    [Serializable]
    public class TerminateEventDefinition : EventDefinition
    {
        public TerminateEventDefinition(BpmnEvent owner) : base(owner) { }

        public override bool HasAdditionalProperties => false;

        protected override string Kind => "terminate";

        public override string GetTypeName() => "Terminate";
    }
}
