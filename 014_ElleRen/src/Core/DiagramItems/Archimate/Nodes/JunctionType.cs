/*
 * Lists two junction kinds; And is zero, the enum default.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems.Archimate.Nodes;

public enum JunctionType
{
    And,
    Or,
}
