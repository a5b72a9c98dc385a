namespace ElleRen.Core
{
    /// <summary>
    /// Kinds of project storage locations; the values are explicit, so keep them stable.
    /// </summary>
    public enum PathKind
    {
        LocalComputer = 0x00,
        ServerRepository = 0x01,
        Sharepoint = 0x02,
        Embedded = 0x03,
        Http = 0x04,
        Https = 0x05,
        // the names the program gives a file of this computer (a path relative to the project folder is one too) and one on the team server
        Local = LocalComputer,
        LocalPath = LocalComputer,
        File = LocalComputer,
        FileName = LocalComputer,
        FileSystem = LocalComputer,
        Relative = LocalComputer,
        Global = ServerRepository,
        FilePath = LocalComputer,
        Absolute = LocalComputer
    }
}
