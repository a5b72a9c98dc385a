/*
 * Places flowchart StartEndSymbol shapes. CreateNewEntity builds a StartEndSymbol model element
 * with the project's default name, derives a diagram element from empty bounds and applies its
 * default size.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class StartEndSymbolTool : Base.EntityTool<ConcreteStartEndSymbol> {
        public StartEndSymbolTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteStartEndSymbol CreateNewEntity() {
            ConcreteStartEndSymbol data = new StartEndSymbol(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(StartEndSymbol))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteStartEndSymbol);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteStartEndSymbol diagram type above.
        /// </summary>
        public override Type GetElementType() {
            return typeof(StartEndSymbol);
        }
    }
}
