/*
 * Diagram shape for a ConcurrencyTask. It overrides nothing, so its outline, default size and
 * container answer all come from ConcreteShapedEntity.
 */
using System;
using System.Drawing;
using ElleRen.Core.DiagramItems.Common;

namespace ElleRen.Core.DiagramItems.Concurrency;

/// <summary>
/// Diagram shape of a ConcurrencyTask.
/// </summary>
[Serializable]
public class ConcreteConcurrencyTask : ConcreteShapedEntity<ConcurrencyTask>
{
    protected ConcreteConcurrencyTask()
    {
    }

    public ConcreteConcurrencyTask(ConcurrencyTask item) : base(item)
    {
    }

    public ConcreteConcurrencyTask(ConcurrencyTask item, RectangleF bounds) : base(item, bounds)
    {
    }
}
