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
/// Summary description for Loudspeaker.
/// </summary>
[Serializable]
public class Loudspeaker : ModelElement<ConcreteLoudspeaker>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, exposed as a constant so the literal lives in one place.
	/// </summary>
	public const string ElementTypeName = "circuit-loudspeaker";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected Loudspeaker() {}

	public Loudspeaker(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Loudspeaker(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteLoudspeaker CreateTypedDiagramElement(RectangleF bounds)
	{
		// Returns a fresh loudspeaker shape at the given bounds each time.
		return new ConcreteLoudspeaker(this, bounds);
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
