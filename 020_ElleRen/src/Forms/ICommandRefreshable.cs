/*
 * Object that refreshes its data when given the command that was executed.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Forms
{
    public interface ICommandRefreshable
    {
        void RefreshData(Command executedCommand);
    }
}
