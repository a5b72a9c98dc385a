using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an import of a namespace's top-level members (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLTopLevelImport : SysMLGeneralRelationship<ConcreteSysMLTopLevelImport>
{
    public override string TypeName => "sysml2-top-level-import";

    public SysMLTopLevelImport()
    {
    }

    public SysMLTopLevelImport(Project project, string name) : base(project, name)
    {
    }

    public SysMLTopLevelImport(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLTopLevelImport CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTopLevelImport(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
