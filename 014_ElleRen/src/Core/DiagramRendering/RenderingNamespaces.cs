// Diagram items name these namespaces in their usings but use no class of them; they are declared
// here so that those usings resolve.
namespace ElleRen.Core.DiagramRendering.ElementsToDraw { }
namespace ElleRen.Core.DiagramRendering.Extensions { }
namespace ElleRen.Core.DiagramRendering.Grips.Dragging { }
namespace ElleRen.Core.DiagramRendering.Hitting { }
namespace ElleRen.Core.DiagramRendering.LabelRendering { }
namespace ElleRen.Core.DiagramRendering.LineStyling { }
namespace ElleRen.Core.DiagramRendering.WaypointCreation { }
