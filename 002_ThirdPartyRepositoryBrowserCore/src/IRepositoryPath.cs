/*
 * Identifies a repository location; resolving its parent takes the browser as context.
 */
namespace ThirdPartyRepositoryBrowser.Core
{
    public interface IRepositoryPath
    {
        string Id { get; }
        string DisplayName { get; }

        new string ToString();
        IRepositoryPath GetParentFolder(IRepositoryBrowser context);
    }
}
