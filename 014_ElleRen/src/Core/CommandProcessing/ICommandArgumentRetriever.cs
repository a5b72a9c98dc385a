/*
 * Produces the argument array for a command from the given processor.
 */
namespace ElleRen.Core.CommandProcessing
{
    public interface ICommandArgumentRetriever
    {
        CommandArgument[] RetrieveArguments(ApplicationCommandProcessor processor);
    }
}
