/*
 * Noncomposite feature membership as a line-shaped type relationship: it has a type name and a
 * shape built without the bounds, and it saves or reads no detail.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a noncomposite feature membership (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLNoncompositeFeatureMembership : SysMLTypeRelationship<ConcreteSysMLNoncompositeFeatureMembership>
{
    public override string TypeName => "sysml2-noncomposite-feature-membership";

    public SysMLNoncompositeFeatureMembership()
    {
    }

    public SysMLNoncompositeFeatureMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLNoncompositeFeatureMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLNoncompositeFeatureMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        // The bounds argument is unused, because a relationship shape gets only its element.
        return new ConcreteSysMLNoncompositeFeatureMembership(this);
    }

    /// <summary>
    /// There is no base call here, so nothing of the element's detail is written, and loading reads
    /// nothing back.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
