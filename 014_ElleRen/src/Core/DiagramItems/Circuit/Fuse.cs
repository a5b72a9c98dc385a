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
/// Summary description for Fuse.
/// </summary>
[Serializable]
public class Fuse : ModelElement<ConcreteFuse>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, exposed as a constant. Renaming it changes how this element is identified.
	/// </summary>
	public const string ElementTypeName = "circuit-fuse";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected Fuse() {}

	public Fuse(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Fuse(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteFuse CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new fuse shape is made for this element at the given bounds each time.
		return new ConcreteFuse(this, bounds);
	}

    /// <summary>
    /// Empty, because this element has no details to save.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
