/*
 * Memento that keeps one model element exactly as passed in.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.Commands.Mementos
{
  public class ObjectReferenceMemento : Memento
  {
    private ModelElement item;
    public ModelElement Item
    {
      get { return item; }
      // Unlike the other mementos here, this setter is public, so Item can be replaced after
      // construction.
      set { item = value; }
    }

    public ObjectReferenceMemento(ModelElement item)
    {
      this.item = item;
    }
  }
}
