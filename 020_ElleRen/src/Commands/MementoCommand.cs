/*
 * Serves as the base for commands whose undo and redo work by swapping whole state snapshots with
 * the originator passed as the parameter. Execute records a snapshot before the subclass changes
 * anything. Undo and Redo each save the current state, restore the stored one and keep the saved
 * one, so they must alternate.
 */
using System;
using ElleRen.Commands.CommandCategories;
using ElleRen.Commands.Groups;
using ElleRen.Projecting;
using ElleRen.Commands.Mementos;

namespace ElleRen.Commands
{
    public abstract class MementoCommand : Command
    {
        protected Memento memento;
        public IMultiMementoOriginator MementoOriginator
        {
            get { return (IMultiMementoOriginator)Parameter; }
        }
        public MementoCommand(IMultiMementoOriginator mementoOriginator) : base(mementoOriginator)
        {
        }
        public override Command Execute()
        {
            memento = MementoOriginator.GetMementoFor(this);
            return this;
        }
        internal override void CumulateWith(Command command)
        {
            base.CumulateWith(command);
            // Cumulating adopts the other command's snapshot in place of this one; any other
            // command type is rejected with ArgumentException.
            if (command is MementoCommand)
            {
                memento = ((MementoCommand)command).memento;
            }
            else
            {
                throw new ArgumentException("Only MementoCommand can be cumulated with this command.");
            }
        }
        public override void Undo()
        {
            Memento retMemento = MementoOriginator.GetMementoFor(this);
            // The cast makes the compiler pick the SetMemento overload for group snapshots.
            if(memento is IGroupMemento) {
                MementoOriginator.SetMemento((IGroupMemento) memento);
            } else {
                MementoOriginator.SetMemento(memento);
            }
            memento = retMemento;
        }
        public override void Redo()
        {
            Memento retMemento = MementoOriginator.GetMementoFor(this);
            if(memento is IGroupMemento) {
                MementoOriginator.SetMemento((IGroupMemento) memento);
            } else {
                MementoOriginator.SetMemento(memento);
            }
            memento = retMemento;
        }
    }
}
