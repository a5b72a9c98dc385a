/*
 * Common base for drawing tools: it forces StartDefaultFieldEditing to false for all subclasses
 * and otherwise passes its constructor and MouseUp straight to DiagramItemTool.
 */
using System.Windows.Forms;
using ElleRen.Core;
using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.DiagramItems.Drawing;
using ElleRen.Properties;
using ElleRen.Core.Commands;

namespace ElleRen.DiagramTools.DrawingTools
{
    public abstract class DrawingTool : DiagramItemTool
    {
        /// <summary>
        /// Returns false for every drawing tool, whatever the base class would report.
        /// </summary>
        public override bool StartDefaultFieldEditing
        {
            get { return false; }
        }

        public DrawingTool(SimDiagramControl control)
            : base(control)
        {
            
        }

        public override void MouseUp(EnhancedMouseEventArgs e)
        {            
            base.MouseUp(e);
        }
    }
}
