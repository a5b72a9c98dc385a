/*
 * Gives a transition between states its type name, its diagram line and stereotype support. It has
 * no details of its own, so its save and load overrides write and read nothing further.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a transition between two states (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLTransitionUsage : AbstractRelation<ConcreteSysMLTransition>
{
    public override string TypeName => "sysml2-transition";

    public SysMLTransitionUsage()
    {
    }

    public SysMLTransitionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLTransitionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// Lets the transition carry stereotypes, as the type and usage relationships do.
    /// </summary>
    public override bool HasStereotypes => true;

    public override ConcreteSysMLTransition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTransition(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
