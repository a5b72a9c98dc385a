/*
 * Declares what a relationship between ERD entities exposes: a settable list of attribute pairs, a
 * check for whether it holds a foreign key of a given entity, its from-side and to-side
 * attributes, and its primary-key and foreign-key entities and attributes.
 */
using System.Collections.Generic;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.DiagramItems.Stereotyping;

namespace ElleRen.Core.DiagramItems.Erd
{
    public interface IErdRelationship : IAbstractRelation, IStereotypableElement
    {
        List<AttributePair> AttributePairs { get; set; }

        bool HasForeignKeyOf(IErdEntity item);

        List<ErdEntityAttribute> GetFromAttributes();
        List<ErdEntityAttribute> GetToAttributes();

        IErdEntity GetPrimaryKeyEntity();
        IErdEntity GetForeignKeyEntity();

        List<ErdEntityAttribute> GetPrimaryKeyAttributes();
        List<ErdEntityAttribute> GetForeignKeyAttributes();
    }
}
