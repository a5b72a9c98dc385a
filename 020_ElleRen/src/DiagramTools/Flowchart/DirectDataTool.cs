/*
 * Places flowchart DirectData shapes. CreateNewEntity creates a DirectData model element with the
 * project's default name, derives a diagram element from empty bounds and gives it its default
 * size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class DirectDataTool : Base.EntityTool<ConcreteDirectData> {
        public DirectDataTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteDirectData CreateNewEntity() {
            ConcreteDirectData data = new DirectData(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(DirectData))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteDirectData);
        }

        /// <summary>
        /// Reports the model type; it pairs with the diagram type returned by
        /// GetConcreteElementType.
        /// </summary>
        public override Type GetElementType() {
            return typeof(DirectData);
        }
    }
}
