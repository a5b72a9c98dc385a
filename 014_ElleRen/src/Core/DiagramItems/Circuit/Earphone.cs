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
/// Summary description for Earphone.
/// </summary>
[Serializable]
public class Earphone : ModelElement<ConcreteEarphone>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier for this element, also published as a constant so it is defined in one
	/// place.
	/// </summary>
	public const string ElementTypeName = "circuit-earphone";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor, hidden from general callers and kept for serialization.
	/// </summary>
	protected Earphone() {}

	public Earphone(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Earphone(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteEarphone CreateTypedDiagramElement(RectangleF bounds)
	{
		// Creates a new earphone shape at the given bounds on every call.
		return new ConcreteEarphone(this, bounds);
	}

    /// <summary>
    /// Writes nothing; no detail state is persisted for this element.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
