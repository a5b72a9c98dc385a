using System;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.UserStories;

/// <summary>
/// A sprint on a user story map: the band (horizontal or vertical) that holds the stories planned for it.
/// </summary>
[Serializable]
public class Sprint : ModelElement<ConcreteSprint>
{
    protected Sprint()
    {
    }

    public Sprint(Project project, string name) : base(project, name)
    {
    }

    public Sprint(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override string TypeName => "sprint";

    public override ConcreteSprint CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSprint(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
