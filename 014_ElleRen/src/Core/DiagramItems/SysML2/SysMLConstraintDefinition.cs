using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 constraint definition, the type of constraint usages: a boolean
/// expression that must hold.
/// </summary>
public class SysMLConstraintDefinition : SysMLDefinition<ConcreteSysMLConstraintDefinition>, ISysMLElementWithBooleanExpression
{
    private string booleanExpression = "";

    /// <summary>
    /// The expression that must hold, free text, shown in the body compartment.
    /// </summary>
    [Projecting.Comparison.Comparable]
    [Projecting.Model.ModelPart]
    public string BooleanExpression
    {
        get => booleanExpression;
        set
        {
            if (booleanExpression != value && !IsLocked())
            {
                MarkAsChanged();
                booleanExpression = value;
                OnPropertyChanged(value);
            }
        }
    }

    public override IList<SysMLField> GetFixedSysMLFields()
    {
        var fields = base.GetFixedSysMLFields().ToList();
        if (!string.IsNullOrWhiteSpace(booleanExpression))
            fields.Add(new SysMLExpressionField(this) { Kind = SysMLCompartmentKind.Body });
        return fields;
    }

    /// <summary>
    /// The constraint definition in textual notation with its expression in braces: "constraint c { x > 0 }".
    /// </summary>
    public override string GetSysMLDefinitionText(int level = 0)
    {
        var text = base.GetSysMLDefinitionText(level);
        if (string.IsNullOrWhiteSpace(booleanExpression) || !text.EndsWith(";" + Environment.NewLine))
            return text;
        return text.Substring(0, text.Length - 1 - Environment.NewLine.Length) + " { " + booleanExpression + " }" + Environment.NewLine;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        if (!string.IsNullOrEmpty(booleanExpression))
            xw.WriteElementString("expression", booleanExpression);
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        booleanExpression = XmlUtils.GetValue(elem?.Element("expression")) ?? "";
    }
    public override string TypeName => "sysml2-constraint-df";

    public SysMLConstraintDefinition()
    {
    }

    public SysMLConstraintDefinition(Project project, string name) : base(project, name)
    {
    }

    public SysMLConstraintDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLConstraintDefinition CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLConstraintDefinition(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "constraint def";
    }

    /// <summary>
    /// A usage of the project and name of this definition, typed by it.
    /// </summary>
    public override ISysMLUsage CreateUsageElement()
    {
        var usage = new SysMLConstraintUsage(Project, Name);
        usage.AddType(new Projecting.Types.UmlType(this));
        return usage;
    }
}
