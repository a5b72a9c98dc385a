/*
 * Declares a readable and writable Uid string for item fields.
 */
namespace ElleRen.Core.Projecting.Fields
{
    public interface IItemField
    {
        string Uid { get; set; }
    }
}
