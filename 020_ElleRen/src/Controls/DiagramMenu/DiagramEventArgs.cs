/*
 * Event data carrying one diagram, which DiagramMenu passes on through DiagramSelected and uses to
 * navigate.
 */
#region Using Directives

using System;

#endregion

namespace ElleRen.Controls.DiagramMenu
{
    public class DiagramEventArgs : EventArgs
    {
        #region Diagram

        private Core.Projecting.Diagram diagram;
        public Core.Projecting.Diagram Diagram
        {
            get { return diagram; }
        }

        #endregion

        public DiagramEventArgs(Core.Projecting.Diagram diagram)
        {
            this.diagram = diagram;
        }    }
}
