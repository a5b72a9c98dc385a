using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.Diagramming.Tools.Base;
using ElleRen.Core.DiagramItems.Crc;
using System;
using System.Drawing;

namespace ElleRen.Core.Diagramming.Tools.Crc
{
    /// <summary>
    /// Tool for CRC cards (020's CrcCardTool on Core's tool API): the card takes the project's
    /// default name for CrcCard with an empty base and a newly generated unique id.
    /// </summary>
    public class CrcCardTool : EntityTool<ConcreteCrcCard>
    {
        public CrcCardTool(CanvasProcessor canvas, ToolDefinition definition, ToolParameters parameters) : base(canvas, definition, parameters)
        {
        }

        public override CreationResult<ConcreteCrcCard> CreateNewEntity()
        {
            ConcreteCrcCard crcCard = new CrcCard(Canvas.Project, Canvas.Project.GetDefaultName(typeof(CrcCard), ""), Canvas.Project.GenerateUniqueId(true)).CreateTypedDiagramElement(RectangleF.Empty);
            crcCard.SetDefaultSize();
            return new CreationResult<ConcreteCrcCard>(crcCard);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteCrcCard);
        }

        public override Type GetElementType()
        {
            return typeof(CrcCard);
        }
    }
}
