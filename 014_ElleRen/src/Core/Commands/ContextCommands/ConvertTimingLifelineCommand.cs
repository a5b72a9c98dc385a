/*
 * Swaps a timing lifeline's diagram item for one of the other form. Execute records the old item's
 * container, asks the lifeline for a new item of the target type at the old bounds, and runs
 * Replace. Undo and Redo run Replace in either direction on the same two objects, so Execute must
 * come first to fill newItem and container. The two subclasses differ only in the item they accept
 * and the target type they pass.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Shows a timing lifeline in the other form (state or value timeline): the diagram item is
    /// replaced by one of the other kind with the same lifeline, bounds and container; undo puts
    /// the former item back.
    /// </summary>
    public abstract class ConvertTimingLifelineCommand : Command, IDiagramItemLifeCycleCommand
    {
        /// <summary>
        /// Typed as a state lifeline, yet the value-lifeline subclass passes its item here too, so
        /// this field holds either form.
        /// </summary>
        private readonly ConcreteUmlStateLifeline oldItem;
        private readonly Diagram diagram;
        private readonly TimingLifelineType newType;
        private IConcreteDiagramElement container;
        private IConcreteDiagramElement newItem;

        public Diagram Diagram => diagram;

        public IConcreteDiagramElement NewItem => newItem;

        protected ConvertTimingLifelineCommand(ConcreteUmlStateLifeline item, Diagram diagram, TimingLifelineType newType)
            : base(item)
        {
            this.oldItem = item;
            this.diagram = diagram;
            this.newType = newType;
        }

        public override Command Execute()
        {
            // Taken before Replace runs; Undo and Redo reuse it to nest whichever item they add.
            container = oldItem.Container;
            newItem = oldItem.Lifeline.GetConcreteItem(newType, oldItem.Bounds);
            Replace(oldItem, newItem);
            // Only Execute hands the new item to ProcessCallback; Redo does not.
            ProcessCallback(newItem);
            return this;
        }

        public override void Undo()
        {
            Replace(newItem, oldItem);
        }

        public override void Redo()
        {
            Replace(oldItem, newItem);
        }

        private void Replace(IConcreteDiagramElement removed, IConcreteDiagramElement added)
        {
            // The outgoing item leaves its parent and then the diagram, and the incoming one joins
            // in the reverse order; a null container leaves the added item unnested.
            removed.RemoveFromParent();
            diagram.RemoveElement(removed);
            diagram.AddElement(added);
            added.AddToParent();
            container?.AddNestedElement(added);
        }
    }

    public class ConvertToTimingStateLifelineCommand : ConvertTimingLifelineCommand
    {
        public ConvertToTimingStateLifelineCommand(ConcreteUmlValueLifeline item, Diagram diagram)
            : base(item, diagram, TimingLifelineType.State)
        {
        }
    }

    public class ConvertToTimingValueLifelineCommand : ConvertTimingLifelineCommand
    {
        public ConvertToTimingValueLifelineCommand(ConcreteUmlStateLifeline item, Diagram diagram)
            : base(item, diagram, TimingLifelineType.Value)
        {
        }
    }
}
