using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    /// <summary>
    /// Takes a relationship that leaves the project off its end elements' relationships, and puts it
    /// back when it returns (undo and redo of drawing or deleting it). Its ends stay set.
    /// </summary>
    public static class RelationEnds
    {
        public static void SetJoined(IModelElement element, bool joined)
        {
            if (!(element is IAbstractRelation relation)) return;
            foreach (IModelElement end in new[] { relation.FromItem, relation.ToItem })
            {
                if (end == null) continue;
                if (joined) end.AddRelationship(relation);
                else end.RemoveRelationship(relation);
            }
        }
    }
}
