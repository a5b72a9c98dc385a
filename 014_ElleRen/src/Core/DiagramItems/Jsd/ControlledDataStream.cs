/*
 * Defines a model element whose diagram shape is a ConcreteControlledDataStream, built on demand
 * for given bounds. It holds no data of its own beyond its ModelElement base, so its XML detail
 * methods are empty.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd;

[Serializable]
public class ControlledDataStream : ModelElement<ConcreteControlledDataStream>
{
    public override string TypeName
    {
        // This string differs from the type name of every other JSD element here, so it is what
        // tells the kinds apart.
        get => "jsd-controlled-data-stream";
    }

    protected ControlledDataStream()
    {
    }

    public ControlledDataStream(
        Project project,
        string name
    )
        : base(project, name)
    {
    }

    public ControlledDataStream(
        Project project,
        string name,
        string id
    )
        : base(project, name, id)
    {
    }

    /// <summary>
    /// Each call builds a new shape linked back to this model element, with the bounds passed
    /// through unchanged.
    /// </summary>
    public override ConcreteControlledDataStream CreateTypedDiagramElement(
        System.Drawing.RectangleF bounds
    ) =>
        new ConcreteControlledDataStream(this, bounds);

    #region ModelElement

    /// <summary>
    /// Writing nothing here and reading nothing in SetDetailsFromXElement keeps the two in step, so
    /// a detail added to one needs the matching change in the other.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to save for ControlledDataStream.
    }

    public override void SetDetailsFromXElement(
        SimXmlReader reader,
        System.Xml.Linq.XElement elem
    )
    {
        // Nothing to set for ControlledDataStream.
    }
    #endregion
}
