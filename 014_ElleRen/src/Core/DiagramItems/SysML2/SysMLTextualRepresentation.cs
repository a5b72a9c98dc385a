/*
 * Holds the language of a textual representation next to the body kept by its annotation base, and
 * writes both out as SysML text. The language is saved as an attribute of a "rep" element after
 * the base details and is read back from that same element, so both methods must agree on its
 * name.
 */
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 textual representation: a body written in a named language.
/// </summary>
public class SysMLTextualRepresentation : SysMLAnnotationNode<ConcreteSysMLTextualRepresentation>
{
    private string language;

    public override string TypeName => "sysml2-textual-representation";

    [Comparable]
    [ModelPart]
    public string Language
    {
        get => language;
        set
        {
            if (language != value && !IsLocked())
            {
                MarkAsChanged();
                language = value;
                OnPropertyChanged(value, nameof(Language));
            }
        }
    }

    public SysMLTextualRepresentation()
    {
    }

    public SysMLTextualRepresentation(Project project, string name) : base(project, name)
    {
    }

    public SysMLTextualRepresentation(Project project, string name, string id) : base(project, name, id)
    {
    }

    public override ConcreteSysMLTextualRepresentation CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLTextualRepresentation(this, bounds);
    }

    public override string GetSysMLElementTextDefinitionName()
    {
        return "rep";
    }

    public override string GetSysMLDefinitionText(int level = 0)
    {
        var indent = new string(' ', level * 4);
        var name = string.IsNullOrWhiteSpace(Name) ? "" : Name + " ";
        return indent + GetSysMLElementTextDefinitionName() + " " + name + "language \"" + language + "\" /*" + Body + "*/" + Environment.NewLine;
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        base.SaveDetail(xw);
        xw.WriteStartElement("rep");
        xw.WriteAttributeString("language", language ?? "");
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        base.SetDetailsFromXElement(reader, elem);
        // A missing element or attribute leaves the language null, and saving then writes it as an
        // empty attribute.
        language = elem?.Element("rep")?.Attribute("language")?.Value;
    }
}
