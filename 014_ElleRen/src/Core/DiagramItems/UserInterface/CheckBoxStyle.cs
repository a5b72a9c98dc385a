/*
 * Names five check box styles, from Check (0) to Radio (4).
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum CheckBoxStyle
{
	Check,
	Square,
	Cross,
	OnOff,
	Radio
}
