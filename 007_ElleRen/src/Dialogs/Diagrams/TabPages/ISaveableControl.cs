/*
 * Contract whose single method returns a Command that saves the control's edits.
 */
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Diagrams.TabPages;

public interface ISaveableControl
{
    Command GetSaveCommand();
}
