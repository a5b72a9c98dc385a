/*
 * Models a JSD process as a named project element with an optional id, whose diagram form is
 * ConcreteProcess. It adds only a type name and a shape factory to ModelElement, so there is
 * nothing extra to save or restore.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd;

[Serializable]
public class Process : ModelElement<ConcreteProcess>
{
    public override string TypeName
    {
        get => "jsd-process";
    }

    protected Process()
    {
    }

    public Process(
        Project project,
        string name
    )
        : base(project, name)
    {
    }

    public Process(
        Project project,
        string name,
        string id
    )
        : base(project, name, id)
    {
    }

    public override ConcreteProcess CreateTypedDiagramElement(
        System.Drawing.RectangleF bounds
    ) =>
        new ConcreteProcess(this, bounds);

    #region ModelElement

    /// <summary>
    /// Left empty because the class declares no fields of its own.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to save for JSD.
    }

    public override void SetDetailsFromXElement(
        SimXmlReader reader,
        System.Xml.Linq.XElement elem
    )
    {
        // Nothing to set for JSD.
    }
    #endregion
}
