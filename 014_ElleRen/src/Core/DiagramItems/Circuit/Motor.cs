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
/// Summary description for Motor.
/// </summary>
[Serializable]
public class Motor : ModelElement<ConcreteMotor>, ICircuitDiagramItem
{
	/// <summary>
	/// Type identifier, exposed as a constant. Renaming it changes how this element type is
	/// recognised.
	/// </summary>
	public const string ElementTypeName = "circuit-motor";
	public override string TypeName => ElementTypeName;

	/// <summary>
	/// Non-public parameterless constructor for serialization and subclasses.
	/// </summary>
	protected Motor() {}

	public Motor(Projecting.Project project, string name)
		: base(project, name)
	{
	}
	public Motor(Projecting.Project project, string name, string id)
	: base(project, name, id)
	{
	}


	public override ConcreteMotor CreateTypedDiagramElement(RectangleF bounds)
	{
		// A new motor shape is created at the given bounds each time.
		return new ConcreteMotor(this, bounds);
	}

    /// <summary>
    /// Writes nothing; this element keeps no detail state.
    /// </summary>
    public override void SaveDetail(XmlTextWriter xw)
    {
    }

    public override void SetDetailsFromXElement(ProjectXml.SimXmlReader reader, System.Xml.Linq.XElement elem)
    {
    }
}
