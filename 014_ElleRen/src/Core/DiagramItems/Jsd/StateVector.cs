/*
 * Models a JSD state vector: a project element with a name and an optional id that is drawn as
 * ConcreteStateVector shapes. Like the other JSD elements, it declares no fields, so its XML save
 * and load methods are empty.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd;

[Serializable]
public class StateVector : ModelElement<ConcreteStateVector>
{
    public override string TypeName
    {
        get => "jsd-state-vector";
    }

    /// <summary>
    /// Protected, so outside code must supply a project and a name through the public constructors.
    /// </summary>
    protected StateVector()
    {
    }

    public StateVector(
        Project project,
        string name
    )
        : base(project, name)
    {
    }

    public StateVector(
        Project project,
        string name,
        string id
    )
        : base(project, name, id)
    {
    }

    public override ConcreteStateVector CreateTypedDiagramElement(
        System.Drawing.RectangleF bounds
    ) =>
        new ConcreteStateVector(this, bounds);

    #region ModelElement

    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to save for StateVector.
    }

    public override void SetDetailsFromXElement(
        SimXmlReader reader,
        System.Xml.Linq.XElement elem
    )
    {
        // Nothing to set for StateVector.
    }
    #endregion
}
