/*
 * A model element of type "custom-border-box" that creates a ConcreteCustomBorderBox at the
 * requested bounds. Its constructors pass the project, name and optional id through to
 * CustomEntity.
 */
namespace ElleRen.Core.DiagramItems.Custom;

using System.Drawing;

using ElleRen.Core.Projecting;

using GarreTix;

[Serializable]
public class CustomBorderBox : CustomEntity<ConcreteCustomBorderBox>, ICustomElement, ILabeledElement
{
	public override string TypeName => "custom-border-box";

	protected CustomBorderBox() : base() { }
	public CustomBorderBox(Project project, string name)
		: base(project, name)
	{
	}

	public CustomBorderBox(Project project, string name, string id)
		: base(project, name, id)
	{
	}

	public override ConcreteCustomBorderBox CreateTypedDiagramElement(RectangleF bounds)
	{
		return new(this, bounds);
	}
}
