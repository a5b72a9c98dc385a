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
/// Summary description for Inductor.
/// </summary>
[Serializable]
public class Inductor : ModelElement<ConcreteInductor>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier. Changing it changes how this element type is recognised.
    /// </summary>
    public override string TypeName => "circuit-inductor";
    /// <summary>
    /// Non-public parameterless constructor kept for serialization and subclasses.
    /// </summary>
    protected Inductor() { }

    public Inductor(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public Inductor(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteInductor CreateTypedDiagramElement(RectangleF bounds)
    {
        // Creates a fresh inductor shape at the given bounds each time.
        return new ConcreteInductor(this, bounds);
    }

    /// <summary>
    /// No details to persist, so nothing is written.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
