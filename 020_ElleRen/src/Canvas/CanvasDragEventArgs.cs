/*
 * Describes one drag on the canvas: the dragged object, a separately stored Type, and four
 * independent flags for copy, move, scroll and link, all false unless set.
 */
using System;

namespace ElleRen.Canvas
{
    public class CanvasDragEventArgs
    {
        private bool copy = false;
        public bool Copy { get { return copy; } set { copy = value; } }

        private bool move = false;
        public bool Move { get { return move; } set { move = value; } }

        private bool scroll = false;
        public bool Scroll { get { return scroll; } set { scroll = value; } }

        private bool link = false;
        public bool Link { get { return link; } set { link = value; } }

        private object draggedObject;
        public object DraggedObject { get { return draggedObject; } set { draggedObject = value; } }

        private Type type;
        /// <summary>
        /// Type is not derived from DraggedObject, so it can name a type other than the object's
        /// own.
        /// </summary>
        public Type Type { get { return type; } set { type = value; } }

        public CanvasDragEventArgs()
        { }

        /// <summary>
        /// The optional flags run copy, move, link, scroll, which is not the field order, so
        /// positional callers must follow this order.
        /// </summary>
        public CanvasDragEventArgs(object draggedObject, Type type, bool copy = false,
            bool move = false, bool link = false, bool scroll = false)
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
