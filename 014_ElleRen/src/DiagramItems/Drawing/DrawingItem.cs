using System;
using System.Drawing.Drawing2D;

using ElleRen.Core.Projecting;
using ElleRen.Core.ProjectXml;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramRendering;
using ElleRen.Core.Commands.Mementos;
using GarreTix.Common.Drawing;

namespace ElleRen.Core.DiagramItems.Drawing {
    /// <summary>
    /// Base for freehand drawing shapes. It has no model element, so it builds its own
    /// AbstractShapeItem carrying the given uid; its style is that item's unless it has its own.
    /// </summary>
    [Serializable]
    public abstract class DrawingItem : ConcreteDiagramElement {
        public override string TypeName {
            get { return "drawing"; }
        }

        protected DrawingItem() {
            
        }

        public DrawingItem(Project project, string uid, string name) : base(new AbstractShapeItem(project, name, uid)) {
            Name = name;
        }

        /// <summary>
        /// The outline of the shape; by default its bounds.
        /// </summary>
        public virtual GraphicsPath GetGraphicsPath() {
            GraphicsPath path = new GraphicsPath();
            path.AddRectangle(Bounds);
            return path;
        }
    }
}
