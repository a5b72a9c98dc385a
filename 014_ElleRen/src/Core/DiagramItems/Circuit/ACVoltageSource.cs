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
/// Alternating-current voltage source of a circuit diagram.
/// </summary>
[Serializable]
public class ACVoltageSource : ModelElement<ConcreteACVoltageSource>, ICircuitDiagramItem
{
    /// <summary>
    /// Literal type identifier for this element. Changing it alters how existing items are
    /// identified.
    /// </summary>
    public override string TypeName => "circuit-ac-voltage-source";
    /// <summary>
    /// Non-public parameterless constructor for serialization and subclasses.
    /// </summary>
    protected ACVoltageSource() { }

    public ACVoltageSource(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public ACVoltageSource(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteACVoltageSource CreateTypedDiagramElement(RectangleF bounds)
	{
		// Creates a new shape for this element on every call, sized to the given bounds.
		return new ConcreteACVoltageSource(this, bounds);
	}

    /// <summary>
    /// Empty, so no detail state is saved for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
