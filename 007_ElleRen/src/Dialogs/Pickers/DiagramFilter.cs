/*
 * Predicate delegate that maps a Diagram to a bool, used to filter diagrams.
 */
using ElleRen.Core.Projecting;

namespace ElleRen.Dialogs.Pickers;

public delegate bool DiagramFilter(Diagram diagram);
