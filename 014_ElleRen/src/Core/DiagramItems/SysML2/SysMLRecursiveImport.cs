using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a recursive import of a namespace and all it holds (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLRecursiveImport : SysMLGeneralRelationship<ConcreteSysMLRecursiveImport>
{
    public override string TypeName => "sysml2-recursive-import";

    public SysMLRecursiveImport()
    {
    }

    public SysMLRecursiveImport(Project project, string name) : base(project, name)
    {
    }

    public SysMLRecursiveImport(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLRecursiveImport CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLRecursiveImport(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
