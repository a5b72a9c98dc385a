/*
 * Renames a diagram layer as an undoable command: Execute saves the current name and then sets the
 * new one, Undo writes the saved name back, and Redo sets the new name again.
 */
using ElleRen.Core.Commands.Layout;
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Gives a layer of a diagram another name.
	/// </summary>
	public class RenameLayerCommand : Command, ILayerCommand
	{
		private readonly DiagramLayer layer;
		private readonly string newName;
		private string oldName;

		public DiagramLayer Layer
		{
			get { return layer; }
		}

		public RenameLayerCommand(DiagramLayer layer, string newName)
			: base(layer)
		{
			this.layer = layer;
			this.newName = newName;
		}

		public override Command Execute()
		{
			// The old name is read here rather than in the constructor, so undo brings back the
			// name the layer had when the command ran.
			oldName = layer.Name;
			layer.Name = newName;
			return this;
		}

		public override void Undo()
		{
			layer.Name = oldName;
		}

		public override void Redo()
		{
			layer.Name = newName;
		}
	}
}
