// Diagram definitions, tools and commands name these namespaces in their usings but use no class of them;
// they are declared here so that those usings resolve.
namespace ElleRen.Core.Diagramming.Canvas.Behavior { }
namespace ElleRen.Core.Diagramming.Collections { }
namespace ElleRen.Core.Diagramming.Connectors { }
namespace ElleRen.Core.Diagramming.Containers { }
namespace ElleRen.Core.Diagramming.DesignerElements { }
namespace ElleRen.Core.Diagramming.DiagramImages { }
namespace ElleRen.Core.Diagramming.Drawing { }
namespace ElleRen.Core.Diagramming.Layouts { }
namespace ElleRen.Core.Diagramming.Lines { }
namespace ElleRen.Core.Diagramming.ModelingEnvironment { }
namespace ElleRen.Core.Diagramming.Models { }
namespace ElleRen.Core.Diagramming.Other { }
namespace ElleRen.Core.Diagramming.View { }
namespace ElleRen.Core.Diagramming.Visitors { }
