using System.Collections.Generic;
using ElleRen.Commands;
using ElleRen.DiagramItems;
using ElleRen.Commands.CommandCategories;
using ElleRen.DiagramItems.Concrete;
using ElleRen.DiagramItems.UmlObjects;

#pragma warning disable 1591
namespace ElleRen.Commands.SwitchCommands
{
    /// <summary>
    /// Command that can show or hides attributes in <see cref="ConcreteUmlClass"/> objects.
    /// </summary>
    /// <example>
    /// The following example shows how you can include AttributesSwitchCommand in the your command manager.
    ///<code lang="cs" title="Add AttributesSwitchCommand to command manager">
    ///List&lt;IDiagramItem> items = DiagramInformation.SelectedDiagramItems.Items; //get selected items
    ///AttributesSwitchCommand command = new AttributesSwitchCommand(items, true);    //create command
    ///CommandManager.AddCommand(command);                                           //execute and add to buffer
    ///</code>
    ///</example>
///<criterionref id="CRL-UUC-DC"/>
    public class AttributesSwitchCommand : GroupSwitchCommand
    {
        public AttributesSwitchCommand(List<ConcreteDiagramItem> items, bool turnOn) : base(items, turnOn) { }

        /// <summary>
        /// The previous flags are cleared and recaptured on every run, so redo records the state
        /// just before it and undo always returns to that state.
        /// </summary>
        public override Command Execute()
        {
            savedValues.Clear();
            foreach (var di in this.Items.Items)
            {
                if (di is ConcreteUmlClass)
                {
                    ConcreteUmlClass cuc = (ConcreteUmlClass)di;
                    savedValues.Add(cuc, cuc.ShowAttributes);
                    cuc.ShowAttributes = turnOn;
                }
            }
            return this;
        }

        /// <summary>
        /// Only classes recorded during execute are read here; the same type filter guarantees that
        /// each one has an entry.
        /// </summary>
        public override void Undo()
        {
            foreach (var di in this.Items.Items)
            {
                if (di is ConcreteUmlClass)
                {
                    ConcreteUmlClass cuc = (ConcreteUmlClass)di;
                    cuc.ShowAttributes = savedValues[di];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
#pragma warning restore 1591
