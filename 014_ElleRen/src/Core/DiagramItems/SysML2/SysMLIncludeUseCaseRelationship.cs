/*
 * Include relationship between use cases: it has a type name and a line shape, takes stereotypes
 * from the general relationship base, and saves or reads no detail.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of the include relationship between use cases (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLIncludeUseCaseRelationship : SysMLGeneralRelationship<ConcreteSysMLIncludeUseCaseRelationship>
{
    public override string TypeName => "sysml2-include-rel";

    public SysMLIncludeUseCaseRelationship()
    {
    }

    public SysMLIncludeUseCaseRelationship(Project project, string name) : base(project, name)
    {
    }

    public SysMLIncludeUseCaseRelationship(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLIncludeUseCaseRelationship CreateTypedDiagramElement(RectangleF bounds)
    {
        // The line shape is built from the element alone, and the bounds are ignored.
        return new ConcreteSysMLIncludeUseCaseRelationship(this);
    }

    /// <summary>
    /// Neither override calls the base, so no detail is written or read back for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
