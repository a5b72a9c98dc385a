/*
 * Represents a JSD data stream in the project model and produces ConcreteDataStream shapes for it.
 * Apart from its type name and shape type, it matches the controlled data stream element and holds
 * no extra details to persist.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd;

[Serializable]
public class DataStream : ModelElement<ConcreteDataStream>
{
    public override string TypeName
    {
        get => "jsd-data-stream";
    }

    protected DataStream()
    {
    }

    public DataStream(
        Project project,
        string name
    )
        : base(project, name)
    {
    }

    /// <summary>
    /// Takes an explicit id, unlike the two-argument overload, which leaves the id to the base
    /// class.
    /// </summary>
    public DataStream(
        Project project,
        string name,
        string id
    )
        : base(project, name, id)
    {
    }

    public override ConcreteDataStream CreateTypedDiagramElement(
        System.Drawing.RectangleF bounds
    ) =>
        new ConcreteDataStream(this, bounds);

    #region ModelElement

    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to save for DataStream.
    }

    public override void SetDetailsFromXElement(
        SimXmlReader reader,
        System.Xml.Linq.XElement elem
    )
    {
        // Nothing to set for DataStream.
    }
    #endregion
}
