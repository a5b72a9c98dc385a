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
/// Summary description for Oscilloscope.
/// </summary>
[Serializable]
public class Oscilloscope : ModelElement<ConcreteOscilloscope>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, published as a constant so callers share a single definition.
	/// </summary>
	public const string ElementTypeName = "circuit-oscilloscope";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected Oscilloscope() {}

	public Oscilloscope(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Oscilloscope(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteOscilloscope CreateTypedDiagramElement(RectangleF bounds)
	{
		// Each call creates a fresh oscilloscope shape placed at the requested bounds.
		return new ConcreteOscilloscope(this, bounds);
	}

    /// <summary>
    /// Empty; no details are saved for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
