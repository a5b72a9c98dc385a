using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>A standard loop: the activity repeats while its condition holds, at most LoopMaximum times (0: no limit).</summary>
    [Serializable]
    public class BpmnStandardLoopCharacteristics : BpmnLoopCharacteristics
    {
        public BpmnStandardLoopCharacteristics(IBpmnActivity owner) : base(owner) { }

        public string LoopCondition { get; set; }

        public int LoopMaximum { get; set; }

        /// <summary>Whether the condition is tested before each run (a while loop) rather than after it.</summary>
        public bool TestBefore { get; set; }
    }
}
