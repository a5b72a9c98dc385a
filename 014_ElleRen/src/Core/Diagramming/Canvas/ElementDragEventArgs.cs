using System;
using System.Collections.Generic;
using System.Drawing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Diagramming.Canvas
{
    /// <summary>
    /// The elements that the selection tool drags and where on the diagram the pointer is.
    /// </summary>
    public class ElementDragEventArgs : EventArgs
    {
        public ElementDragEventArgs(IList<IConcreteDiagramElement> elements, Point location)
        {
            Elements = elements;
            Location = location;
        }

        public IList<IConcreteDiagramElement> Elements { get; }

        public Point Location { get; }
    }
}
