/*
 * Names four breadcrumb shapes, numbered 0 for Arrow to 3 for SmallArrow.
 */
namespace ElleRen.Core.DiagramItems.UserInterface;

public enum BreadcrumbType
{
	Arrow,
	Slanted,
	SlantedReversed,
	SmallArrow
}
