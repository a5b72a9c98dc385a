/*
 * Gets and restores an editor's state, passed around as a plain object.
 */
namespace ElleRen.Dialogs.Properties;

public interface ISaveableEditor
{
    object GetEditorState();
    void SetEditorState(object state);
}
