using System;
using System.Drawing;
using System.Xml;
using GarreTix.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramRendering;
using GarreTix.Localization;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Summary description for PiezoTransducer.
/// </summary>
[Serializable]
public class PiezoTransducer : ModelElement<ConcretePiezoTransducer>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier, shorter than the class name. Match it exactly rather than deriving
    /// it from the class name.
    /// </summary>
    public override string TypeName => "circuit-piezo";
    /// <summary>
    /// Non-public parameterless constructor for serialization and subclasses.
    /// </summary>
    protected PiezoTransducer() { }

    public PiezoTransducer(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public PiezoTransducer(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcretePiezoTransducer CreateTypedDiagramElement(RectangleF bounds)
    {
        // Builds a fresh piezo shape for this element at the given bounds.
        return new ConcretePiezoTransducer(this, bounds);
    }

    /// <summary>
    /// Empty, so no details are persisted for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
