namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// An action of the program (a ribbon button, menu item or shortcut) run in a command context.
    /// The subclass does its work in PerformAction; an action that finishes later (IsAssynchronous)
    /// or through its command's callback (HasCallback) calls ExecutionCompleted itself.
    /// </summary>
    public abstract class ApplicationAction
    {
        private readonly CommandContext context;

        protected ApplicationAction(CommandContext context)
        {
            this.context = context;
        }

        public CommandContext Context
        {
            get { return context; }
        }

        /// <summary>
        /// The action is written into a macro that is being recorded.
        /// </summary>
        public virtual bool IsRecordable
        {
            get { return true; }
        }

        /// <summary>
        /// The action goes on after Perform returns and calls ExecutionCompleted when done.
        /// </summary>
        public virtual bool IsAssynchronous
        {
            get { return false; }
        }

        /// <summary>
        /// The action completes when the callback of the command it builds arrives.
        /// </summary>
        public virtual bool HasCallback
        {
            get { return false; }
        }

        /// <summary>
        /// The action creates a new element, which becomes the context of the actions after it.
        /// </summary>
        public virtual bool IsActionCreator
        {
            get { return false; }
        }

        public void Perform()
        {
            PerformAction();
            if (!IsAssynchronous && !HasCallback)
                ExecutionCompleted();
        }

        /// <summary>
        /// The action's work; subclasses supply it and may call this base first.
        /// </summary>
        protected virtual void PerformAction()
        {
        }

        /// <summary>
        /// The callback of the command that the action built: the action has completed.
        /// </summary>
        protected virtual void ProcessCallback(object result)
        {
            ExecutionCompleted();
        }

        /// <summary>
        /// Called once the action has completed; subclasses add what follows it, such as
        /// navigating to what the action made.
        /// </summary>
        public virtual void ExecutionCompleted()
        {
        }
    }
}
