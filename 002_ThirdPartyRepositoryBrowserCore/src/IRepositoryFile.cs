/*
 * Describes a repository item that is a file, adding its length.
 */
namespace ThirdPartyRepositoryBrowser.Core
{
    public interface IRepositoryFile : IRepositoryItem
    {
        long Length { get; }
    }
}
