// The UML interfaces stand in namespace ElleRen.Core.DiagramItems.Uml.Interfaces; some files still
// name this folder's namespace in their usings.
namespace ElleRen.Core.DiagramItems.UmlObjects.Interfaces { }
