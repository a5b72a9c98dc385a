// Commands, diagram items and forms name these namespaces in their usings but use no class of
// them; they are declared here so that those usings resolve.
namespace ElleRen.Core.Diagrams.DropActions { }
namespace ElleRen.Core.Diagrams.Layout { }
namespace ElleRen.Core.Diagrams.Traversal { }
namespace ElleRen.Core.Diagrams.Uml { }
namespace ElleRen.Core.Diagrams.Use_Case { }
// named in the usings of the program's diagram control, main form and tool catalogs
namespace ElleRen.Core.Diagrams.UmlDiagrams.ClassDiagrams { }
namespace ElleRen.Core.Diagrams.UmlDiagrams.CombinedFragmentDiagrams { }
namespace ElleRen.Core.Diagrams.UmlDiagrams.CompositeStructureDiagrams { }
namespace ElleRen.Core.Diagrams.UmlDiagrams.UseCaseDiagrams { }
namespace ElleRen.Core.Diagrams.BdDiagrams { }
namespace ElleRen.Core.Diagrams.ComponentDiagrams { }
namespace ElleRen.Core.Diagrams.ProcessDiagrams { }
namespace ElleRen.Core.Diagrams.UML { }
namespace ElleRen.Core.Diagrams.Visio { }
namespace ElleRen.Core.Diagrams.Yed { }
