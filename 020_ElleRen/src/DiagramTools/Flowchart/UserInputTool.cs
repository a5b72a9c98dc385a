/*
 * Places flowchart UserInput shapes. CreateNewEntity builds a UserInput model element with the
 * project's default name, makes the diagram element from empty bounds and applies the default
 * size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class UserInputTool : Base.EntityTool<ConcreteUserInput> {
        public UserInputTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteUserInput CreateNewEntity() {
            ConcreteUserInput data = new UserInput(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(UserInput))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteUserInput);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteUserInput diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(UserInput);
        }
    }
}
