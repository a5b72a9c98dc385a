// Commands, diagram items and forms name these namespaces in their usings but use no class of
// them; they are declared here so that those usings resolve.
namespace ElleRen.Core.Diagrams.DropActions { }
namespace ElleRen.Core.Diagrams.Layout { }
namespace ElleRen.Core.Diagrams.Traversal { }
namespace ElleRen.Core.Diagrams.Uml { }
namespace ElleRen.Core.Diagrams.Use_Case { }
