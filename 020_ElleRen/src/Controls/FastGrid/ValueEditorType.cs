/*
 * Kinds of value editor. Dynamic is -1, the others count up from 0, and Default is another name
 * for TextBox.
 */
#region Usings


#endregion

namespace ElleRen.Controls.FastGrid
{
	public enum ValueEditorType
	{
		Dynamic = -1,
		TextBox = 0,
		ComboBox = 1,
		DropDownList = 2,
		DateTimePicker = 3,
		MultiCheckEditor = 4,
		FormattedTextBox = 5,
		CheckBox = 6,
		MultiLineTextBox = 7,
        BrowserButton = 8,

		// Default backward compatible kind
		Default = TextBox
	}
}
