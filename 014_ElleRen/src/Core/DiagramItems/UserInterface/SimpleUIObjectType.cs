/*
 * Names simple UI object kinds numbered from 1, Button, to 10, ScrollBar.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum SimpleUIObjectType
{
	Button = 1,
	TextBox,
	ComboBox,
	RadioButton,
	CheckBox,
	Label,
	Grid,
	ListBox,
	ProgressBar,
	ScrollBar
}
