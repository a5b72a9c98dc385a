// Namespaces that the SysML v2 items name in their usings and whose classes they don't use.
namespace ElleRen.Core.DiagramItems.SysML2.Calculations { }
namespace ElleRen.Core.DiagramItems.SysML2.Connectors { }
namespace ElleRen.Core.DiagramItems.SysML2.Diagrams { }
namespace ElleRen.Core.DiagramItems.SysML2.Enums { }
namespace ElleRen.Core.DiagramItems.SysML2.Items { }
namespace ElleRen.Core.DiagramItems.SysML2.Parsers { }
namespace ElleRen.Core.DiagramItems.SysML2.Types { }
namespace ElleRen.Core.DiagramItems.SysML2.Requirements { }
namespace ElleRen.Core.DiagramItems.SysML2.Verifications { }
