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
/// Summary description for OrGate.
/// </summary>
[Serializable]
public class OrGate : ModelElement<ConcreteOrGate>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, exposed as a constant. Changing it changes how OR gate elements are
	/// identified.
	/// </summary>
	public const string ElementTypeName = "circuit-or-gate";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor hidden from general callers and kept for serialization.
	/// </summary>
	protected OrGate() {}

	public OrGate(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public OrGate(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteOrGate CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new OR gate shape is created at the given bounds on every call.
		return new ConcreteOrGate(this, bounds);
	}

    /// <summary>
    /// Writes nothing; this gate has no detail state to persist.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
