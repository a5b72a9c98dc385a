/*
 * Places flowchart InternalStorage shapes. CreateNewEntity creates an InternalStorage model
 * element with the project's default name, builds its diagram element from empty bounds and
 * applies the default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class InternalStorageTool : Base.EntityTool<ConcreteInternalStorage> {
        public InternalStorageTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteInternalStorage CreateNewEntity() {
            ConcreteInternalStorage data = new InternalStorage(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(InternalStorage))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteInternalStorage);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteInternalStorage diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(InternalStorage);
        }
    }
}
