/*
 * Kinds of log entries: elements, diagrams and models being added, changed or deleted, plus
 * project saves.
 */
using ElleRen;

namespace ElleRen.Core.Projecting.Logging;

public enum LogItemType
{
    NewElementadded = 0,
    ElementChanged,
    ElementDeleted,
    NewDiagramAdded,
    DiagramChanged,
    DiagramDeleted,
    NewModelAdded,
    ModelChanged,
    ModelDeleted,
    ProjectSaved
}
