namespace ElleRen.RibbonDefinition {
    using GarreTix.Common.Gui.DynamicItems;
    using GarreTix.Ribbon.RibbonControl;
    using ElleRen.Core;
    using ElleRen.Core.CommandProcessing;
    using ElleRen.RibbonDefinition.StateUpdaters;
    using ElleRen.Svg;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Describes one ribbon command: its name, icon, command and arguments, how its ribbon item is
    /// built, and which updater keeps its state current. Building an instance registers it in the
    /// catalog.
    /// </summary>
    public class UIActionDefinition {
        /// <summary>
        /// The name of the UIAction for identifying it later
        /// </summary>
        public string Name { get; private set; }
        /// <summary>
        /// The icon for this UIAction
        /// </summary>
        public AnyImage Icon { get; private set; }
        /// <summary>
        /// The outline icon shown when outline ribbon icons are chosen
        /// </summary>
        public AnyImage SimpleIcon { get; private set; }
        /// <summary>
        /// The command definition that this UIAction governs
        /// </summary>
        public CommandDefinition Command {
            // A definition built from its name alone finds its command by that name in the
            // command catalog, once the catalogs have registered their commands; a new-diagram
            // action, named after its diagram, runs the diagram's add command.
            get { return command ?? CommandCatalog.Default.GetCommand(Name) ?? ElleRen.Actions.DiagramCreationCommandCatalog.GetAddCommand(Name); }
            private set { command = value; }
        }
        private CommandDefinition command;
        /// <summary>
        /// The arguments that should be used when executing the command
        /// </summary>
        public CommandArgument[] Arguments { get; private set; }
        /// <summary>
        /// The function that is called to get the RibbonItem based on this UIAction
        /// </summary>
        public Func<RibbonGroup, RibbonItem> RibbonItem { get; internal set; }
        /// <summary>
        /// The feature required for this action to be displayed or to work. If this is set, the command property must not be null
        /// </summary>
        public ApplicationFeature Feature {
            get {
                // An action with no command needs no feature, so it stays available under every
                // licence.
                return Command == null ? ApplicationFeature.None : Command.Feature;
            }
        }
        /// <summary>
        /// The features of which at least one is required for this action
        /// </summary>
        public IEnumerable<ApplicationFeature> Features {
            get {
                return Feature == ApplicationFeature.None ? new ApplicationFeature[0] : new[] { Feature };
            }
        }
        /// <summary>
        /// Indicates whether this action is displayed as depressable state button on the Ribbon
        /// </summary>
        public bool Checkable { get; private set; }
        /// <summary>
        /// The function to get a dynamic items provider from the command processor
        /// </summary>
        public Func<IApplicationCommandProcessorProvider, IDynamicItemsProvider> ItemsProvider { get; private set; }
        /// <summary>
        /// The object that updates the UIAction status
        /// </summary>
        public IUIActionStateUpdater StateUpdater { get; internal set; }
        /// <summary>
        /// The object that decides whether the UIAction is shown
        /// </summary>
        public IUIActionStateUpdater VisibilityUpdater { get; private set; }
        /// <summary>
        /// The object that decides whether the UIAction is enabled
        /// </summary>
        public IUIActionStateUpdater EnabledUpdater { get; private set; }
        /// <summary>
        /// The default keys for this UIAction, which will be set into the UIActionStyle
        /// </summary>
        public Keys DefaultShortcutKeys { get; private set; }

        /// <summary>
        /// Constructor for a UI action definition known by its name: it is added to the default
        /// catalog, its command is the command of the same name, and its ribbon item a button.
        /// </summary>
        /// <param name="catalogName">The name of the catalog that declares it</param>
        /// <param name="name">The name of the UIAction for identifying it later</param>
        public UIActionDefinition(string catalogName, string name) {
            Name = name;
            // With no factory of its own, the action shows as a plain button named after it.
            RibbonItem = group => new RibbonButton(name);
            UIActionCatalog.Default.Add(this);
        }

        /// <summary>
        /// Constructor for a UI action definition
        /// </summary>
        /// <param name="catalog">The catalog that this action will be added to</param>
        /// <param name="name">The name of the UIAction for identifying it later</param>
        /// <param name="command">The command definition that this UIAction governs</param>
        /// <param name="ribbonItem">The function that will get a RibbonItem given a UIActionDefinition</param>
        /// <param name="icon">The icon for this UIAction</param>
        /// <param name="checkable">Indicates whether this action is displayed as depressable state button on the Ribbon</param>
        /// <param name="itemsProvider">The function to get a dynamic items provider from the command processor</param>
        /// <param name="stateUpdater">The object that updates the UIAction status</param>
        /// <param name="defaultShortcutKeys">The default keys for this UIAction, which will be set into the UIActionStyle</param>
        /// <param name="arguments">The arguments that should be used when executing the command</param>
        public UIActionDefinition(UIActionCatalog catalog,
                                  string name,
                                  CommandDefinition command,
                                  Func<RibbonGroup, RibbonItem> ribbonItem,
                                  AnyImage icon = null,
                                  bool checkable = false,
                                  Func<IApplicationCommandProcessorProvider, IDynamicItemsProvider> itemsProvider = null,
                                  IUIActionStateUpdater stateUpdater = null,
                                  Keys defaultShortcutKeys = Keys.None,
                                  CommandArgument[] arguments = null) {
            // Arguments can stay null when none are passed; code reading Arguments must allow for
            // a null array.
            Name = name;
            Icon = icon;
            RibbonItem = ribbonItem;
            Command = command;
            Checkable = checkable;
            ItemsProvider = itemsProvider;
            StateUpdater = stateUpdater;
            DefaultShortcutKeys = defaultShortcutKeys;
            Arguments = arguments;
            // Registration happens last, so the catalog only ever receives a fully assigned
            // definition. A null catalog throws here, after the properties have already been set.
            catalog.Add(this);
        }
    }
}
