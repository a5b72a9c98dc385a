/*
 * Marks a command that carries a settable reference to the project it works on.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands.CommandCategories
{
	public interface IProjectItemLifeCycleCommand
	{
		Project Project { get; set; }
	}
}
