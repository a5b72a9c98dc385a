using ElleRen.Core.Projecting;
using GarreTix.Common.Utils;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML;

/// <summary>
/// Model element of a SysML 1 flow port: a property on the border of a block, written in property
/// notation, through which items flow in, out or both ways.
/// </summary>
[Obsolete]
public class SysMLFlowPort : UmlObjects.UmlProperty<ConcreteSysMLFlowPort>, ISysMLEntity
{
    private FlowPortType portType;

    public override string TypeName => "sysml-flow-port";

    protected SysMLFlowPort()
    {
    }

    public SysMLFlowPort(Project project, string name) : base(project, name)
    {
    }

    public SysMLFlowPort(Project project, string name, string id) : base(project, name, id)
    {
    }

    [Projecting.Comparison.Comparable]
    public FlowPortType PortType
    {
        get => portType;
        set
        {
            if (portType != value && !IsLocked())
            {
                MarkAsChanged();
                portType = value;
                OnPropertyChanged(value);
            }
        }
    }

    public override ConcreteSysMLFlowPort CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLFlowPort(this, bounds);
    }

    /// <summary>
    /// A new port parsed from its property notation (name : Type [multiplicity] = default).
    /// </summary>
    public override ISyntacticItem GetNewItem(Project project, string definition)
    {
        return (ISyntacticItem)ParsePartIn(project, new SysMLFlowPort(project, ""), definition);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteElementString("port-type", portType.ToString());
        SaveUmlPropertyDetail(xw);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        Enum.TryParse(XmlUtils.GetValue(elem?.Element("port-type")), out portType);
        LoadUmlPropertyFromXElement(reader, elem);
    }
}
