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
/// Summary description for PresetVariableResistor.
/// </summary>
[Serializable]
public class PresetVariableResistor : ModelElement<ConcretePresetVariableResistor>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier, much shorter than the class name. Match it exactly rather than
    /// deriving it from the class name.
    /// </summary>
    public override string TypeName => "circuit-preset";
    /// <summary>
    /// Non-public parameterless constructor for serialization and subclasses.
    /// </summary>
    protected PresetVariableResistor() { }

    public PresetVariableResistor(Projecting.Project project, string name)
        : base(project, name)
    {
    }
    public PresetVariableResistor(Projecting.Project project, string name, string id)
    : base(project, name, id)
    {
    }


    public override ConcretePresetVariableResistor CreateTypedDiagramElement(RectangleF bounds)
    {
        // Returns a fresh preset-resistor shape at the given bounds on every call.
        return new ConcretePresetVariableResistor(this, bounds);
    }

    /// <summary>
    /// Empty; no details are saved for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>
    /// Reads nothing on load, matching the empty SaveDetail above.
    /// </summary>
    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
