/*
 * A model relation from one element to another, held both as ids and as objects. Its ends can be
 * locked, reversed and checked for validity, and it yields role names and its container.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.DiagramItems
{
    public interface IAbstractRelation : IModelElement
    {
        bool DisableStartChange { get; set; }
        bool DisableEndChange { get; set; }

        string FromItemId { get; set; }
        string ToItemId { get; set; }
        IModelElement FromItem { get; set; }
        IModelElement ToItem { get; set; }

        void Reverse();

        bool CanBeStartItem(IModelElement item);
        bool CanBeEndItem(IModelElement item);

        T GetEndElement<T>();
        IModelElement GetRelationshipContainer();

        string GetFromRoleName();
        string GetToRoleName();
    }
}
