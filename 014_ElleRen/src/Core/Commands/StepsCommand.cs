namespace ElleRen.Core.Commands
{
    /// <summary>
    /// A command whose work is a series of other commands, which it builds when it first runs (from
    /// the state at that time); undo and redo go to that series.
    /// </summary>
    public abstract class StepsCommand : Command
    {
        private CombinedCommand steps;

        protected StepsCommand(object parameter)
            : base(parameter)
        {
        }

        protected abstract CombinedCommand BuildSteps();

        public override Command Execute()
        {
            steps = BuildSteps();
            steps.Execute();
            return this;
        }

        public override void Undo()
        {
            steps.Undo();
        }

        public override void Redo()
        {
            steps.Redo();
        }
    }
}
