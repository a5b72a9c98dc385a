/*
 * Ties a subject usage to its diagram shape and to the keyword "subject"; saving, loading and
 * binding are inherited from SysMLUsage.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 subject of a requirement or case.
/// </summary>
public class SysMLSubjectMembership : SysMLUsage<ConcreteSysMLSubject>
{
    public override string TypeName => "sysml2-subject";

    public SysMLSubjectMembership()
    {
    }

    public SysMLSubjectMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLSubjectMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLSubject CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLSubject(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        // SysMLUsage.GetSysMLDefinitionText puts this keyword before the name, so a subject s
        // typed by V reads "subject s : V;".
        return "subject";
    }
}
