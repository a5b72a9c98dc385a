namespace ElleRen.Core.Generation.TemplateEvaluating
{
    /// <summary>
    /// The value that one step of a command gave, with the rest of the command (the prefixes that
    /// are still to be evaluated on that value).
    /// </summary>
    public class EvaluationResult
    {
        /// <summary>
        /// The value; <see cref="NotEvaluated.Value"/> when the step did not know the prefix.
        /// </summary>
        public object Value { get; }

        public CommandWithParameters RemainingCommand { get; }

        public bool IsEvaluated => !(Value is NotEvaluated);

        public EvaluationResult(object value, CommandWithParameters remainingCommand)
        {
            Value = value;
            RemainingCommand = remainingCommand;
        }
    }

    /// <summary>
    /// Marks a command that an evaluation step did not recognise, as against a null result.
    /// </summary>
    public sealed class NotEvaluated
    {
        public static readonly NotEvaluated Value = new NotEvaluated();

        private NotEvaluated() { }
    }
}
