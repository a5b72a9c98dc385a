/*
 * Model element for a while-loop action that keeps two free-text conditions, the while and the
 * until argument, on top of what SysMLLoopActionUsage holds. The property setters guard changes
 * with the lock and mark the element changed. SaveDetail and SetDetailsFromXElement keep both
 * texts in one "while" child element next to the base details. GetFixedSysMLFields adds a
 * compartment for each text, and GetSysMLDefinitionText turns the loop and its owned SysML
 * elements into indented text.
 */
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using GarreTix.Common.Utils;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// While-loop action: the body repeats while the while condition holds and until the until
/// condition holds; both conditions are free text, shown in their own compartments.
/// </summary>
public class SysMLWhileLoopActionUsage : SysMLLoopActionUsage<ConcreteSysMLWhileLoopAction>
{
    /// <summary>
    /// Empty means not set: GetSysMLDefinitionText writes "loop" for an empty while argument and
    /// drops the until clause for an empty until argument.
    /// </summary>
    private string whileArgument = "";
    private string untilArgument = "";

    public override string TypeName => "sysml2-while-loop-action";

    [Comparable]
    [ModelPart]
    public string WhileArgument
    {
        get => whileArgument;
        set
        {
            // An equal value or a locked element leaves everything as it is; otherwise the element
            // is marked changed before the new text is stored and announced.
            if (whileArgument != value && !IsLocked())
            {
                MarkAsChanged();
                whileArgument = value;
                OnPropertyChanged(value);
            }
        }
    }

    [Comparable]
    [ModelPart]
    public string UntilArgument
    {
        get => untilArgument;
        set
        {
            // Same guard and order as WhileArgument.
            if (untilArgument != value && !IsLocked())
            {
                MarkAsChanged();
                untilArgument = value;
                OnPropertyChanged(value);
            }
        }
    }

    public SysMLWhileLoopActionUsage()
    {
    }

    public SysMLWhileLoopActionUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLWhileLoopActionUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLWhileLoopAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLWhileLoopAction(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        // Written after the base details as one element, <while condition="..." until="..."/>,
        // which SetDetailsFromXElement reads back by the same names.
        xw.WriteStartElement("while");
        xw.WriteAttributeString("condition", whileArgument);
        xw.WriteAttributeString("until", untilArgument);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        // The fields are set directly, bypassing the setters' lock check and change mark; with no
        // "while" child both texts keep their current values, and the base details are read
        // afterwards.
        var whileElem = elem.Element("while");
        if (whileElem != null)
        {
            whileArgument = XmlUtils.GetValue(whileElem.Attribute("condition"));
            untilArgument = XmlUtils.GetValue(whileElem.Attribute("until"));
        }
        base.SetDetailsFromXElement(reader, elem);
    }

    public override IList<SysMLField> GetFixedSysMLFields()
    {
        // The base fields come first, then the while and until compartments in that order.
        var fields = base.GetFixedSysMLFields().ToList();
        fields.Add(new SysMLWhileConditionField(this) { Kind = SysMLCompartmentKind.WhileArgument });
        fields.Add(new SysMLUntilConditionField(this) { Kind = SysMLCompartmentKind.UntilArgument });
        return fields;
    }

    /// <summary>
    /// "while c { ... } until u;": a loop without a while condition starts with "loop", and the
    /// until part is left out when it is empty.
    /// </summary>
    public override string GetSysMLDefinitionText(int level = 0)
    {
        // Example at level 1 with while "i < 3" and until "done": "    while i < 3 {" and a line
        // break, each owned SysML element at level 2, then "    } until done;" and a line break.
        // With both texts empty the first line is "    loop {" and the last is "    }".
        var indent = new string(' ', level * 4);
        var sb = new StringBuilder(indent);
        sb.Append(string.IsNullOrEmpty(whileArgument) ? "loop" : "while " + whileArgument);
        sb.AppendLine(" {");
        foreach (var child in OwnedItems.OfType<ISysMLElement>())
            sb.Append(child.GetSysMLDefinitionText(level + 1));
        sb.Append(indent).Append('}');
        if (!string.IsNullOrEmpty(untilArgument))
            sb.Append(" until ").Append(untilArgument).Append(';');
        return sb.AppendLine().ToString();
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "while";
    }
}
