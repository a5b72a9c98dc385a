/*
 * Models a JSD entity that is created with a project, a name and an optional id, and
 * CreateTypedDiagramElement turns it into ConcreteJsdEntity shapes. All its state lives in the
 * ModelElement base, so both XML detail methods do nothing.
 */
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using ElleRen.Core.Projecting;
using ElleRen.ProjectXml;

namespace ElleRen.Core.DiagramItems.Jsd;

[Serializable]
public class Entity : ModelElement<ConcreteJsdEntity>
{
    public override string TypeName
    {
        get => "jsd-entity";
    }

    protected Entity()
    {
    }

    public Entity(
        Project project,
        string name
    )
        : base(project, name)
    {
    }

    public Entity(
        Project project,
        string name,
        string id
    )
        : base(project, name, id)
    {
    }

    /// <summary>
    /// Repeated calls give separate shapes that all refer back to this one entity.
    /// </summary>
    public override ConcreteJsdEntity CreateTypedDiagramElement(
        System.Drawing.RectangleF bounds
    ) =>
        new ConcreteJsdEntity(this, bounds);

    #region ModelElement

    public override void SaveDetail(XmlTextWriter xw)
    {
        // Nothing to save for Entity.
    }

    public override void SetDetailsFromXElement(
        SimXmlReader reader,
        System.Xml.Linq.XElement xElem
    )
    {
        // Nothing to set for Entity.
    }
    #endregion
}
