/*
 * Sets whether a diagram's frame is shown as an undoable command, remembering the previous
 * setting.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Diagrams;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ShowDiagramFrameCommand : ChangeTrackedCommand
    {
        /// <summary>
        /// Both values are nullable, and null is stored and restored just like true or false.
        /// </summary>
        bool? oldFrameVisibility;
        bool? newFrameVisibility;

        Diagram diagram;

        public Diagram Diagram
        {
            get { return diagram; }
        }

        public ShowDiagramFrameCommand(Diagram diagram, bool? visible)
            : base(diagram)
        {
            this.diagram = diagram;
            this.newFrameVisibility = visible;
        }

        protected override void SpecificExecute()
        {
            oldFrameVisibility = Diagram.ShowFrame;
            Diagram.ShowFrame = newFrameVisibility;
        }

        protected override void SpecificUndo()
        {
            Diagram.ShowFrame = oldFrameVisibility;
        }

        /// <summary>
        /// Redo reruns execute, which rereads the setting that undo put back.
        /// </summary>
        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
