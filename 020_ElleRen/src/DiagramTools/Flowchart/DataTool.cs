/*
 * Places flowchart Data shapes. CreateNewEntity builds a Data model element named with the
 * project's default name, turns it into a diagram element with empty bounds and then applies its
 * default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class DataTool : Base.EntityTool<ConcreteData> {
        public DataTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteData CreateNewEntity() {
            ConcreteData data = new Data(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Data))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteData);
        }

        /// <summary>
        /// Reports the model type so the base tool can tell which element kind this tool creates.
        /// </summary>
        public override Type GetElementType() {
            return typeof(Data);
        }
    }
}
