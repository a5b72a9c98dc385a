/*
 * Places flowchart Decision shapes. CreateNewEntity makes a Decision model element under the
 * project's default name, creates its diagram element from empty bounds and then sets the default
 * size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class DecisionTool : Base.EntityTool<ConcreteDecision> {
        public DecisionTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteDecision CreateNewEntity() {
            ConcreteDecision d = new Decision(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Decision))).CreateTypedDiagramElement(RectangleF.Empty);
            d.SetDefaultSize();
            return d;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteDecision);
        }

        /// <summary>
        /// Reports the model type; GetConcreteElementType above reports the matching diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(Decision);
        }
    }
}
