/*
 * Kinds of editor controls for model part properties, with numeric editors split by value type and
 * nullability; distinct from ElleRen.Forms.EditorType.
 */
namespace ElleRen.Dialogs.Properties.ModelPart;

public enum EditorType
{
    None,
    CheckBox,
    TextBox,
    TextArea,
    NumericUpDownInt,
    NumericUpDownNullableInt,
    NumericUpDownLong,
    NumericUpDownDecimal,
    NumericUpDownNullableDecimal,
    NumericUpDownFloat,
    ComboBox,
    DropDown,
    DropDownEnum,
    ReferencePicker,
    NameOrReferencePicker,
    TypePicker,
    DateTimePicker,
    MultiChoice
}
