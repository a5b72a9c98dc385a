using System;

namespace ElleRen.Commands
{
    /// <summary>
    /// Undoable action; Parameter is the object the command works on. It is a GarreTix command:
    /// its parameter and date are GarreTix's, and GarreTix's stacks read IsCumulative and
    /// CumulateWith through IsAutoCumulative and the GarreTix CumulateWith.
    /// </summary>
    public abstract class Command : ElleRen.Core.Commands.CommandExecution<Command>
    {
        #region Properties
        public override bool IsAutoCumulative
        {
            get { return IsCumulative; }
        }

        public virtual bool IsCumulative
        {
            get
            {
                return false;

            }
        }
        #endregion

        #region Constructors/Destructors
        public Command(object parameter) : base(parameter)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Takes the newer time, so a chain of edits each under 3 s apart keeps merging.
        /// </summary>
        public virtual void CumulateWith(Command command)
        {
            base.CumulateWith(command);
        }

        public sealed override void CumulateWith(GarreTix.Common.Commands.Command command)
        {
            if (command is Command own)
                CumulateWith(own);
            else
                base.CumulateWith(command);
        }

        public new abstract Command Execute();
        public abstract override void Undo();
        public abstract override void Redo();

        protected sealed override Command ExecuteCommand()
        {
            return Execute();
        }
        #endregion


    }
}
