/*
 * What a type parameter stands for: a pointer, reference, nullability, length or something else.
 */
namespace ElleRen.Core.Projecting.Types;

    public enum TypeParameterMeaning
    {
        Other,
        Pointer,
        Reference,
        Nullable,
        Length
    }
