/*
 * Entity tool for mailboxes. It reports the concrete and model mailbox types.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.Projecting;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.Concurrency;

namespace ElleRen.DiagramTools.Concurrency
{
	public class MailBoxTool : EntityTool<ConcreteConcurrencyMailBox>
	{
		public MailBoxTool(CanvasProcessor canvas)
			: base(canvas)
		{
		}

		#region EntityTool Members

		public override ConcreteConcurrencyMailBox CreateNewEntity()
		{
			// The model mailbox is named with the project's default name for its type, and its
			// diagram element starts with empty bounds.
			ConcreteConcurrencyMailBox entity = new ConcurrencyMailBox(
				Canvas.Project, Canvas.Project.GetDefaultName(
				typeof(ConcurrencyMailBox), null)).CreateTypedDiagramElement(System.Drawing.RectangleF.Empty);
			
			// With no stereotype set on the tool, the element is returned without one.
			if (!string.IsNullOrEmpty(stereotype))
			{
				entity.AddStereotype(Stereotype);
			}

			return entity;
		}

		public override Type GetConcreteElementType()
		{
			return typeof(ConcreteConcurrencyMailBox);
		}

		public override Type GetElementType()
		{
			return typeof(ConcurrencyMailBox);
		}

		#endregion
	}
}
