using ElleRen.Core.DiagramRendering;

namespace ElleRen.Core.DiagramItems.Concrete
{
  public abstract partial class ConcreteRelation
  {
    /// <summary>
    /// The name and the relation's own label (a transition's trigger and guard, a keyword such as
    /// «import»), drawn where the relationship texts stand; relations that give no relation text
    /// of their own draw theirs through it.
    /// </summary>
    protected void DrawCustomRelationshipTexts(DiagramDrawer drawer, DrawingParameters param, string text)
    {
      DrawRelationshipTexts(drawer, param, text, true);
    }
  }
}
