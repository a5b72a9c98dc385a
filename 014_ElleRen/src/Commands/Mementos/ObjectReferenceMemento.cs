using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
	/// <summary>
	/// Stores a reference to an object.
	/// </summary>
	public class ObjectReferenceMemento : Memento
	{
		/// <summary>
		/// Holds the item itself, so later changes to it are seen through this memento.
		/// </summary>
		AbstractDiagramItem item;

		public AbstractDiagramItem Item
		{
			get { return item; }
			set { item = value; }
		}

		public ObjectReferenceMemento(AbstractDiagramItem item)
		{
			this.item = item;
		}
	}
}
