/*
 * A context that exposes the command processor it belongs to.
 */
namespace ElleRen.Core.CommandProcessing
{
	public interface IApplicationCommandProcessorContext
	{
		ApplicationCommandProcessor AssociatedProcessor { get; }
	}
}
