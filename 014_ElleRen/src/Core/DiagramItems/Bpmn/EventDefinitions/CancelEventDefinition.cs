using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A cancel trigger: the transaction that the event belongs to is cancelled.</summary>
    [Serializable]
    public class CancelEventDefinition : EventDefinition
    {
        public CancelEventDefinition(BpmnEvent owner) : base(owner) { }

        public override bool HasAdditionalProperties => false;

        protected override string Kind => "cancel";

        public override string GetTypeName() => "Cancel";
    }
}
