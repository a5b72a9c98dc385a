/*
 * Directions a UML parameter can take; NotSpecified is -1, while In, Out and Return are 0, 1 and
 * 2.
 */
using ElleRen.Core.Projecting.Fields;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UmlObjects
{
    public enum UmlParameterDirectionType
    {
        NotSpecified = -1,
        In = 0,
        Out = 1,
        Return = 2
    }
}
