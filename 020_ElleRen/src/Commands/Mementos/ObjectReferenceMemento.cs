using ElleRen.Projecting.Types;
using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
	/// <summary>
	/// This memento is used to save state between Undo/Redo commands and allow the user to undo those commands.
	/// </summary>
    public class ObjectReferenceMemento : Memento
    {
		private AbstractDiagramItem item;
		public AbstractDiagramItem Item
        {
			get { return item; }
			set { item = value; }
		}
		
		public ObjectReferenceMemento(AbstractDiagramItem item)
        {
			// Keeps a reference to the item itself, not a copy of its state.
			this.item = item;
		}
	}
}
