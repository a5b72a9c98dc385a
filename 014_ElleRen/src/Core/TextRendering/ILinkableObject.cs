/*
 * Describes an identifiable object that knows its owner and gives its name in each format that
 * GetFormats lists.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Core.TextRendering
{
    public interface ILinkableObject : IIdentifiable
    {
        ILinkableObjectOwner ObjectOwner { get; }

        string GetName(LinkableObjectNameFormat format);

        LinkableObjectNameFormat[] GetFormats();
    }
}
