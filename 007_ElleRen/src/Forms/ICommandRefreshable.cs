/*
 * Lets a form refresh its data after the given Command has been executed.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Forms;

public interface ICommandRefreshable
{
    void RefreshData(Command executedCommand);
}
