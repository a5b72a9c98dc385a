using System.Xml;
using System.Xml.Linq;
using GarreTix.Common.Utils;
using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Base of the SysML v2 definitions: the abstract and variation flags that ISysMLDefinition
/// names, the SysML fields it shows, the textual notation, and the usage that each kind of
/// definition types.
/// </summary>
public abstract class SysMLDefinition<T> : SysMLElement<T>, ISysMLDefinition where T : IConcreteDiagramElement
{
    private bool isAbstract;
    private bool isVariation;

    public override bool HasStereotypes => true;

    protected SysMLDefinition()
    {
    }

    protected SysMLDefinition(Project project, string name) : base(project, name)
    {
    }

    protected SysMLDefinition(Project project, string name, string id) : base(project, name, id)
    {
    }

    [Comparable]
    [ModelPart]
    public bool IsAbstract
    {
        get => isAbstract;
        set
        {
            if (isAbstract != value && !IsLocked())
            {
                MarkAsChanged();
                isAbstract = value;
                OnPropertyChanged(value);
            }
        }
    }

    [Comparable]
    [ModelPart]
    public bool IsVariation
    {
        get => isVariation;
        set
        {
            if (isVariation != value && !IsLocked())
            {
                MarkAsChanged();
                isVariation = value;
                OnPropertyChanged(value);
            }
        }
    }

    public abstract ISysMLUsage CreateUsageElement();

    public abstract string GetSysMLElementTextDefinitionName();

    /// <summary>
    /// Name compartment text: the alias in angle marks, then the name.
    /// </summary>
    public virtual string GetNameCompartmentDefinition(string alias)
    {
        return string.IsNullOrEmpty(alias) ? Name : "<" + alias + "> " + Name;
    }

    /// <summary>
    /// The definition in SysML textual notation, indented by four spaces a level; its fields and
    /// the elements it owns follow inside braces.
    /// </summary>
    public virtual string GetSysMLDefinitionText(int level = 0)
    {
        var indent = new string(' ', level * 4);
        var text = indent + (isAbstract ? "abstract " : "") + (isVariation ? "variation " : "") + GetSysMLElementTextDefinitionName() + " " + Name;
        var inner = SysMLFields.Select(x => x.GetSysMLDefinitionText(level + 1))
            .Concat(OwnedItems.OfType<ISysMLElement>().Select(x => x.GetSysMLDefinitionText(level + 1))).ToList();
        if (inner.Count == 0)
            return text + ";" + Environment.NewLine;
        return text + " {" + Environment.NewLine + string.Concat(inner) + indent + "}" + Environment.NewLine;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("definition");
        if (isAbstract)
            xw.WriteAttributeString("abstract", "true");
        if (isVariation)
            xw.WriteAttributeString("variation", "true");
        SaveSysMLFields(xw);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var d = elem?.Element("definition");
        isAbstract = XmlUtils.GetValue(d?.Attribute("abstract")) == "true";
        isVariation = XmlUtils.GetValue(d?.Attribute("variation")) == "true";
        if (d != null)
            LoadSysMLFields(reader.Project, d);
    }
}
