/*
 * Model element for a SysML for-loop action that stores a sequence expression as text and a
 * reference to a usage that acts as the loop variable. On load the variable is kept only as a uid
 * string. BindToEntities must run after SetDetailsFromXElement to resolve that uid across the
 * project's repositories; until then the LoopVariable property returns null. Saving writes a
 * for-loop element after the base details. The element also adds an iterator compartment and
 * renders itself as SysML text of the form for name : Type in seq { children }.
 */
using ElleRen.Core.DiagramItems.SysML2.BuildingBlocks;
using ElleRen.Core.DiagramItems.SysML2.Fields;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.DiagramItems.SysML2.Items;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;

namespace ElleRen.Core.DiagramItems.SysML2;

public class SysMLForLoopActionUsage : SysMLLoopActionUsage<ConcreteSysMLForLoopAction>
{
    /// <summary>
    /// Starts empty so that a seq-arg value is present even if it is never set.
    /// </summary>
    private string seqArgument = "";
    /// <summary>
    /// Holds the loop variable uid read from XML until binding succeeds; it is cleared once the
    /// lookup finds a match.
    /// </summary>
    private string loopVariableRef;
    /// <summary>
    /// Stored as the base object. The public property exposes its Model cast to ISysMLUsage, which
    /// yields null if that model is not a usage.
    /// </summary>
    private ModelElementBase loopVariable;

    public override string TypeName => "sysml2-for-loop-action";

    [Projecting.Comparison.Comparable]
    [Projecting.Model.ModelPart]
    public string SeqArgument
    {
        get => seqArgument;

        set
        {
            if (seqArgument != value && !IsLocked())
            {
                MarkAsChanged();
                seqArgument = value;
                OnPropertyChanged(value);
            }
        }
    }

    [Projecting.Comparison.Comparable] [Projecting.Model.ModelPart]
    public ISysMLUsage LoopVariable
    {
        get => loopVariable?.Model as ISysMLUsage;
        set
        {
            // The comparison is made on the usage model rather than the base wrapper; the cast to
            // object makes it a reference comparison.
            if (loopVariable?.Model != (object)value && !IsLocked())
            {
                MarkAsChanged();
                loopVariable = value?.Base;
                OnPropertyChanged(value);
            }
        }
    }

    protected SysMLForLoopActionUsage()
    {
    }

    public SysMLForLoopActionUsage(Project project, string name)
        : base(project, name)
    {
    }

    public SysMLForLoopActionUsage(Project project, string name, string id)
        : base(project, name, id)
    {
    }

    public override ConcreteSysMLForLoopAction CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLForLoopAction(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);

        xw.WriteStartElement("for-loop");
        xw.WriteAttributeString("seq-arg", seqArgument);
        if (loopVariable != null)
        {
            // The variable is saved by its model uid, which is the key BindToEntities later looks
            // up.
            xw.WriteAttributeString("loop-var", loopVariable.Model.Uid);
        }
        xw.WriteEndElement();

    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var ifElem = elem.Element("for-loop");

        // If the for-loop element is absent, both values keep whatever they held before.
        if (ifElem != null)
        {
            seqArgument = XmlUtils.GetValue(ifElem.Attribute("seq-arg"));
            loopVariableRef = (XmlUtils.GetValue(ifElem.Attribute("loop-var")));
        }

        base.SetDetailsFromXElement(reader, elem);
    }

    public override bool BindToEntities(Project project)
    {
        var result = base.BindToEntities(project);

        if (loopVariableRef != null)
        {
            // The lookup result replaces the field even when it is null. On failure the uid is
            // kept and false is returned, so the caller can see that binding is incomplete and a
            // later call can retry.
            loopVariable = project.FindModelElementInAllRepositories(loopVariableRef)?.Base;

            if (loopVariable != null)
            {
                loopVariableRef = null;
            }
            else
            {
                result = false;
            }
        }

        return result;
    }

    public override IList<SysMLField> GetFixedSysMLFields()
    {
        var fields = base.GetFixedSysMLFields().ToList();

        fields.Add(
            new SysMLForIteratorField(this)
            { Kind = SysMLCompartmentKind.ForIterator });

        return fields;
    }

    public override string GetSysMLDefinitionText(int level)
    {
        var sb = new System.Text.StringBuilder();

        var name = GetSysMLElementTextDefinitionName();
        // Nothing is emitted when the element has no definition name.
        if (name != null)
        {
            // Indentation is four spaces per level, so level 2 gives eight spaces. Children are
            // always rendered at level 0.
            var tabLevel = new string(' ', level * 4);
            sb.Append(tabLevel);
            sb.Append(name);

            sb.Append(" ");
            sb.Append(LoopVariable?.Name);
            // The type part is added only when the variable has at least one definition, and only
            // the first definition's name is used. For example, a usage x typed Integer with
            // sequence items yields for x : Integer in items {.
            if (LoopVariable?.Definitions.Any() == true)
            {
                sb.Append(" : ");
                sb.Append(LoopVariable.Definitions.FirstOrDefault()?.Name);
            }
            sb.Append(" in ");
            sb.Append(SeqArgument);
            sb.AppendLine(" {");

            // Only owned items that implement ISysMLElement are rendered; any others are skipped.
            foreach (var child in OwnedItems.OfType<ISysMLElement>())
            {
                sb.Append(child.GetSysMLDefinitionText(0));
            }

            sb.AppendLine("}");
        }
        return sb.ToString();
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "for";
    }
}
