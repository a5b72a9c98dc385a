/*
 * Control that produces a command for saving its contents.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Diagrams.TabPages
{
    public interface ISaveableControl
    {
        Command GetSaveCommand();
    }
}
