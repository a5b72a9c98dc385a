using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>A multi-instance loop: the activity runs as several instances, one after another or in parallel.</summary>
    [Serializable]
    public class BpmnMultiInstanceLoopCharacteristics : BpmnLoopCharacteristics
    {
        public BpmnMultiInstanceLoopCharacteristics(IBpmnActivity owner) : base(owner) { }

        /// <summary>Whether the instances run one after another rather than in parallel.</summary>
        public bool IsSequential { get; set; }

        /// <summary>The expression giving the number of instances.</summary>
        public string LoopCardinality { get; set; }

        /// <summary>The expression that, once true, ends the remaining instances.</summary>
        public string CompletionCondition { get; set; }
    }
}
