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
/// Summary description for CurrentSource.
/// </summary>
[Serializable]
public class CurrentSource : ModelElement<ConcreteCurrentSource>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier for this element, also exposed as a constant so callers avoid a second copy
	/// of the literal.
	/// </summary>
	public const string ElementTypeName = "circuit-current-source";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor, kept for serialization and derived types.
	/// </summary>
	protected CurrentSource() {}

	public CurrentSource(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public CurrentSource(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteCurrentSource CreateTypedDiagramElement(RectangleF bounds)
	{
		// Returns a fresh shape bound to this element at the given bounds on every call.
		return new ConcreteCurrentSource(this, bounds);
	}

    /// <summary>
    /// No detail fields to write, so saving leaves the output untouched.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {

    }
}
