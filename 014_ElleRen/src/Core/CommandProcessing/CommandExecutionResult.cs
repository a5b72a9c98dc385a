namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// What running a command definition did: the command built and executed (null when none was),
    /// which a caller reads what the command made from.
    /// </summary>
    public class CommandExecutionResult
    {
        public CommandExecutionResult(GarreTix.Common.Commands.Command resultCommand)
        {
            ResultCommand = resultCommand;
        }

        public GarreTix.Common.Commands.Command ResultCommand { get; }
    }
}
