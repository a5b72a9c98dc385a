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
/// Summary description for ControlledDCVoltageSource.
/// </summary>
[Serializable]
public class ControlledDCVoltageSource : ModelElement<ConcreteControlledDCVoltageSource>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier for this element. Other code can reference the constant instead of repeating
	/// the literal, so keep both in step.
	/// </summary>
	public const string ElementTypeName = "circuit-controlled-dc-voltage-source";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor kept non-public for the serializer and subclasses only.
	/// </summary>
	protected ControlledDCVoltageSource() {}

	public ControlledDCVoltageSource(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public ControlledDCVoltageSource(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteControlledDCVoltageSource CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new shape is made on each call, tied to this element and placed at the given bounds.
		return new ConcreteControlledDCVoltageSource(this, bounds);
	}

    /// <summary>
    /// Writes nothing; this element has no detail state beyond what the base saves.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
