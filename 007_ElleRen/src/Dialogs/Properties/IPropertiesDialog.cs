using System.Collections.Generic;

namespace ElleRen.Dialogs.Properties;

/// <summary>
/// Properties dialog that holds the edited item and gathers values from its editor pages.
/// </summary>
public interface IPropertiesDialog
{
    object EditedItem { get; set; }
    /// <summary>
    /// Called by a page when one of its values changes.
    /// </summary>
    void NotifyChange(PropertiesEditorPage page);

    Dictionary<string, object> GetEditorValues();

    ///<summary>
    ///  Returns value for the specified editor using the key specified by the UsedKey property of the corresponding
    ///  editor.
    ///</summary>
    ///<param name="key">Used key.</param>
    ///<returns>Value of the editor.</returns>
    object GetEditorValue(string key);
}
