// AbstractDiagramItem is the older name of the model element's base class; its callers (tagged-value
// and stereotype commands, StereotypedType.CreateDiagramItem) are pointed at the one class.
global using AbstractDiagramItem = ElleRen.Core.Projecting.ModelElement;
