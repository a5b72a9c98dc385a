/*
 * Enumerates project log events: additions, changes and deletions of elements, diagrams and
 * models, plus project saves.
 */
using System;

namespace ElleRen.Projecting.Logging {
    /// <summary>
    /// Log Item Type
    /// </summary>
    public enum LogItemType {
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
}
