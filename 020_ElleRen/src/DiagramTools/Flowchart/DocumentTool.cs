/*
 * Places flowchart Document shapes. CreateNewEntity builds a Document model element named by the
 * project's default naming, makes its diagram element with empty bounds and then sizes it to the
 * default.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class DocumentTool : Base.EntityTool<ConcreteDocument> {
        public DocumentTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteDocument CreateNewEntity() {
            ConcreteDocument d = new Document(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(Document))).CreateTypedDiagramElement(RectangleF.Empty);
            d.SetDefaultSize();
            return d;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteDocument);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteDocument diagram type above.
        /// </summary>
        public override Type GetElementType() {
            return typeof(Document);
        }
    }
}
