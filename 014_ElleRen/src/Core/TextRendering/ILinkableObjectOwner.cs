/*
 * Describes an owner with its own Uid that looks up linkable objects by their uid.
 */
namespace ElleRen.Core.TextRendering
{
    public interface ILinkableObjectOwner
    {
        string Uid { get; }

        ILinkableObject GetLinkableObjectByID(string uid);
    }
}
