using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 metadata usage, typed by a metadata definition.
/// </summary>
public class SysMLMetadataUsage : SysMLUsage<ConcreteSysMLMetadata>
{
    public override string TypeName => "sysml2-metadata";

    public SysMLMetadataUsage()
    {
    }

    public SysMLMetadataUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLMetadataUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLMetadata CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLMetadata(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "metadata";
    }

    /// <summary>
    /// The SysMLMetadataDefinition that types the usage: its first typing definition.
    /// </summary>
    public SysMLMetadataDefinition Definition
    {
        get => TypingElement as SysMLMetadataDefinition;
        set => TypingElement = value;
    }
}
