using System;
using ElleRen.Commands;
using ElleRen.Projecting;
using ElleRen.Visualisation;
using ElleRen.Strings;

namespace ElleRen.DiagramItems.Drawing {
    /// <summary>
    /// Base for freehand drawing shapes. It has no model element, so it builds its own
    /// AbstractShapeItem carrying the given uid.
    /// </summary>
    [Serializable]
    public abstract class DrawingItem : ConcreteDiagramItem {
        public override string TypeName {
            get { return "drawing"; }
        }

        /// <summary>
        /// Style comes from the shape item created in the constructor, so DiagramItem must be set
        /// before Style is read.
        /// </summary>
        public override ItemStyle Style {
            get {
                return DiagramItem.Style;
            }
        }

        protected DrawingItem() {
            
        }

        public DrawingItem(string uid, string name) : base(null) {
            Name = name;
            DiagramItem = new AbstractShapeItem(name, uid);
        }
    }
}
