/*
 * Gives an unowned membership its type name and a diagram line built from the model element. It
 * keeps no details of its own, so its save and load overrides add nothing to the file.
 */
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of an unowned membership (SysML v2); it saves nothing of its own.
/// </summary>
public class SysMLUnownedMembership : SysMLGeneralRelationship<ConcreteSysMLUnownedMembership>
{
    public override string TypeName => "sysml2-unowned-membership";

    public SysMLUnownedMembership()
    {
    }

    public SysMLUnownedMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLUnownedMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The bounds are not used; the line is built from the model element alone.
    /// </summary>
    public override ConcreteSysMLUnownedMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLUnownedMembership(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
    }
}
