/*
 * Base for commands whose undo and redo swap the originator's state with one stored memento.
 * Execute captures the state before a subclass changes it. Undo and Redo each capture the current
 * state, restore the stored one and keep the captured one, so alternating calls flip between the
 * two states. If Execute captures S0 and then produces S1, Undo restores S0 and stores S1, and
 * Redo restores S1 and stores S0.
 */
using System;
using ElleRen.Commands.Mementos;

namespace ElleRen.Commands
{
    public abstract class MementoCommand : Command
    {
        #region Members

        protected Memento memento;

        #endregion

        #region Properties
        public IMultiMementoOriginator MementoOriginator
        {
            get 
            {
                return (IMultiMementoOriginator)Parameter; 
            }
        }
        #endregion

        #region Constructors/Destructors
        public MementoCommand(IMultiMementoOriginator mementoOriginator)
            : base(mementoOriginator)
        {

        }
        #endregion


        #region Methods

        public override Command Execute()
        {
            memento = MementoOriginator.GetMementoFor(this);
            return this;
        }

        /// <summary>
        /// Merging adopts the other command's memento; any other command type throws
        /// ArgumentException.
        /// </summary>
        public override void CumulateWith(Command command)
        {
            base.CumulateWith(command);

            if (command is MementoCommand)
            {
                this.memento = ((MementoCommand)command).memento;
            }
            else
            {
                throw new ArgumentException("Only MementoCommand can be cumulated with this command.");
            }
        }

        public override void Undo()
        {
            Memento tmpMem = MementoOriginator.GetMementoFor(this);

            // Group mementos go to the IGroupMemento overload of SetMemento.
            if (memento is IGroupMemento)
            {
                MementoOriginator.SetMemento((IGroupMemento)memento);
            }
            else
            {
                MementoOriginator.SetMemento(memento);
            }
            memento = tmpMem;

        }

        public override void Redo()
        {
            Memento tmpMem = MementoOriginator.GetMementoFor(this);

            if (this.memento is IGroupMemento)
            {
                MementoOriginator.SetMemento((IGroupMemento)memento);
            }
            else
            {
                MementoOriginator.SetMemento(memento);
            }

            memento = tmpMem;
        }
        #endregion
    }
}
