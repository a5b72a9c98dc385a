// Diagram items name these namespaces in their usings but use no class of them; they are declared
// here so that those usings resolve.
namespace ElleRen.Core.Layouts.Borders { }
namespace ElleRen.Core.Layouts.SpaceManagement { }
// named by the harmonizing layout beside the layout commands
namespace ElleRen.Core.Commands.Drawing { }
