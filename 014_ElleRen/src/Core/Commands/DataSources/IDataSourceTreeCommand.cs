namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// A command that changes the project's data sources or their bindings, after which the data
    /// sources sidebar shows its tree anew.
    /// </summary>
    public interface IDataSourceTreeCommand
    {
    }
}
