/*
 * Lists the multiplicities of an EDMX association end; One is 0, the default.
 */
namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public enum Multiplicity
    {
        One,
        ZeroOrOne,
        Many
    }
}
