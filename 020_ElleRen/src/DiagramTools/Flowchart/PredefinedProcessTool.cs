/*
 * Places flowchart PredefinedProcess shapes. CreateNewEntity builds a PredefinedProcess model
 * element named with the project's default name, creates the diagram element with empty bounds and
 * then gives it its default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class PredefinedProcessTool : Base.EntityTool<ConcretePredefinedProcess> {
        public PredefinedProcessTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcretePredefinedProcess CreateNewEntity() {
            ConcretePredefinedProcess predefinedProcess = new PredefinedProcess(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(PredefinedProcess))).CreateTypedDiagramElement(RectangleF.Empty);
            predefinedProcess.SetDefaultSize();
            return predefinedProcess;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcretePredefinedProcess);
        }

        /// <summary>
        /// Reports the model type; GetConcreteElementType above reports the matching diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(PredefinedProcess);
        }
    }
}
