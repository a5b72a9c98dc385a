/*
 * Kind of value a type parameter takes: a flag, a number, text or an enumeration member.
 */
namespace ElleRen.Core.Projecting.Types;

    public enum TypeParameterKind
    {
        Flag,
        Numeric,
        Text,
        Enumeration
    }
