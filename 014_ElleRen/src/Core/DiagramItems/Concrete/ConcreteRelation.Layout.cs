using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation
  {
    /// <summary>Lays the relation out with its text and its name.</summary>
    protected override void CalculateLayout(DiagramDrawer drawer)
    {
      CalculateLayout(drawer, GetRelationText(), true);
    }

    /// <summary>
    /// Lays the relation out; relation kinds that place labels of their own (roles,
    /// multiplicities ...) add them after this.
    /// </summary>
    protected virtual void CalculateLayout(DiagramDrawer drawer, string relationText, bool rendersName)
    {
      base.CalculateLayout(drawer);
    }
  }
}
