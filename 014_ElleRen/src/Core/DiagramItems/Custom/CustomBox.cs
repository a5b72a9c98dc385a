/*
 * A model element of type "custom-box" whose diagram form is a ConcreteCustomBox, created at the
 * given bounds. Its constructors forward project, name and id to CustomEntity.
 */
namespace ElleRen.Core.DiagramItems.Custom;

using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;

using System.Drawing;

[Serializable]
public class CustomBox : CustomEntity<ConcreteCustomBox>, ICustomElement
{
	public override string TypeName => "custom-box";

	protected CustomBox() : base() { }
	public CustomBox(Project project, string name)
		: base(project, name)
	{ }

	public CustomBox(Project project, string name, string id)
		: base(project, name, id)
	{ }

	public override ConcreteCustomBox CreateTypedDiagramElement(RectangleF bounds)
	{
		return new(this, bounds);
	}
}
