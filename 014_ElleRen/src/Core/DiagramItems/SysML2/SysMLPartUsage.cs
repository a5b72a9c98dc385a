using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 part usage: a part that may be a reference and may be typed by a
/// part definition.
/// </summary>
public class SysMLPartUsage : ModelElement<ConcreteSysMLPart>, IBindableFromProject
{
    private bool isReference;
    private string definitionRef;
    private ModelElementBase definition;

    public override string TypeName => "sysml2-part";
    public override bool HasStereotypes => true;

    public SysMLPartUsage()
    {
    }

    public SysMLPartUsage(Project project, string name) : base(project, name)
    {
    }

    public SysMLPartUsage(Project project, string name, string id) : base(project, name, id)
    {
    }

    [ModelPart]
    [Comparable]
    public bool IsReference
    {
        get => isReference;
        set
        {
            if (isReference != value && !IsLocked())
            {
                MarkAsChanged();
                isReference = value;
                OnPropertyChanged(value, nameof(IsReference));
            }
        }
    }

    [ModelPart]
    [Comparable]
    public SysMLPartDefinition Definition
    {
        get => definition?.Model as SysMLPartDefinition;
        set
        {
            if ((object)definition?.Model != (object)value && !IsLocked())
            {
                MarkAsChanged();
                definition = value?.Base;
                OnPropertyChanged(value, nameof(Definition));
            }
        }
    }

    public override ConcreteSysMLPart CreateTypedDiagramElement(RectangleF bounds)
    {
        return new ConcreteSysMLPart(this, bounds);
    }

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteStartElement("part");
        if (isReference)
            xw.WriteAttributeString("reference", "true");
        if (definition is not null)
            xw.WriteAttributeString("definition", definition.Uid);
        xw.WriteEndElement();
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        var p = elem?.Element("part");
        if (p is null)
            return;
        isReference = XmlUtils.GetValue(p.Attribute("reference")) == "true";
        // The definition is looked up in BindToEntities once the whole project has been read.
        definitionRef = XmlUtils.GetValue(p.Attribute("definition"));
    }

    public bool BindToEntities(Project project)
    {
        if (definitionRef is null)
            return true;
        definition = project.FindModelElementInAllRepositories(definitionRef)?.Base;
        if (definition is null)
            return false;
        definitionRef = null;
        return true;
    }
}
