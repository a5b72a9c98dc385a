// ConcreteDiagramItem is the older name of the diagram element's base class; its callers (the
// switch and context commands, searching, the older diagram items) are pointed at the one class.
global using ConcreteDiagramItem = ElleRen.Core.Projecting.ConcreteDiagramElement;
