/*
 * Loop kinds for choreography activities; None is zero, so an unset value reads as None.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Items;

namespace ElleRen.Core.DiagramItems.Bpmn;

public enum ChoreographyLoopType
{
    None,
    Standard,
    MultiInstanceSequential,
    MultiInstanceParallel,
}
