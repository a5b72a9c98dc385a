/*
 * Changes a diagram's background type and two colors as an undoable command. The new values come
 * from the constructor, while the old ones are read from the diagram only when the command first
 * executes. Undo writes the saved values back, and redo writes the new values again.
 */
using System.Drawing;
using ElleRen.Core.Commands.BaseCommands;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	public class SetDiagramBackgroundCommand : ChangeTrackedCommand
	{
		private Diagram diagram;
		public Diagram Diagram
		{
			get
			{
				return diagram;
			}
		}

		/// <summary>
		/// The old values stay at their defaults until SpecificExecute runs.
		/// </summary>
		private BackgroundType oldBackgroundType;
		private BackgroundType newBackgroundType;
		private Color oldColor1;
		private Color newColor1;
		private Color oldColor2;
		private Color newColor2;

		public SetDiagramBackgroundCommand(Diagram diagram, BackgroundType type, Color color1, Color color2) : base(diagram)
		{
			this.diagram = diagram;
			this.newBackgroundType = type;
			this.newColor1 = color1;
			this.newColor2 = color2;
		}

		protected override void SpecificExecute()
		{
			// The current values must be read before the assignments below, or the new values
			// would be saved as old.
			oldBackgroundType = Diagram.BackgroundType;
			oldColor1 = Diagram.BackgroundColor1;
			oldColor2 = Diagram.BackgroundColor2;

			Diagram.BackgroundType = newBackgroundType;
			Diagram.BackgroundColor1 = newColor1;
			Diagram.BackgroundColor2 = newColor2;
		}

		protected override void SpecificUndo()
		{
			Diagram.BackgroundType = oldBackgroundType;
			Diagram.BackgroundColor1 = oldColor1;
			Diagram.BackgroundColor2 = oldColor2;
		}

		protected override void SpecificRedo()
		{
			// The old values are not read again here, so undo keeps restoring the state from
			// before the first execute.
			Diagram.BackgroundType = newBackgroundType;
			Diagram.BackgroundColor1 = newColor1;
			Diagram.BackgroundColor2 = newColor2;
		}
	}
}
