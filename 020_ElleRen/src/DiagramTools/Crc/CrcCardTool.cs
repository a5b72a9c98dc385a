/*
 * Tool that places CRC cards. It builds a card with a default name and a freshly generated project
 * id, sizes it to its default, and wraps it in a create command at the clicked point.
 */
namespace ElleRen.DiagramTools.Crc
{
	using ElleRen.Canvas;
	using ElleRen.Core.Commands;
	using ElleRen.Core.DiagramItems.Crc;
	using ElleRen.Core.Projecting;
	using ElleRen.DiagramTools.Base;
	using ElleRen.Properties;
	using System;
	using System.Drawing;

	public class CrcCardTool : DiagramItemTool
	{
		public CrcCardTool (CanvasProcessor canvas) : base(canvas)
		{
		}

		public override IConcreteDiagramElement CreateNewItem ()
		{
			// Unlike the entity tools, the card model gets an explicit id from
			// GenerateUniqueId(true) and an empty-string name hint. The cast assumes that
			// CreateDiagramElement returns a ConcreteCrcCard.
			ConcreteCrcCard crcCard = (ConcreteCrcCard)new CrcCard (this.Canvas.Project, this.Canvas.Project.GetDefaultName (typeof (CrcCard), ""), this.Canvas.Project.GenerateUniqueId (true)).CreateDiagramElement (RectangleF.Empty);
			crcCard.SetDefaultSize ();
			return crcCard;
		}

		public override Command GetDefaultCommand (PointF location, IConcreteDiagramElement overItem)
		{
			IConcreteDiagramElement entity = CreateNewItem ();
			entity.Location = location;
			// The new card is added to the canvas's current diagram, with its project visibility
			// taken from the DefaultElementProjectVisibility setting.
			return new CreateCommand (entity, this.Canvas.Diagram, Settings.Default.DefaultElementProjectVisibility);
		}

        public override Type GetConcreteElementType()
        {
            return typeof (ConcreteCrcCard);
        }

        public override Type GetElementType()
        {
            return typeof (CrcCard);
        }
    }
}
