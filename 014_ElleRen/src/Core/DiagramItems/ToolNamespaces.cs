// Namespaces that the concurrency tools (Processes, Processors) and the ArchiMate tools
// (Physical.Ecosystem) name in their usings. Their elements stand in ElleRen.Core.DiagramItems.Concurrency
// and ElleRen.Core.DiagramItems.Archimate, where the meta model (AllTypes) names them; nothing else is
// declared in these.

namespace ElleRen.Core.DiagramItems.Processes { }

namespace ElleRen.Core.DiagramItems.Processors { }

namespace ElleRen.Core.DiagramItems.Physical.Ecosystem { }
