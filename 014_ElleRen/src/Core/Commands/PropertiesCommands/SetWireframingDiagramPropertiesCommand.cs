/*
 * Changes a wireframing diagram's minimum and maximum width as an undoable command. Execute
 * records the current widths before overwriting them, undo puts the recorded pair back, and redo
 * reapplies the requested pair, each followed by a layout refresh. Undo depends on execute having
 * run first, since the old widths are recorded only there.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Diagrams.Wireframing;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetWireframingDiagramPropertiesCommand : ChangeTrackedCommand
    {
        int oldMinimumWidth;
        int newMinimumWidth;
        int oldMaximumWidth;
        int newMaximumWidth;

        WireframingDiagram diagram;
        public WireframingDiagram Diagram
        {
            get { return diagram; }
        }

        public SetWireframingDiagramPropertiesCommand(WireframingDiagram diagram, int newMinimumWidth, int newMaximumWidth)
            : base(diagram)
        {
            this.diagram = diagram;
            this.newMinimumWidth = newMinimumWidth;
            this.newMaximumWidth = newMaximumWidth;
        }

        protected override void SpecificExecute()
        {
            oldMinimumWidth = Diagram.MinimumWidth;
            Diagram.MinimumWidth = newMinimumWidth;

            oldMaximumWidth = Diagram.MaximumWidth;
            Diagram.MaximumWidth = newMaximumWidth;

            Diagram.RefreshLayout();
        }

        protected override void SpecificUndo()
        {
            Diagram.MinimumWidth = oldMinimumWidth;
            Diagram.MaximumWidth = oldMaximumWidth;
            Diagram.RefreshLayout();
        }

        protected override void SpecificRedo()
        {
            // Redo skips re-reading the diagram, so the old widths captured on the first execute
            // stay valid across repeated undo and redo cycles.
            Diagram.MinimumWidth = newMinimumWidth;
            Diagram.MaximumWidth = newMaximumWidth;
            Diagram.RefreshLayout();
        }
    }
}
