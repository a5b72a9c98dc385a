/*
 * Lists how an EDMX property's value is produced by the store; None is the default.
 */
namespace ElleRen.Core.Importing.EntityFramework.Edmx
{
    public enum StoreGeneratedPattern
    {
        None,
        Identity,
        Computed
    }
}
