/*
 * Memento that keeps one ItemStyle, fixed at construction because the setter is private.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos
{
  public class StyleMemento : Memento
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
