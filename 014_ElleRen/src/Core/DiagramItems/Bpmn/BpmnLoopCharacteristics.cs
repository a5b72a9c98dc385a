using System;

namespace ElleRen.Core.DiagramItems.Bpmn
{
    /// <summary>
    /// How an activity repeats; the kinds of loop (standard, multi-instance) derive from it.
    /// </summary>
    [Serializable]
    public abstract class BpmnLoopCharacteristics
    {
        protected BpmnLoopCharacteristics(IBpmnActivity owner)
        {
            Owner = owner;
        }

        /// <summary>The activity that repeats.</summary>
        public IBpmnActivity Owner { get; set; }
    }
}
