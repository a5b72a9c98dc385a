using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a membership of an element in a namespace (SysML v2): an owned member is
/// written out in the namespace's textual notation, any other member as an alias of its name.
/// </summary>
public class SysMLMembership : AbstractRelation<ConcreteSysMLMembership>
{
    private bool isOwnedMember;

    public override string TypeName => "sysml2-membership";

    public override bool HasStereotypes => true;

    public SysMLMembership()
    {
    }

    public SysMLMembership(Project project, string name) : base(project, name)
    {
    }

    public SysMLMembership(Project project, string name, string id) : base(project, name, id)
    {
    }

    [Projecting.Comparison.Comparable]
    [Projecting.Model.ModelPart]
    public bool IsOwnedMember
    {
        get => isOwnedMember;
        set
        {
            if (isOwnedMember != value && !IsLocked())
            {
                MarkAsChanged();
                isOwnedMember = value;
                OnPropertyChanged(value);
            }
        }
    }

    public override ConcreteSysMLMembership CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLMembership(this);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("membership");
        if (isOwnedMember)
            xw.WriteAttributeString("owned", "true");
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        isOwnedMember = XmlUtils.GetValue(elem?.Element("membership")?.Attribute("owned")) == "true";
    }
}
