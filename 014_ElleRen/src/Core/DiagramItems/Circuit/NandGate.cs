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
/// Summary description for NandGate.
/// </summary>
[Serializable]
public class NandGate : ModelElement<ConcreteNandGate>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier. Unlike most gates here, it is not exposed as a constant.
    /// </summary>
    public override string TypeName => "circuit-nand-gate";
    /// <summary>
    /// Parameterless constructor hidden from callers and kept for serialization.
    /// </summary>
    protected NandGate() { }

    public NandGate(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public NandGate(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcreteNandGate CreateTypedDiagramElement(RectangleF bounds)
    {
        // Returns a fresh NAND gate shape at the given bounds on every call.
        return new ConcreteNandGate(this, bounds);
    }

    /// <summary>
    /// Empty; no gate details are saved.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
