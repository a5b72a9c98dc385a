// Command namespaces that ElleRen.Core's files name in their usings and whose classes they don't use.
namespace ElleRen.Core.Commands.ChangeCommands { }
namespace ElleRen.Core.Commands.CommandArguments { }
namespace ElleRen.Core.Commands.ComponentCommands { }
namespace ElleRen.Core.Commands.CompositeEditorCommands { }
namespace ElleRen.Core.Commands.ConcreteDiagramItemCommands { }
namespace ElleRen.Core.Commands.DynamicEditorCommands { }
namespace ElleRen.Core.Commands.SimpleCommands { }
namespace ElleRen.Core.Projecting.Fields.FieldCommands { }
namespace ElleRen.Core.Commands.DiagramProcessing { }
namespace ElleRen.Core.Commands.ElementCommands { }
namespace ElleRen.Core.Commands.LineProcessing { }
namespace ElleRen.Core.Commands.UiCommands { }
