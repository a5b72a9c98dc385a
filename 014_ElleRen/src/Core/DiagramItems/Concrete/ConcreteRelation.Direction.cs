namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation
  {
    /// <summary>Whether the relation points from its start to its end; the relation kinds drawn with a direction say so.</summary>
    public virtual bool IsDirected()
    {
      return false;
    }

    /// <summary>Whether the relation leads from its end to its start (the relation kinds drawn the other way say so).</summary>
    public virtual bool HasInvertedDirection()
    {
      return false;
    }

    /// <summary>The instance id of the start element (as saved, while the element is not yet resolved).</summary>
    public string FromItemId => FromItem?.Iid ?? fromItemId;

    /// <summary>The instance id of the end element.</summary>
    public string ToItemId => ToItem?.Iid ?? toItemId;
  }
}
