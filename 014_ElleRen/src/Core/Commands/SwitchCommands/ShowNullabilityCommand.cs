/*
 * Sets the nullability display on every ERD entity in a group and stores each entity's former
 * setting for Undo, skipping all other item kinds; Redo runs Execute again.
 */
using System.Collections.Generic;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Switching;
using ElleRen.Core.DiagramItems.ErdItems;

namespace ElleRen.Core.Commands.SwitchCommands
{
    public class ShowNullabilityCommand : GroupThreeSwitchCommand
    {
        /// <summary>
        /// The bool argument is widened to bool? for the base constructor, so this command only
        /// ever sets true or false, never null.
        /// </summary>
        public ShowNullabilityCommand(List<IConcreteDiagramElement> items, bool turnOn) : base(items, turnOn) { }

        public override Command Execute()
        {
            savedValues.Clear();

            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteErdEntity)
                {
                    ConcreteErdEntity concreteErdEntity = (ConcreteErdEntity)item;

                    savedValues.Add(concreteErdEntity, concreteErdEntity.ShowNullability);
                    concreteErdEntity.ShowNullability = value;
                }
            }

            return this;
        }

        public override void Undo()
        {
            foreach (ConcreteDiagramItem item in Items.Items)
            {
                if (item is ConcreteErdEntity)
                {
                    ConcreteErdEntity concreteErdEntity = (ConcreteErdEntity)item;

                    // This needs a prior Execute, because the stored value for each entity is read
                    // back here.
                    concreteErdEntity.ShowNullability = savedValues[item];
                }
            }
        }

        public override void Redo()
        {
            Execute();
        }
    }
}
