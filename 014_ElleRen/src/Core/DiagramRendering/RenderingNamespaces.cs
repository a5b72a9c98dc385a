// The fishbone diagram items name these two namespaces in their usings but use no class of them;
// they are declared here so that those usings resolve.
namespace ElleRen.Core.DiagramRendering.ElementsToDraw
{
}

namespace ElleRen.Core.DiagramRendering.WaypointCreation
{
}
