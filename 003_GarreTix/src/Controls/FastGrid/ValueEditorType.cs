namespace GarreTix.Controls.FastGrid;

/// <summary>
/// CheckBox is pinned at 7, so no member has the value 6 and the members after it continue at 8, 9,
/// 10. Dynamic is -1, so default(ValueEditorType) is Default (0).
/// </summary>
public enum ValueEditorType
{
    Dynamic = -1,
    Default,
    TextBox,
    ComboBox,
    DropDownList,
    DateTimePicker,
    MultiCheckEditor,
    CheckBox = 7,
    MultiLineTextBox,
    BrowserButton,
    Custom,
    ColorPicker,
    MultiComboBox
}
