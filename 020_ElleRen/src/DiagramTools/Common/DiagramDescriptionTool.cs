/*
 * Tool for diagram description items, created with empty text and a newly generated project id.
 * CreateNewItem returns a bare item. GetDefaultCommand instead places a new item at the given
 * location and wraps it in a CreateCommand for the current diagram. That command uses the project
 * visibility taken from the application settings.
 */
using System;
using ElleRen.Canvas;
using System.Drawing;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Special;
using ElleRen.Core.Commands;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.Common
{
	public class DiagramDescriptionTool : DiagramItemTool
	{
		public DiagramDescriptionTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		public override IConcreteDiagramElement CreateNewItem()
		{
			return new DiagramDescription(Canvas.Project, "", Canvas.Project.GenerateUniqueId(true));
		}

		/// <summary>
		/// overItem is not used; the item goes at location regardless of what lies under it.
		/// </summary>
		public override Command GetDefaultCommand(PointF location, IConcreteDiagramElement overItem)
		{
			DiagramDescription item = new DiagramDescription(Canvas.Project, "", Canvas.Project.GenerateUniqueId(true));
			item.Location = location;

			return new CreateCommand(item, Canvas.Diagram, Properties.Settings.Default.DefaultElementProjectVisibility);
		}

		public override Type GetConcreteElementType()
		{
			return typeof(DiagramDescription);
		}

		public override Type GetElementType()
		{
			// Reports the abstract description type as the model type, while the concrete type is
			// DiagramDescription itself.
			return typeof(AbstractDiagramDescription);
		}
	}
}
