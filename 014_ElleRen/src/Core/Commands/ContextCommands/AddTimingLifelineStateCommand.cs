/*
 * Creates one numbered lifeline state and adds it to the lifeline through SpecificRedo. It then
 * invalidates the layout of every drawn instance of that lifeline. The diagram is only kept and
 * exposed as a property, and no editor is notified.
 */
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.DiagramItems.Uml.Timing;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.ContextCommands
{
    /// <summary>
    /// Adds a new state, numbered after the lifeline's others, to a timing lifeline; undo removes
    /// it again.
    /// </summary>
    public class AddTimingLifelineStateCommand : ChangeTrackedCommand
    {
        private readonly UmlTimingLifeline lifeline;
        private readonly Diagram diagram;
        private UmlLifelineState createdState;

        public UmlTimingLifeline Lifeline => lifeline;

        public Diagram Diagram => diagram;

        public UmlLifelineState CreatedState => createdState;

        public AddTimingLifelineStateCommand(UmlTimingLifeline lifeline, Diagram diagram)
            : base(lifeline)
        {
            this.lifeline = lifeline;
            this.diagram = diagram;
        }

        protected override void SpecificExecute()
        {
            // With two states the new one is "State3".
            createdState = new UmlLifelineState("State" + (lifeline.States.Count + 1));
            // Execute shares the add and relayout with redo, so both give the same result.
            SpecificRedo();
        }

        protected override void SpecificUndo()
        {
            // Undo removes this same state object, not one found by name.
            lifeline.RemoveState(createdState);
            lifeline.InvalidateLayoutOfAllInstances();
        }

        protected override void SpecificRedo()
        {
            lifeline.AddState(createdState);
            lifeline.InvalidateLayoutOfAllInstances();
        }
    }
}
