/*
 * Read-only event data naming a diagram element, an optional field of it, and whether editing
 * should begin. All three values are fixed at construction.
 */
using System;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;

namespace ElleRen.Core.Diagramming.Canvas
{
    public class ElementEventArgs : EventArgs
    {
        private IConcreteDiagramElement element;
        public IConcreteDiagramElement Element { get { return element; } }

        private IElementField field;
        public IElementField Field { get { return this.field; } }

        private bool startEditing;
        public bool StartEditing { get { return startEditing; } }

        /// <summary>
        /// Passing only the element leaves Field null and StartEditing true.
        /// </summary>
        public ElementEventArgs(IConcreteDiagramElement element, IElementField field = null, bool startEditing = true)
        {
            this.element = element;
            this.field = field;
            this.startEditing = startEditing;
        }
    }
}
