namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation
  {
    /// <summary>Whether the relation points from its start to its end; the relation kinds drawn with a direction say so.</summary>
    public virtual bool IsDirected()
    {
      return false;
    }
  }
}
