/*
 * Container control kinds, numbered from 1: window, panel, group box.
 */
namespace ElleRen.DiagramItems.UserInterface
{
	public enum ContainerUIObjectType
	{
		Window = 1, Panel = 2, GroupBox = 3
	}
}
