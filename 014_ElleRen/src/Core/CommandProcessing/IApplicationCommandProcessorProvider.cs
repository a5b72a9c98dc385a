/*
 * Supplies the application command processor through a read-only property.
 */
namespace ElleRen.Core.CommandProcessing
{
    public interface IApplicationCommandProcessorProvider
    {
        ApplicationCommandProcessor ApplicationProcessor { get; }
    }
}
