/*
 * Creates UML interaction operands. CreateNewEntity builds the UmlInteractionOperand with the
 * project's default name and an empty third argument. It wraps that object by calling the
 * ConcreteUmlInteractionOperand constructor directly, not CreateTypedDiagramElement, then applies
 * the default size. The type methods report the model type and the element type.
 */
using System;
using ElleRen.DiagramTools.Base;
using ElleRen.Core.DiagramItems.UmlObjects;
using ElleRen.Canvas;
namespace ElleRen.DiagramTools.Uml
{
    public class InteractionOperandTool : EntityTool<ConcreteUmlInteractionOperand>
    {
        public InteractionOperandTool(CanvasProcessor canvas)
            : base(canvas)
        {
        }

        public override ConcreteUmlInteractionOperand CreateNewEntity()
        {
            ConcreteUmlInteractionOperand item = new ConcreteUmlInteractionOperand(
                new UmlInteractionOperand(Canvas.Project, Canvas.Project.GetDefaultName(typeof(UmlInteractionOperand)), ""));
            item.SetDefaultSize();
            return item;
        }

        public override Type GetElementType()
        {
            return typeof(UmlInteractionOperand);
        }

        public override Type GetConcreteElementType()
        {
            return typeof(ConcreteUmlInteractionOperand);
        }
    }
}
