using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Layouts;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Layout
{
    /// <summary>
    /// Lays the given elements out with a layout maker; undo puts each element back where it was.
    /// </summary>
    public class LayoutCommand : Command
    {
        private readonly List<IConcreteDiagramElement> elements;
        private readonly LayoutMaker layoutMaker;
        private readonly Dictionary<IConcreteDiagramElement, LocationSizeMemento> savedBounds = new Dictionary<IConcreteDiagramElement, LocationSizeMemento>();

        public LayoutCommand(List<IConcreteDiagramElement> elements, LayoutMaker layoutMaker)
            : this(elements, layoutMaker, null)
        {
        }

        /// <summary>
        /// parameter is handed to the command's callback.
        /// </summary>
        public LayoutCommand(List<IConcreteDiagramElement> elements, LayoutMaker layoutMaker, object parameter)
            : base(parameter)
        {
            this.elements = elements;
            this.layoutMaker = layoutMaker;
        }

        public override Command Execute()
        {
            // The mementos are taken again on every run, so Redo lays out the current state.
            savedBounds.Clear();
            foreach (IConcreteDiagramElement element in elements)
            {
                savedBounds[element] = element.GetLayoutMemento(null);
            }
            layoutMaker.ApplyLayout(elements);
            return this;
        }

        public override void Undo()
        {
            foreach (var item in savedBounds)
            {
                ((IMultiMementoOriginator)item.Key).SetMemento(item.Value);
            }
        }

        public override void Redo()
        {
            Execute();
        }

        public override string ToString()
        {
            return "Auto Layout";
        }
    }
}
