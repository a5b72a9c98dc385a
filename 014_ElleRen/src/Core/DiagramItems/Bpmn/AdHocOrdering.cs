/*
 * Two orders for ad hoc work; Parallel is zero, the default.
 */
namespace ElleRen.Core.DiagramItems.Bpmn;

public enum AdHocOrdering
{
    Parallel,
    Sequential,
}
