/*
 * Model element for an actor of a case: a usage that supplies its own type key, textual keyword
 * and concrete actor shape.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an actor of a case (SysML v2).
/// </summary>
public class SysMLActorMembership : SysMLUsage<ConcreteSysMLActor>
{
    public override string TypeName => "sysml2-actor";

    public SysMLActorMembership()
    {
    }

    public SysMLActorMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLActorMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The new shape is built for this element, with the bounds the caller passes.
    /// </summary>
    public override ConcreteSysMLActor CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLActor(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "actor";
    }
}
