using System;
using System.Collections.Generic;

namespace ElleRen.Core.CommandProcessing
{
    /// <summary>
    /// A command of the program, registered by name in a catalog: it builds the command to execute
    /// (commandCreator) or the action to perform (actionCreator, or actionFactory) from a
    /// CommandContext; the processor runs it (ApplicationCommandProcessor.Execute).
    /// </summary>
    public class CommandDefinition
    {
        public string Name { get; }

        public Func<CommandContext, GarreTix.Common.Commands.Command> CommandCreator { get; }

        public Func<CommandContext, ApplicationAction> ActionCreator { get; }

        public IList<ArgumentDefinition> Arguments { get; set; }

        /// <summary>The feature that the edition must hold for the command to be available.</summary>
        public ApplicationFeature Feature { get; set; }

        public bool Visible { get; set; } = true;

        /// <summary>What the command needs in its context before the ribbon and the menu enable it.</summary>
        public bool ProjectRequired { get; set; }
        public bool DiagramRequired { get; set; }
        public bool FormattedTextBoxRequired { get; set; }
        public bool FolderRequired { get; set; }
        public bool FieldSelectionRequired { get; set; }
        public bool ElementSelectionRequired { get; set; }

        /// <summary>
        /// The positional flags and values between the creators and after the arguments are left at
        /// their defaults by every definition and read by nothing.
        /// </summary>
        public CommandDefinition(CommandCatalog catalog, string name,
            Func<CommandContext, GarreTix.Common.Commands.Command> commandCreator = null,
            bool flag3 = false, bool flag4 = false, bool flag5 = false, bool flag6 = false,
            object value7 = null, object value8 = null, object value9 = null,
            Func<CommandContext, ApplicationAction> actionCreator = null, object value11 = null,
            IList<ArgumentDefinition> arguments = null, object value13 = null, bool flag14 = false, bool flag15 = false,
            ApplicationFeature guiSupportedFeatures = ApplicationFeature.None, object value17 = null)
            : this(catalog, name, arguments, actionCreator, guiSupportedFeatures, commandCreator)
        {
        }

        public CommandDefinition(CommandCatalog catalog, string name, IList<ArgumentDefinition> arguments = null,
            Func<CommandContext, ApplicationAction> actionFactory = null,
            ApplicationFeature applicationFeature = ApplicationFeature.None, Func<CommandContext, GarreTix.Common.Commands.Command> commandCreator = null)
        {
            Name = name;
            Arguments = arguments ?? new ArgumentDefinition[0];
            ActionCreator = actionFactory;
            CommandCreator = commandCreator;
            Feature = applicationFeature;
            catalog?.Add(this);
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
