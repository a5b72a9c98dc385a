using System.Collections.Generic;

using ElleRen.Core.Projecting;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.Commands.Switching
{
    /// <summary>
    /// Represents command for changing <see cref="ConcreteDiagramItem.ShowStereotypes"/>
    /// property.
    /// </summary>
    public class StereotypesSwitchCommand : GroupSwitchCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StereotypesSwitchCommand"/> class.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <param name="turnOn"><c>true</c> if should turn on selected property,
        /// <c>false</c> otherwise.</param>
        public StereotypesSwitchCommand(List<IConcreteDiagramElement> items, bool turnOn)
            : base(items, turnOn)
        {
        }
        /// <summary>
        /// Executes this command.
        /// </summary>
        /// <returns></returns>
        public override Command Execute()
        {
            // Cleared first so Redo can run Execute again without hitting a duplicate key.
            this.savedValues.Clear();
            foreach (IConcreteDiagramElement item in Items.Items)
            {
                // Remembers each item's own previous value, so Undo restores mixed on/off states
                // exactly.
                savedValues.Add(item, item.AreStereotypesDisplayed);
                item.ShowStereotypes = this.turnOn;
            }
            return this;
        }

        /// <summary>
        /// Reverts the <see cref="StereotypesSwitchCommand"/>'s Execute method.
        /// </summary>
        public override void Undo()
        {
            // Each item must have been recorded by Execute; an unseen item makes the dictionary
            // lookup throw.
            foreach (IConcreteDiagramElement item in Items.Items)
            {
                item.ShowStereotypes = this.savedValues[item];
            }
        }
        /// <summary>
        /// Calls the <see cref="StereotypesSwitchCommand"/> Execute method.
        /// </summary>
        public override void Redo()
        {
            Execute();
        }
    }
}
