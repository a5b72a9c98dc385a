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

        /// <summary>
        /// Persistent: the team server's own, kept in its profile; Server: the common data that a
        /// server keeps for its clients.
        /// </summary>
        Persistent = 5,
        Server = 6,

        /// <summary>The user's own data on this computer.</summary>
        User = OnlyLocal,

        // The names the options dialogs and the style set manager give to the modes above
        Local = OnlyLocal,
        ForceLocal = OnlyLocal,
        SpecificUserOnly = OnlyLocal,
        ForceServer = OnlyServer,
        ClientDataPreferred = BothPreferLocal,
        ServerDataPreferred = BothPreferServer,
    }
}
