/*
 * Renames a model as an undoable command. Execute stores the current name before setting the new
 * one, Undo restores the stored name, and Redo sets the new name again.
 */
using ElleRen.Core.Commands.CommandCategories;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Renaming
{
	public class RenameModelCommand : Command, IRenamingCommand
	{
		private string savedName;
		private string newName;

		private Model Model
		{
			get { return (Model)Parameter; }
		}

		public RenameModelCommand(Model model, string newName)
			: base(model)
		{
			this.savedName = model.Name;
			this.newName = newName;
		}

		public override Command Execute()
		{
			savedName = Model.Name;
			Model.Name = newName;
            return this;
		}

		public override void Undo()
		{
			Model.Name = savedName;
		}

		public override void Redo()
		{
			Model.Name = newName;
		}
	}
}
