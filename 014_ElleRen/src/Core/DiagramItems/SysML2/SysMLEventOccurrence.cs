/*
 * Model element for a SysML event occurrence that holds no data of its own. It only supplies its
 * type key, turns on stereotypes and builds its diagram shape at the given bounds.
 */
using ElleRen.Core.Projecting;
using System.Drawing;
using System.Xml;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLEventOccurrence : ModelElement<ConcreteSysMLEventOccurrence>
{
    public override string TypeName => "sysml2-event-occurrence";
    public override bool HasStereotypes => true;

    public SysMLEventOccurrence()
    {
    }

    public SysMLEventOccurrence(Project project, string name)
        : base(project, name)
    {
    }

    public SysMLEventOccurrence(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    public override ConcreteSysMLEventOccurrence CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLEventOccurrence(this, bounds);
    }

    /// <summary>
    /// Both detail hooks are empty, so saving and loading add no XML of their own for this type.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
