/*
 * Names five UI field editors, from TextBox (0) to DatePicker (4).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum UIFieldType
{
	TextBox,
	CheckBox,
	ComboBox,
	NumericBox,
	DatePicker
}
