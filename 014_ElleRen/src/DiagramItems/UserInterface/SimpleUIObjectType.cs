/*
 * Simple user interface control kinds, numbered 1 to 6.
 */
namespace ElleRen.DiagramItems.UserInterface
{
	public enum SimpleUIObjectType
	{
		Button = 1, TextBox = 2, ComboBox = 3, RadioButton = 4, CheckBox = 5, Label = 6
	}
}
