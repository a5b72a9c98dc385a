using System;
using System.Drawing;
using System.Xml;
using GarreTix.Common;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Projecting;
using GarreTix.Localization;

namespace ElleRen.Core.DiagramItems.Circuit;

/// <summary>
/// Summary description for Diode.
/// </summary>
[Serializable]
public class Diode : ModelElement<ConcreteDiode>, ICircuitDiagramItem
{
	/// <summary>
	/// Literal type identifier. A new value here no longer matches items that carry the old one.
	/// </summary>
	public override string TypeName => "circuit-diode";

	/// <summary>
	/// Parameterless constructor, non-public, kept for serialization.
	/// </summary>
	protected Diode() {}

	public Diode(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Diode(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteDiode CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new diode shape is built for each call at the requested bounds.
		return new ConcreteDiode(this, bounds);
	}

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>
    /// The element is ignored; nothing is read back on load.
    /// </summary>
    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
