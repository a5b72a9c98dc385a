/*
 * Gives the owned membership its type key, constructors that forward project, name and id to the
 * relationship base, and a diagram element. Its save and load of details are empty, so only the
 * base's data reach the file.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an owned membership (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLOwnedMembership : SysMLGeneralRelationship<ConcreteSysMLOwnedMembership>
{
    public override string TypeName => "sysml2-owned-membership";

    public SysMLOwnedMembership()
    {
    }

    public SysMLOwnedMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLOwnedMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLOwnedMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        // The bounds are not passed on to the drawn element.
        return new ConcreteSysMLOwnedMembership(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
