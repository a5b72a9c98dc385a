/*
 * Grows a combined fragment by a fixed band and fills the band with a new, empty interaction
 * operand owned by the fragment's model. The fragment's bounds before the change are saved, so
 * redo rebuilds the grown size from them and undo puts them back. No diagram control is passed to
 * the base, so this command starts no editing.
 */
using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds an operand to a combined fragment: the fragment grows downward and the new operand
    /// takes the added band, across the fragment's width. Undo takes the operand away and gives the
    /// fragment its old size.
    /// </summary>
    public class AddInteractionOperandCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand, IProjectTreeChangeCommand
    {
        /// <summary>
        /// Height of each added band. A fragment at Y 100 with height 120 gets an operand at Y 220
        /// and grows to height 180.
        /// </summary>
        private const float OperandHeight = 60;
        private readonly ConcreteUmlFragment fragment;
        private RectangleF oldBounds;
        private UmlInteractionOperand operand;

        public ConcreteUmlFragment Fragment => fragment;

        public AddInteractionOperandCommand(ConcreteUmlFragment fragment, Diagram diagram)
            : base(diagram, null)
        {
            this.fragment = fragment;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            oldBounds = fragment.Bounds;
            operand = new UmlInteractionOperand(Diagram.Project, "", "");
            operand.Owner = fragment.ModelElement;
            IConcreteDiagramElement concreteOperand = operand.CreateDiagramElement(
                new RectangleF(oldBounds.X, oldBounds.Bottom, oldBounds.Width, OperandHeight));
            fragment.Bounds = new RectangleF(oldBounds.X, oldBounds.Y, oldBounds.Width, oldBounds.Height + OperandHeight);
            fragment.ModelElement.Operands.Add(operand);
            concreteOperand.Container = fragment;
            AddCreatedElement(concreteOperand);
            return concreteOperand;
        }

        public override void Undo()
        {
            // Base undo runs first, then the operand leaves the model and the fragment returns to
            // its saved bounds. Redo does these steps in reverse order.
            base.Undo();
            fragment.ModelElement.Operands.Remove(operand);
            fragment.Bounds = oldBounds;
        }

        public override void Redo()
        {
            fragment.Bounds = new RectangleF(oldBounds.X, oldBounds.Y, oldBounds.Width, oldBounds.Height + OperandHeight);
            fragment.ModelElement.Operands.Add(operand);
            base.Redo();
        }
    }
}
