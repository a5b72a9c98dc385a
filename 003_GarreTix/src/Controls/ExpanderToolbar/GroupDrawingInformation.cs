/*
 * Mutable holder for one expander group's interaction state: a hover flag plus the buttons
 * currently hovered, under a context action, dragged over, or chosen for a drag combination. Every
 * property is a plain get/set with no checks, and each button reference starts null.
 */
using System.Windows.Forms;

namespace GarreTix.Controls.ExpanderToolbar
{
    public class GroupDrawingInformation
    {
        private bool isHover;   
        private Button hoverButton;
        private Button contextButton;
        private Button dragOverButton;
        private Button dragCombinationButton;

        public bool IsHover
        {
            get { return isHover; }
            set { isHover = value; }
        }
        public Button HoverButton
        {
            get { return hoverButton; }
            set { hoverButton = value; }
        }
        public Button ContextButton
        {
            get { return contextButton; }
            set { contextButton = value; }
        }
        public Button DragOverButton
        {
            get { return dragOverButton; }
            set { dragOverButton = value; }
        }
        public Button DragCombinationButton
        {
            get { return dragCombinationButton; }
            set { dragCombinationButton = value; }
        }
    }
}
