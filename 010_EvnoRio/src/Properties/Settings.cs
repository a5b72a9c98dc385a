namespace EvnoRio.Service.Properties
{
    /// <summary>
    /// The server's settings, read from the applicationSettings of EvnoRio.exe.config (App.config). Empty paths take
    /// the defaults of ApplicationPaths; ServerAddress and ServerPort are where the gRPC service listens.
    /// </summary>
    public sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string RepositoryPath => (string)this["RepositoryPath"];

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string LogPath => (string)this["LogPath"];

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string ProfilePath => (string)this["ProfilePath"];

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("")]
        public string DataPath => (string)this["DataPath"];

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("127.0.0.1")]
        public string ServerAddress => (string)this["ServerAddress"];

        [System.Configuration.ApplicationScopedSetting]
        [System.Configuration.DefaultSettingValue("8080")]
        public int ServerPort => (int)this["ServerPort"];
    }
}
