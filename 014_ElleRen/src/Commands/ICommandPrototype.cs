/*
 * Contract with two members, each returning a Command: a fresh instance, or the result of Execute.
 */
namespace ElleRen.Commands
{
	public interface ICommandPrototype
	{
		Command GetNewInstance();
		Command Execute();
	}
}
