using ElleRen.Core.DiagramItems.SysML2.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Comparison;
using ElleRen.Core.Projecting.Model;
using System.Xml;
using System.Xml.Linq;

namespace ElleRen.Core.DiagramItems.SysML2;

/// <summary>
/// Model element of a SysML v2 annotation node: a body of text about other elements, written in
/// the SysML textual notation by each kind.
/// </summary>
public abstract class SysMLAnnotationNode<T> : ModelElement<T>, ISysMLAnnotationNode
    where T : ConcreteDiagramElement, IConcreteSysMLAnnotationNode
{
    private string body;

    [Comparable]
    [ModelPart(ExcludeFromDetailOverview = true)]
    public string Body
    {
        get => body;
        set
        {
            if (body != value && !IsLocked())
            {
                MarkAsChanged();
                body = value;
                OnPropertyChanged(value, nameof(Body));
            }
        }
    }

    protected SysMLAnnotationNode()
    {
    }

    protected SysMLAnnotationNode(Project project, string name) : base(project, name)
    {
    }

    protected SysMLAnnotationNode(Project project, string name, string id) : base(project, name, id)
    {
    }

    /// <summary>
    /// The element in SysML textual notation, indented by four spaces a level.
    /// </summary>
    public abstract string GetSysMLDefinitionText(int level = 0);

    /// <summary>
    /// The keyword of this kind of annotation in the textual notation.
    /// </summary>
    public abstract string GetSysMLElementTextDefinitionName();

    public override void SaveDetail(XmlTextWriter xw)
    {
        xw.WriteElementString("body", body ?? "");
    }

    public override void SetDetailsFromXElement(SimXmlReader reader, XElement elem)
    {
        body = elem?.Element("body")?.Value;
    }
}
