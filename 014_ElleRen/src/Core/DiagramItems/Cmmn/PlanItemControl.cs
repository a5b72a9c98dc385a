using System;

namespace ElleRen.Core.DiagramItems.Cmmn
{
    /// <summary>
    /// The control of a plan item (its repetition, required and manual activation rules), which a
    /// plan item holds and a plan item definition gives by default.
    /// </summary>
    [Serializable]
    public class PlanItemControl
    {
    }
}
