using System;
using System.Drawing.Drawing2D;
using System.Xml.Linq;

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
        /// The text written in the shape; saved by SaveDrawingItemCommon.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Writes what all drawing shapes have (the text) into the element being written.
        /// </summary>
        protected void SaveDrawingItemCommon(SimXmlWriter sxw) {
            if (!string.IsNullOrEmpty(Text))
                sxw.Writer.WriteElementString("text", Text);
        }

        /// <summary>
        /// Reads what SaveDrawingItemCommon wrote into the given element (none for a null one).
        /// </summary>
        protected void LoadDrawingCommonDetails(XElement elem) {
            Text = elem?.Element("text")?.Value;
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
