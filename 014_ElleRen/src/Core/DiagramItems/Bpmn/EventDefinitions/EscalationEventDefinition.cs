/*
 * An escalation trigger. Escalation is another name for the inherited Item, and "escalation" is
 * the kind that Save writes and EventDefinition.Load matches to build it.
 */
using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>An escalation trigger: the escalation that is thrown or caught.</summary>
    [Serializable]
    public class EscalationEventDefinition : ReferenceEventDefinition<BpmnEscalation>
    {
        public EscalationEventDefinition(BpmnEvent owner) : base(owner) { }

        public BpmnEscalation Escalation
        {
            get => Item;
            set => Item = value;
        }

        protected override string Kind => "escalation";

        public override string GetTypeName() => "Escalation";
    }
}
