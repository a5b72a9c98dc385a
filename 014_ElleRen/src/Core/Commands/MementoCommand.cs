using System;
using ElleRen.Core.Commands.Mementos;

namespace ElleRen.Core.Commands
{
    /// <summary>
    /// Command that undoes by swapping the originator's state with a saved memento.
    /// </summary>
    public abstract class MementoCommand : Command
    {
        protected Memento memento;

        public IMultiMementoOriginator MementoOriginator
        {
            get { return (IMultiMementoOriginator)Parameter; }
        }

        public MementoCommand(IMultiMementoOriginator mementoOriginator)
            : base(mementoOriginator)
        {
        }

        /// <summary>
        /// Captures the originator's state; subclasses call it before they change anything.
        /// </summary>
        public override Command Execute()
        {
            memento = MementoOriginator.GetMementoFor(this);
            return this;
        }

        /// <summary>
        /// Takes the other command's memento, the state from before the merged run.
        /// </summary>
        public override void CumulateWith(GarreTix.Common.Commands.Command command)
        {
            base.CumulateWith(command);
            if (command is MementoCommand mementoCommand)
                this.memento = mementoCommand.memento;
            else
                throw new ArgumentException("Only MementoCommand can be cumulated with this command.");
        }

        public override void Undo()
        {
            SwapMemento();
        }

        public override void Redo()
        {
            SwapMemento();
        }

        /// <summary>
        /// Saves the current state, restores the memento and keeps the saved state for the way back.
        /// </summary>
        private void SwapMemento()
        {
            Memento current = MementoOriginator.GetMementoFor(this);
            if (memento is IGroupMemento groupMemento)
                MementoOriginator.SetMemento(groupMemento);
            else
                MementoOriginator.SetMemento(memento);
            memento = current;
        }
    }
}
