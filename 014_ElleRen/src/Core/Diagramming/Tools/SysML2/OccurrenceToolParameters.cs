/*
 * Serializable tool parameters carrying a SysML portion kind, which stays at its default when the
 * parameterless constructor is used.
 */
using ElleRen.Core.DiagramItems.SysML2;

namespace ElleRen.Core.Diagramming.Tools.SysML2;
[Serializable]
public class OccurrenceToolParameters : ToolParameters
{
    public SysMLPortionKind PortionKind { get; set; }
    public OccurrenceToolParameters()
    { }
    public OccurrenceToolParameters( SysMLPortionKind portionKind )
    {
        PortionKind = portionKind;
    }
}
