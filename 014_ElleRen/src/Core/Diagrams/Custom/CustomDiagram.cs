using System;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.CustomDiagramming;
using ElleRen.Core.Diagramming.Tools;
using ElleRen.Core.Diagramming.Tools.Catalogs;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagrams.Custom;

/// <summary>
/// A diagram of a kind that the user defined: all such diagrams share this class and the type name
/// "custom-diagram", and SubTypeID names the custom diagram definition they follow.
/// </summary>
[Serializable]
public class CustomDiagram : Diagram
{
    public override string TypeName => "custom-diagram";

    public CustomDiagram() : base()
    {
    }

    public CustomDiagram(IDiagramOwner owner) : base(owner)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    public CustomDiagram(IDiagramOwner owner, string id) : base(owner, id)
    {
        this.Name = owner.Project.GetDefaultNameForDiagram(this);
    }

    /// <summary>The id of the custom diagram definition this diagram follows.</summary>
    public string SubTypeID { get; set; }

    /// <summary>The definition, looked up among the project's own definitions first.</summary>
    public CustomDiagramDefinition CustomDiagramDefinition =>
        CustomDiagramManager.Instance.GetDiagramDefinitionByID(Project, SubTypeID);

    public override ToolDefinition GetDefaultTool()
    {
        return CustomDiagramToolCatalog.BoxTool;
    }

    protected override void SaveOtherAttributes(XmlTextWriter xw)
    {
        base.SaveOtherAttributes(xw);
        xw.WriteAttributeString("sub-type", SubTypeID ?? "");
    }

    protected override void LoadOtherData(XElement elem)
    {
        base.LoadOtherData(elem);
        SubTypeID = XmlUtils.GetValue(elem.Attribute("sub-type"));
    }
}
