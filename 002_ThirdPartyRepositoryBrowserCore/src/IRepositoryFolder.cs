namespace ThirdPartyRepositoryBrowser.Core
{
    /// <summary>
    /// A folder of the storage; what it holds is listed through the browser by its Path.
    /// </summary>
    public interface IRepositoryFolder : IRepositoryItem
    {
    }
}
