/*
 * Applies one new value to a set of diagram elements, with undo. Execute reads each element's
 * current value into oldValues through GetValue, then calls Redo, which writes the new value
 * through SetValue and marks each element as changed. Undo writes the saved values back the same
 * way. GetValue must therefore return the value that SetValue writes.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Sets one value of diagram elements; the values they had are read when the command runs, and
    /// undo puts them back. A subclass names the value through GetValue and SetValue.
    /// </summary>
    public abstract class ChangeElementsValueCommand<T> : Command
    {
        private readonly List<IConcreteDiagramElement> elements;
        private readonly T newValue;
        /// <summary>
        /// Keyed by element, so an element listed twice gets one entry. Both reads happen before
        /// any write, so that entry still holds the value from before the command.
        /// </summary>
        private readonly Dictionary<IConcreteDiagramElement, T> oldValues = new Dictionary<IConcreteDiagramElement, T>();

        public List<IConcreteDiagramElement> Elements
        {
            get { return elements; }
        }

        protected ChangeElementsValueCommand(List<IConcreteDiagramElement> elements, T value)
            : base(elements)
        {
            // The command works on its own copy of the list, so adding to or removing from the
            // caller's list later does not change which elements undo and redo touch.
            this.elements = new List<IConcreteDiagramElement>(elements);
            newValue = value;
        }

        protected abstract T GetValue(IConcreteDiagramElement element);

        protected abstract void SetValue(IConcreteDiagramElement element, T value);

        public override Command Execute()
        {
            // Cleared so that running Execute again records only the values read on that run.
            oldValues.Clear();
            foreach (IConcreteDiagramElement element in elements)
                oldValues[element] = GetValue(element);
            Redo();
            return this;
        }

        public override void Undo()
        {
            foreach (var (element, value) in oldValues)
            {
                SetValue(element, value);
                // Each element is marked as changed right after its value is written, both on undo
                // and on redo.
                element.MarkAsChanged();
            }
        }

        public override void Redo()
        {
            foreach (IConcreteDiagramElement element in elements)
            {
                SetValue(element, newValue);
                element.MarkAsChanged();
            }
        }
    }
}
