using System.Linq;
using GarreTix.Common.Commands;

namespace ElleRen.Core.Commands.DataSources
{
    /// <summary>
    /// The commands that change one data source (its settings and its name), run, undone and
    /// redone as one; a null command (settings that did not change) is left out.
    /// </summary>
    public class DataSourceCombinedCommand : GarreTix.Common.Commands.CombinedCommand, IDataSourceTreeCommand
    {
        public DataSourceCombinedCommand(string name, params GarreTix.Common.Commands.Command[] commands)
            : base(name, commands.Where(x => x != null).ToList())
        {
        }
    }
}
