using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Styles;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Gives the project another style set; the style sidebar's changes of single styles hand in
	/// an edited copy of the project's set, so that undo gives the whole former set back.
	/// </summary>
	public class SetStyleSetCommand : Command
	{
		private readonly StyleSet newStyleSet;
		private StyleSet oldStyleSet;

		public Project Project
		{
			get { return (Project)Parameter; }
		}

		public SetStyleSetCommand(Project project, StyleSet styleSet)
			: base(project)
		{
			newStyleSet = styleSet;
		}

		public override Command Execute()
		{
			oldStyleSet = Project.StyleSet;
			Project.StyleSet = newStyleSet;
			return this;
		}

		public override void Undo()
		{
			Project.StyleSet = oldStyleSet;
		}

		public override void Redo()
		{
			Project.StyleSet = newStyleSet;
		}
	}
}
