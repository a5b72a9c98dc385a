using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.DiagramItems.Uml
{
    /// <summary>
    /// Keeps the type of a typed UML element, so a change of type can be undone.
    /// </summary>
    public class TypedElementMemento : BasicMemento
    {
        private readonly IUmlTypedElement element;
        private readonly UmlType type;

        public TypedElementMemento(IUmlTypedElement element)
        {
            this.element = element;
            type = element.Type;
        }

        public override void RestoreState()
        {
            element.Type = type;
        }
    }
}
