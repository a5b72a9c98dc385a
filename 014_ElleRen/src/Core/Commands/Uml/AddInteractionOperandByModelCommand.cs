using System.Drawing;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.ContextCommands;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Uml
{
    /// <summary>
    /// Shows an operand of a fragment's model (one added in the fragment's properties) in the
    /// fragment shape: the shape grows by an operand's height at its bottom and the operand's shape
    /// fills that strip; the operand joins the model's operands when they lack it. Undo takes the
    /// shape away and gives the fragment its former bounds.
    /// </summary>
    public class AddInteractionOperandByModelCommand : DiagramCreationCommand, IDiagramItemLifeCycleCommand, ICreationCommand
    {
        private const float OperandHeight = 60;
        private readonly ConcreteUmlFragment fragment;
        private readonly UmlInteractionOperand operand;
        private RectangleF oldBounds;
        private bool addedToModel;

        public ConcreteUmlFragment Fragment => fragment;

        public UmlInteractionOperand Operand => operand;

        public AddInteractionOperandByModelCommand(ConcreteUmlFragment fragment, UmlInteractionOperand operand, Diagram diagram)
            : base(diagram, null)
        {
            this.fragment = fragment;
            this.operand = operand;
        }

        protected override IConcreteDiagramElement SpecificExecute()
        {
            oldBounds = fragment.Bounds;
            operand.Owner = fragment.ModelElement;
            addedToModel = !fragment.ModelElement.Operands.Contains(operand);
            IConcreteDiagramElement concreteOperand = operand.CreateDiagramElement(
                new RectangleF(oldBounds.X, oldBounds.Bottom, oldBounds.Width, OperandHeight));
            GrowFragment();
            concreteOperand.Container = fragment;
            AddCreatedElement(concreteOperand);
            return concreteOperand;
        }

        private void GrowFragment()
        {
            fragment.Bounds = new RectangleF(oldBounds.X, oldBounds.Y, oldBounds.Width, oldBounds.Height + OperandHeight);
            if (addedToModel)
                fragment.ModelElement.Operands.Add(operand);
        }

        public override void Undo()
        {
            base.Undo();
            if (addedToModel)
                fragment.ModelElement.Operands.Remove(operand);
            fragment.Bounds = oldBounds;
        }

        public override void Redo()
        {
            GrowFragment();
            base.Redo();
        }
    }
}
