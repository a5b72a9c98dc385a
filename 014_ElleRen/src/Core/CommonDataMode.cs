namespace ElleRen.Core
{
    /// <summary>
    /// Chooses where common data comes from: Default is zero, and the Both modes say which source
    /// wins.
    /// </summary>
    public enum CommonDataMode
    {
        Default = 0,
        OnlyLocal = 1,
        OnlyServer = 2,
        BothPreferLocal = 3,
        BothPreferServer = 4,
    }
}
