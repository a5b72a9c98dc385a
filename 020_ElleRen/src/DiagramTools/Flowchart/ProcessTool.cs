/*
 * Places flowchart Process shapes. CreateNewEntity creates a Process model element under the
 * project's default name, makes its diagram element from empty bounds and sets the default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class ProcessTool : Base.EntityTool<ConcreteProcess> {
        public ProcessTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteProcess CreateNewEntity() {
            ConcreteProcess p = new Process(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Process))).CreateTypedDiagramElement(RectangleF.Empty);
            p.SetDefaultSize();
            return p;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteProcess);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteProcess diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(Process);
        }
    }
}
