using System;
using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
    /// <summary>
    /// Event data that carries the diagram an event refers to; the diagram is fixed at construction
    /// because the setter is private.
    /// </summary>
    public class DiagramEventArgs : EventArgs
    {
        Diagram diagram;
        /// <summary>
        /// Gets the diagram related to the event.
        /// </summary>
        public Diagram Diagram
        {
            get { return diagram; }
            private set { diagram = value; }
        }

        public DiagramEventArgs(Diagram diagram)
        {
            Diagram = diagram;
        }
    }
}
