/*
 * Changes the diagram's size and restores the size it had before. The old size is captured only in
 * Execute, and Redo applies newSize again without capturing it.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands
{
	/// <summary>
	/// Sets the diagram size.
	/// </summary>
	public class SetDiagramSizeCommand : Command
	{
		private DiagramSize oldSize;
		private DiagramSize newSize;
		
		private Diagram Diagram
		{
			get
			{
				return ((Diagram)Parameter);
			}
		}
		
		public SetDiagramSizeCommand(Diagram diagram, DiagramSize size)
		    : base(diagram)
		{
			newSize = size;
		}

		public override Command Execute()
		{
			oldSize = Diagram.Size;
			Diagram.Size = newSize;
			return this;
		}
		
		public override void Undo()
		{
			Diagram.Size = oldSize;
		}
		
		public override void Redo()
		{
			Diagram.Size = newSize;
		}
	}
}
