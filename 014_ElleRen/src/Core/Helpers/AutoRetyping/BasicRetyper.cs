/*
 * Applies a type change to a single field or element and returns a memento captured before the
 * change. Each overload wraps its argument in a one-item list so it can reuse the list-based
 * SaveState of the matching memento class.
 */
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting.Types;

namespace ElleRen.Core.Helpers.AutoRetyping
{
    public class BasicRetyper
    {
        public static BasicMemento Retype(IMultiTypedField field, UmlType type)
        {
            List<IMultiTypedField> fieldList = new List<IMultiTypedField>() { field };
            // State is saved before the loop, so the memento holds the types as they were.
            MultiRetypingMemento memento = MultiRetypingMemento.SaveState(fieldList);

            // A multi-typed field has the type toggled rather than set. For example, a field typed
            // {A, B} retyped with B ends as {A}, and retyped with C ends as {A, B, C}.
            foreach (var item in fieldList)
            {
                if (item.Types.Contains(type))
                {
                    item.RemoveType(type);
                }
                else
                {
                    item.AddType(type);
                }
            }

            return memento;
        }

        public static BasicMemento Retype(ITypedField field, UmlType type)
        {
            List<ITypedField> fieldList = new List<ITypedField>() { field };
            RetypingMemento memento = RetypingMemento.SaveState(fieldList);

            foreach (var item in fieldList)
            {
                // A single-typed field or element simply has its one type replaced.
                item.Type = type;
            }

            return memento;
        }

        public static BasicMemento Retype(IUmlTypedElement element, UmlType type)
        {
            List<IUmlTypedElement> fieldList = new List<IUmlTypedElement>() { element };
            RetypingMemento memento = RetypingMemento.SaveState(fieldList);

            foreach (var item in fieldList)
            {
                item.Type = type;
            }

            return memento;
        }
    }
}
