/*
 * Declares ERD relation kinds, the text forms of relationship multiplicities, and the relationship
 * contract that pairs attributes across entities and tells which entity holds the primary key and
 * which the foreign key.
 */
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Mementos;
using ElleRen.Core.Helpers;
using ElleRen.Core.Reflection;
using System;
using System.Collections.Generic;

namespace ElleRen.Core.DiagramItems.Erd
{
    [Serializable]
    public enum ErdRelationType : int { Custom = 0, Association = 1, Identifying }

    public static class ErdRelationMultiplicities
    {
        public const string One = "1";
        public const string ZeroOrOne = "0..1";
        public const string ZeroOrMore = "0..*";
        public const string OneOrMore = "1..*";
        /// <summary>
        /// Many and ZeroOrMore are different strings, so a text comparison treats "*" and "0..*" as
        /// distinct.
        /// </summary>
        public const string Many = "*";
    }

    public interface IErdRelationship : IAbstractRelation, Projecting.IModelElement
    {
        ElleRen.Synchro.Synchronization.NotifyingList<AttributePair> AttributePairs { get; }

        bool HasForeignKeyOf(IErdEntity item);
        List<ErdEntityAttribute> GetFromAttributes();
        List<ErdEntityAttribute> GetToAttributes();
        IErdEntity GetPrimaryKeyEntity();
        IErdEntity GetForeignKeyEntity();
        List<ErdEntityAttribute> GetPrimaryKeyAttributes();
        List<ErdEntityAttribute> GetForeignKeyAttributes();
    }



}
