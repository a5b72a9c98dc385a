using ElleRen.Core.Projecting;

namespace ElleRen.DiagramControl
{
	/// <summary>
	/// What a drop builds: the command, not yet run, and the element that it places (null when the
	/// drop only changes an element that stands already). 020's DropCommandBuilder.cs holds the same
	/// class beside an older TransitionGenerator and so stays out of the build.
	/// </summary>
	public class ElementDropResult(Command command, IConcreteDiagramElement createdElement)
	{
		public Command Command { get; set; } = command;
		public IConcreteDiagramElement CreatedElement { get; set; } = createdElement;
	}
}
