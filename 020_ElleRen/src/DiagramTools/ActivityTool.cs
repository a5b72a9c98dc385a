/*
 * Creates a UmlActivity named by the project with no stereotype and turns it into its typed
 * diagram element at default size; the two type getters report the model type and the diagram
 * type.
 */
using System;

using ElleRen.Core.Diagrams;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.DiagramTools.Base;
using ElleRen.Canvas;

namespace ElleRen.DiagramTools
{
	public class ActivityTool 
		: EntityTool<ConcreteUmlActivity>
	{
		public ActivityTool(CanvasProcessor canvas)
			: base(canvas)
		{ }

		#region ITool Members
		public override ConcreteUmlActivity CreateNewEntity()
		{
			ConcreteUmlActivity newActivity = new UmlActivity(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlActivity), null)).CreateTypedDiagramElement();
			newActivity.SetDefaultSize();

			return newActivity;
		}

		public override Type GetElementType()
		{
			return typeof(UmlActivity);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteUmlActivity);
		}
		#endregion
	}
}
