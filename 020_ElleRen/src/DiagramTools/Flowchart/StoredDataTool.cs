/*
 * Places flowchart StoredData shapes. CreateNewEntity creates a StoredData model element named by
 * the project's default naming, builds its diagram element with empty bounds and then sizes it to
 * the default.
 */
using System;
using ElleRen.Canvas;
using ElleRen.Core.DiagramItems.Flowchart;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramTools.Flowchart {
    public class StoredDataTool : Base.EntityTool<ConcreteStoredData> {
        public StoredDataTool(CanvasProcessor canvas)
            : base(canvas) {
        }

        public override ConcreteStoredData CreateNewEntity() {
            ConcreteStoredData data = new StoredData(this.Canvas.Project, this.Canvas.Project.GetDefaultName(typeof(StoredData))).CreateTypedDiagramElement(RectangleF.Empty);
            data.SetDefaultSize();
            return data;
        }

        public override Type GetConcreteElementType() {
            return typeof(ConcreteStoredData);
        }

        /// <summary>
        /// Reports the model type that goes with the ConcreteStoredData diagram type.
        /// </summary>
        public override Type GetElementType() {
            return typeof(StoredData);
        }
    }
}
