using System;

namespace ElleRen.Core.DiagramItems.Bpmn.EventDefinitions
{
    /// <summary>A conditional trigger: the event occurs when its condition becomes true.</summary>
    [Serializable]
    public class ConditionalEventDefinition : TextEventDefinition
    {
        public ConditionalEventDefinition(BpmnEvent owner) : base(owner) { }

        public string Condition
        {
            get => Text;
            set => Text = value;
        }

        protected override string Kind => "conditional";

        public override string GetTypeName() => "Conditional";
    }
}
