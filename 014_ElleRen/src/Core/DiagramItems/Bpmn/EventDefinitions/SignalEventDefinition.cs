/*
 * Signal trigger built on the generic reference base: Signal reads and writes the base's Item, and
 * Kind "signal" makes that base save the signal's id under "signal-ref".
 */
using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A signal trigger: the signal that is broadcast or caught.</summary>
    [Serializable]
    public class SignalEventDefinition : ReferenceEventDefinition<BpmnSignal>
    {
        public SignalEventDefinition(BpmnEvent owner) : base(owner) { }

        public BpmnSignal Signal
        {
            get => Item;
            set => Item = value;
        }

        protected override string Kind => "signal";

        public override string GetTypeName() => "Signal";
    }
}
