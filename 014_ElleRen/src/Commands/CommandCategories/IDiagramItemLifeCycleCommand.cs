/*
 * Marks a command that carries a settable reference to the diagram it works on.
 */
using ElleRen.Projecting;

namespace ElleRen.Commands.CommandCategories
{
	interface IDiagramItemLifeCycleCommand
	{
		Diagram Diagram { get; set; }
	}
}
