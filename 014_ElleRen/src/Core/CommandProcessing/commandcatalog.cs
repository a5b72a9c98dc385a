/*
 * Keeps command definitions keyed by name in a lazily created shared catalog, and builds composite
 * commands from the current selection. Add registers one definition per name, and GetCommand and
 * Definitions read them back. The private helpers take the processor's selected relations, diagram
 * elements, model elements or fields, map each through a supplied function, and wrap the results
 * in one CombinedCommand.
 */
using GarreTix.Common.Commands;
using ElleRen.Core.DiagramItems.Concrete;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Fields;
using System.Collections.Generic;
using System.Linq;

#nullable disable
namespace ElleRen.Core.CommandProcessing;

public partial class CommandCatalog
{
    /// <summary>
    /// Backing store for Default, null until Default is first read.
    /// </summary>
    private static CommandCatalog _default;
    /// <summary>
    /// Keyed by CommandDefinition.Name, so the first definition registered under a name is the one
    /// that stays.
    /// </summary>
    private readonly Dictionary<string, CommandDefinition> definitions = new Dictionary<string, CommandDefinition>();

    public static CommandCatalog Default
    {
        get
        {
            if (_default == null)
                _default = new CommandCatalog();
            return _default;
        }
    }

    public IList<CommandDefinition> Definitions
    {
        // Returns a read-only snapshot copy, so later Add calls do not change a list already
        // handed out.
        get => (IList<CommandDefinition>) this.definitions.Values.ToList<CommandDefinition>().AsReadOnly();
    }

    internal bool Add(CommandDefinition commandDefinition)
    {
        // A duplicate name returns false instead of letting Dictionary.Add throw, and the earlier
        // definition is kept.
        if (this.definitions.ContainsKey(commandDefinition.Name))
            return false;
        this.definitions.Add(commandDefinition.Name, commandDefinition);
        return true;
    }

    public CommandDefinition GetCommand(string name)
    {
        // An unknown name gives null rather than throwing.
        return this.definitions.ContainsKey(name) ? this.definitions[name] : (CommandDefinition) null;
    }

    private static Command GetCombinedCommandForRelationships(
        ApplicationCommandProcessor processor,
        System.Func<ConcreteRelation, Command> commandFunc)
    {
        if (!processor.ContextSelection.IsAnyElementSelected)
            return (Command) null;
        // Only ConcreteRelation items in the selection are mapped, so a selection with no
        // relations yields an empty list and a null result.
        List<Command> list = (from concreteRelation in processor.GetSelectedElements().OfType<ConcreteRelation>()
                              select commandFunc(concreteRelation)).ToList<Command>();
        // The combined command is named after its first inner command's type; for example, three
        // selected relations mapped to commands of one type give a CombinedCommand named after
        // that type and holding three commands.
        return list.Count == 0 ? (Command) null : (Command) new CombinedCommand(list.First<Command>().GetType().Name, (IList<Command>) list);
    }

    private static Command GetCombinedCommandForElements(
        CommandContext context,
        System.Func<IConcreteDiagramElement, Command> commandFunc)
    {
        ApplicationCommandProcessor processor = context.Processor;
        if (!processor.ContextSelection.IsAnyElementSelected)
            return (Command) null;
        // Unlike the relation helper, every selected element is mapped, with no type filter.
        List<Command> list = processor.GetSelectedElements().Select<IConcreteDiagramElement, Command>(commandFunc).ToList<Command>();
        return list.Count == 0 ? (Command) null : (Command) new CombinedCommand(list.First<Command>().GetType().Name, (IList<Command>) list);
    }

    private static Command GetCombinedCommandForModelElements(
        CommandContext context,
        System.Func<IModelElement, Command> commandFunc)
    {
        ApplicationCommandProcessor processor = context.Processor;
        if (!processor.ContextSelection.IsAnyElementSelected)
            return (Command) null;
        List<Command> list = processor.GetSelectedModelElements().Select<IModelElement, Command>(commandFunc).ToList<Command>();
        return list.Count == 0 ? (Command) null : (Command) new CombinedCommand(list.First<Command>().GetType().Name, (IList<Command>) list);
    }

    private static Command GetCombinedCommandForFields(
        CommandContext context,
        System.Func<IElementField, Command> commandFunc)
    {
        ApplicationCommandProcessor processor = context.Processor;
        // This checks field selection, not element selection, because the commands are built from
        // selected fields.
        if (!processor.ContextSelection.IsAnyFieldSelected)
            return (Command) null;
        List<Command> list = processor.GetSelectedFields(true).Select<IElementField, Command>(commandFunc).ToList<Command>();
        return list.Count == 0 ? (Command) null : (Command) new CombinedCommand(list.First<Command>().GetType().Name, (IList<Command>) list);
    }

    private static Command GetCombinedCommandForFields<T>(
        CommandContext context,
        System.Func<IElementField, Command> commandFunc)
    {
        ApplicationCommandProcessor processor = context.Processor;
        if (!processor.ContextSelection.IsAnyFieldSelected)
            return (Command) null;
        // Only fields of type T are mapped, so if fields are selected but none is a T, the result
        // is null.
        List<Command> list = processor.GetSelectedFields(true).Where<IElementField>((System.Func<IElementField, bool>) (x => x is T)).Select<IElementField, Command>(commandFunc).ToList<Command>();
        return list.Count == 0 ? (Command) null : (Command) new CombinedCommand(list.First<Command>().GetType().Name, (IList<Command>) list);
    }
}
