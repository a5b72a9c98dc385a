/*
 * Sets a UML diagram's frame type as an undoable command, remembering the previous type.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class SetDiagramFrameTypeCommand : ChangeTrackedCommand
    {
        private UmlFrameType oldFrameType;
        private UmlFrameType newFrameType;

        private UmlDiagram diagram;
        public UmlDiagram Diagram
        {
            get { return diagram; }
        }

        public SetDiagramFrameTypeCommand(UmlDiagram diagram, UmlFrameType frameType)
            : base(diagram)
        {
            this.diagram = diagram;
            this.newFrameType = frameType;
        }

        protected override void SpecificExecute()
        {
            // The old value must be read before the assignment, or undo would restore the new
            // type.
            oldFrameType = Diagram.FrameType;
            Diagram.FrameType = newFrameType;
        }

        protected override void SpecificUndo() 
        {
            Diagram.FrameType = oldFrameType;
        }

        /// <summary>
        /// Redo reruns execute. After undo the diagram holds the old type again, so rereading it
        /// gives the same oldFrameType.
        /// </summary>
        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
