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
/// Summary description for PhotoDiode.
/// </summary>
[Serializable]
public class PhotoDiode : ModelElement<ConcretePhotoDiode>, ICircuitDiagramItem
{
	/// <summary>
	/// Literal type identifier with no hyphen inside the name part. Match it exactly wherever it is
	/// referenced.
	/// </summary>
	public override string TypeName => "circuit-photodiode";

	/// <summary>
	/// Parameterless constructor kept non-public for serialization.
	/// </summary>
	protected PhotoDiode() {}

	public PhotoDiode(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public PhotoDiode(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcretePhotoDiode CreateTypedDiagramElement(RectangleF bounds)
	{
		// Returns a new photodiode shape at the given bounds on every call.
		return new ConcretePhotoDiode(this, bounds);
	}

    /// <summary>
    /// Nothing is written; this element keeps no detail state.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
