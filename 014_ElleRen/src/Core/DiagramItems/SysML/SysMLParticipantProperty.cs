/*
 * Defines a SysML 1 participant property that holds nothing beyond its base element. It is drawn
 * as a ConcreteSysMLParticipantProperty at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 participant property; it saves nothing of its own.
/// </summary>
[Obsolete]
public class SysMLParticipantProperty : ModelElement<ConcreteSysMLParticipantProperty>, ISysMLEntity
{
    public override string TypeName => "sysml-participant-property";

    protected SysMLParticipantProperty()
    {
    }

    public SysMLParticipantProperty(Project project, string name) : base(project, name)
    {
    }

    public SysMLParticipantProperty(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLParticipantProperty CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLParticipantProperty(this, bounds);
    }

    /// <summary>
    /// Both the save and the load of details are empty, so a saved file holds no extra data for
    /// this type beyond what the base element handles.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
