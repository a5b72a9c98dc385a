/*
 * Log entry kinds: add, change and delete for elements, diagrams and models, plus project saves.
 */
namespace ElleRen.Projecting.Logging
{
	public enum LogItemType
	{
		NewElementadded = 0,
		ElementChanged = 1,
		ElementDeleted = 2,
		NewDiagramAdded = 3,
		DiagramChanged = 4,
		DiagramDeleted = 5,
		NewModelAdded = 6,
		ModelChanged = 7,
		ModelDeleted = 8,
		ProjectSaved = 9
	}
}
