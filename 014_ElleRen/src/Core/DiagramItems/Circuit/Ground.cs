using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Xml;
using GarreTix.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using GarreTix.Localization;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Summary description for Ground.
/// </summary>
[Serializable]
public class Ground : ModelElement<ConcreteGround>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier for this element. Changing it breaks the match with items that carry
    /// the old value.
    /// </summary>
    public override string TypeName => "circuit-ground";
    /// <summary>
    /// Non-public parameterless constructor for serialization and subclasses.
    /// </summary>
    protected Ground() { }

    public Ground(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public Ground(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteGround CreateTypedDiagramElement(RectangleF bounds)
    {
        // Each call builds a new ground shape at the given bounds.
        return new ConcreteGround(this, bounds);
    }

    /// <summary>
    /// Nothing to write; this element keeps no detail state.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
