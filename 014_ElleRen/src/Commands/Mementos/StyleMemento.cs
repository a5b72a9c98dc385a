/*
 * Holds one ItemStyle passed in at construction; the private setter means the stored reference
 * cannot be replaced afterwards.
 */
using ElleRen.DiagramItems.Concrete;
using ElleRen.Projecting;

namespace ElleRen.Commands.Mementos
{
	public class StyleMemento: Memento
	{
		private ItemStyle style;

		public ItemStyle Style
		{
			get { return style; }
			private set { style = value; }
		}
		
		public StyleMemento(ItemStyle style)
		{
			this.style = style;
		}
	}
}
