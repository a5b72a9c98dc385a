/*
 * Creates stakeholder nodes. CreateNewEntity builds an ArchStakeholder model element with the
 * project's default name for that type, converts it to its typed diagram element, applies the
 * default size and returns it directly. The type overrides name the model and diagram types
 * involved.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Archimate.Nodes;
using ElleRen.DiagramTools.Base;

namespace ElleRen.DiagramTools.ArchiMate
{
	public class ArchStakeholderTool : EntityTool<ConcreteArchStakeholder>
	{
		public ArchStakeholderTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region overrides

		public override ConcreteArchStakeholder CreateNewEntity()
		{
			var archStakeholder = new ArchStakeholder(Canvas.Project, Canvas.Project.GetDefaultName(typeof(ArchStakeholder)))
				.CreateTypedDiagramElement();
			archStakeholder.SetDefaultSize();
			return archStakeholder;
		}

		/// <summary>
		/// Gets the type of the concrete element.
		/// </summary>
		/// <returns>The type that is used by <see cref="CreateNewEntity"/>.</returns>
		public override Type GetConcreteElementType()
		{
			return typeof (ConcreteArchStakeholder);
		}

		public override Type GetElementType()
		{
			return typeof (ArchStakeholder);
		}

		#endregion
	}
}
