using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Uml
{
	/// <summary>
	/// Represents all the settings and character of a tool which
	/// creates a UML part
	/// </summary>
	public class PartTool : EntityTool<ConcreteUmlPart>
	{
		public override ConcreteUmlPart CreateNewEntity()
		{
			// The name comes from the project's default for UmlPart, with no stereotype passed, so
			// parts are named the same whatever the tool's stereotype.
			var result = new UmlPart(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlPart))).
				CreateTypedDiagramElement();
			// Sized before it is returned, so callers get the element at its default size.
			result.SetDefaultSize();
			return result;
		}

		public PartTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		public override Type GetElementType()
		{
			return typeof(UmlPart);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlPart);
		}
	}
}
