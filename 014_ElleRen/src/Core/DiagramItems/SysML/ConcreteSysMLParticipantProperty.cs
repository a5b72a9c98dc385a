using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.MultiPartElements;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Diagram shape of a SysML 1 participant property, drawn as an entity with its name.
/// </summary>
[Obsolete]
public class ConcreteSysMLParticipantProperty : ConcreteEntity<SysMLParticipantProperty>
{
    protected ConcreteSysMLParticipantProperty()
    {
    }

    public ConcreteSysMLParticipantProperty(SysMLParticipantProperty item) : base(item)
    {
    }

    public ConcreteSysMLParticipantProperty(SysMLParticipantProperty item, RectangleF bounds) : base(item, bounds)
    {
    }

    /// <summary>
    /// The shape has no details beyond the element's.
    /// </summary>
    public override void SaveDetails(SimXmlWriter xw)
    {
    }
}
