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
/// Summary description for Ohmmeter.
/// </summary>
[Serializable]
public class Ohmmeter : ModelElement<ConcreteOhmmeter>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, published as a constant so the literal is not repeated elsewhere.
	/// </summary>
	public const string ElementTypeName = "circuit-ohmmeter";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected Ohmmeter() {}

	public Ohmmeter(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Ohmmeter(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteOhmmeter CreateTypedDiagramElement(RectangleF bounds)
	{
		// Returns a fresh ohmmeter shape at the given bounds each time.
		return new ConcreteOhmmeter(this, bounds);
	}

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>
    /// Loading reads nothing from the element, consistent with saving nothing.
    /// </summary>
    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
