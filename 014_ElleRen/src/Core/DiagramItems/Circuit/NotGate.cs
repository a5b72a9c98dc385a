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
/// Summary description for NotGate.
/// </summary>
[Serializable]
public class NotGate : ModelElement<ConcreteNotGate>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, exposed as a constant. Keep it stable, because it identifies this element
	/// type.
	/// </summary>
	public const string ElementTypeName = "circuit-not-gate";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor kept non-public for serialization.
	/// </summary>
	protected NotGate() {}

	public NotGate(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public NotGate(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteNotGate CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new NOT gate shape is built for this element on every call.
		return new ConcreteNotGate(this, bounds);
	}

    /// <summary>
    /// Empty, so no details are saved for this gate.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
