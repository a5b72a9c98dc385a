/*
 * Carries a dragged object, a separately stored Type and four independent drag-effect flags;
 * CanvasDragDropEffectsConverter reads only the flags to build a DragDropEffects value.
 */
using System;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class CanvasDragEventArgs
    {
        private bool copy;
        public bool Copy
        {
            get { return copy; }
            set { copy = value; }
        }

        private bool move;
        public bool Move
        {
            get { return move; }
            set { move = value; }
        }

        private bool scroll;
        public bool Scroll
        {
            get { return scroll; }
            set { scroll = value; }
        }

        private bool link;
        public bool Link
        {
            get { return link; }
            set { link = value; }
        }

        private object draggedObject;
        public object DraggedObject
        {
            get { return draggedObject; }
            set { draggedObject = value; }
        }

        /// <summary>
        /// Kept apart from DraggedObject and never compared with its runtime type, so the two can
        /// disagree or either can be null.
        /// </summary>
        private Type type;
        public Type Type
        {
            get { return type; }
            set { type = value; }
        }

        public CanvasDragEventArgs() { }

        /// <summary>
        /// All flags default to false, so passing only the object and type gives args that convert
        /// to DragDropEffects.None; link comes before scroll here, so passing them by name avoids
        /// swapping them.
        /// </summary>
        public CanvasDragEventArgs(object draggedObject, Type type, bool copy = false, bool move = false, bool link = false, bool scroll = false)
            : this()
        {
            this.draggedObject = draggedObject;
            this.type = type;
            this.copy = copy;
            this.move = move;
            this.link = link;
            this.scroll = scroll;
        }
    }

}
