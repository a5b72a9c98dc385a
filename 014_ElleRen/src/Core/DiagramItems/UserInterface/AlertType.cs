/*
 * Names alert kinds numbered from 1, so Error is 4 and 0 matches none.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum AlertType
{
	Info = 1,
	Warning,
	Question,
	Error
}
