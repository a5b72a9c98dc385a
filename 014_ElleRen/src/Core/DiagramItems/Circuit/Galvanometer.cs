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
/// Summary description for Galvanometer.
/// </summary>
[Serializable]
public class Galvanometer : ModelElement<ConcreteGalvanometer>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, published as a constant so other code can share it without repeating the
	/// literal.
	/// </summary>
	public const string ElementTypeName = "circuit-galvanometer";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor kept non-public for serialization.
	/// </summary>
	protected Galvanometer() {}

	public Galvanometer(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Galvanometer(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteGalvanometer CreateTypedDiagramElement(RectangleF bounds)
	{
		// Returns a fresh galvanometer shape placed at the given bounds.
		return new ConcreteGalvanometer(this, bounds);
	}

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>
    /// Loading reads nothing from the element, matching the empty SaveDetail.
    /// </summary>
    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
