// Diagram items name these namespaces in their usings but use no class of them; they are declared
// here so that those usings resolve.
namespace ElleRen.Core.DiagramRendering.ElementsToDraw { }
namespace ElleRen.Core.DiagramRendering.Extensions { }
namespace ElleRen.Core.DiagramRendering.Grips.Dragging { }
namespace ElleRen.Core.DiagramRendering.Hitting { }
namespace ElleRen.Core.DiagramRendering.LabelRendering { }
namespace ElleRen.Core.DiagramRendering.LineStyling { }
namespace ElleRen.Core.DiagramRendering.WaypointCreation { }
// named in the usings of the program's diagram control, main form and tool catalogs
namespace ElleRen.Core.DiagramRendering.Boxes { }
namespace ElleRen.Core.DiagramRendering.Connections { }
namespace ElleRen.Core.DiagramRendering.DiagramProcessors { }
namespace ElleRen.Core.DiagramRendering.DiagramProcessors.View { }
namespace ElleRen.Core.DiagramRendering.DiagramProcessors.View.Rendering.Menus { }
namespace ElleRen.Core.DiagramRendering.Glyphs { }
namespace ElleRen.Core.DiagramRendering.Grips.Update { }
namespace ElleRen.Core.DiagramRendering.Routing { }
namespace ElleRen.Core.DiagramRendering.ShapeRendering { }
namespace ElleRen.Core.DiagramRendering.Styles { }
namespace ElleRen.Core.Visualisation.ContextMenu { }
namespace ElleRen.Core.Visualisation.ContextMenu.Items { }
