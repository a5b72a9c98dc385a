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
/// Summary description for Microphone.
/// </summary>
[Serializable]
public class Microphone : ModelElement<ConcreteMicrophone>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, published as a constant for reuse so the literal is not repeated.
	/// </summary>
	public const string ElementTypeName = "circuit-microphone";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Parameterless constructor kept non-public, for serialization only.
	/// </summary>
	protected Microphone() {}

	public Microphone(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Microphone(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteMicrophone CreateTypedDiagramElement(RectangleF bounds)
	{
		// Builds a new microphone shape tied to this element on every call.
		return new ConcreteMicrophone(this, bounds);
	}

    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    /// <summary>
    /// Reads nothing on load, matching the empty SaveDetail.
    /// </summary>
    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
