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
/// Summary description for NorGate.
/// </summary>
[Serializable]
public class NorGate : ModelElement<ConcreteNorGate>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, published as a constant so other code can share it.
	/// </summary>
	public const string ElementTypeName = "circuit-nor-gate";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected NorGate() {}

	public NorGate(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public NorGate(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteNorGate CreateTypedDiagramElement(RectangleF bounds)
	{
		// Creates a new NOR gate shape at the given bounds each time.
		return new ConcreteNorGate(this, bounds);
	}

    /// <summary>
    /// Nothing to write; this element has no detail state.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
