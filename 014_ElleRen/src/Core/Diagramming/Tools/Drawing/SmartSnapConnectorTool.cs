using System;
using System.Drawing;
using ElleRen.Core.Diagramming.Canvas;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Stereotypes;

namespace ElleRen.Core.Diagramming.Tools.Drawing
{
    /// <summary>
    /// The connector started from an element's snap point: it begins at that point, and where it
    /// is released on empty space a block of the default size is placed there as its end.
    /// </summary>
    [Serializable]
    public class SmartConnectorToolParameters : SpecificConnectorToolParameters
    {
        /// <summary>The connector starts at the snap point, wherever the pen went down.</summary>
        public bool LockStartPoint { get; set; }

        /// <summary>The size of the block made at a free end.</summary>
        public SizeF DefaultElementSize { get; set; } = new SizeF(100, 100);

        public PointF? SnapPoint { get; set; }
    }

    public class SmartSnapConnectorTool : SpecificConnectorTool
    {
        public SmartSnapConnectorTool(CanvasProcessor canvas, ToolDefinition definition, SmartConnectorToolParameters parameters)
            : base(canvas, definition, parameters)
        {
        }

        private SmartConnectorToolParameters SmartParameters => (SmartConnectorToolParameters)Parameters;

        public override void PenDown(PenEventArgs e)
        {
            base.PenDown(e);
            if (editedRelationship != null && SmartParameters.LockStartPoint && SmartParameters.SnapPoint.HasValue)
                editedRelationship.StartPoint = SmartParameters.SnapPoint.Value;
        }

        public override void PenUp(PenEventArgs e)
        {
            if (editedRelationship?.FromItem != null && Canvas.GetEndElementForConnector(e.Location, editedRelationship, false) == null)
            {
                SizeF size = SmartParameters.DefaultElementSize;
                var block = new UniversalBlock(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UniversalBlock), (Stereotype)""))
                    .CreateTypedDiagramElement(new RectangleF(e.Location.X - size.Width / 2, e.Location.Y - size.Height / 2, size.Width, size.Height));
                Canvas.Project.Execute(new ElleRen.Core.Commands.CreateCommand(block, Canvas.Diagram));
            }
            base.PenUp(e);
        }
    }
}
