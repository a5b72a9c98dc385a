/*
 * Sets a UML diagram's return type as an undoable command, keeping the previous type for undo.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Diagrams.UmlDiagrams;

namespace ElleRen.Core.Commands.PropertiesCommands
{
    public class ChangeDiagramReturnTypeCommand : ChangeTrackedCommand
    {
        UmlType newType;
        UmlType oldType;

        UmlDiagram diagram;

        public UmlDiagram Diagram
        {
            get { return diagram; }
        }

        public ChangeDiagramReturnTypeCommand(UmlDiagram diagram, UmlType type)
            : base(diagram)
        {
            this.diagram = diagram;
            this.newType = type;
        }

        /// <summary>
        /// The old type is read at each execute. Redo runs this again after undo has restored that
        /// type, so oldType keeps the same value.
        /// </summary>
        protected override void SpecificExecute()
        {
            oldType = Diagram.ReturnType;
            Diagram.ReturnType = newType;
        }

        protected override void SpecificUndo()
        {

            Diagram.ReturnType = oldType;
        }

        protected override void SpecificRedo()
        {
            SpecificExecute();
        }
    }
}
