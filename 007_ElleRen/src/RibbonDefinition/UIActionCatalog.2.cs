using GarreTix.Ribbon.RibbonControl;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.RibbonDefinition.StateUpdaters;
using System.Collections.Generic;
using System.Linq;

namespace ElleRen.RibbonDefinition;

/// <summary>
/// Represents a catalog of <see cref="UIActionDefinition"/> objects.
/// </summary>
public partial class UIActionCatalog
{
    private Dictionary<string, UIActionDefinition> definitions = [];

    /// <summary>
    /// Gets the default <see cref="UIActionCatalog"/> object. If one does not exist it is created.
    /// This property is read-only.
    /// </summary>
    public static UIActionCatalog Default
    {
        get
        {
            // The instance is created lazily on first access without locking, so concurrent first
            // access could create more than one instance.
            if (_default == null)
            {
                _default = new UIActionCatalog();
                // The command catalogs register their commands in their static initializers; they
                // run here, so that each action finds its command by name.
                foreach (var type in new[] { typeof(DialogCommandCatalog), typeof(DiagramCreationCommandCatalog), typeof(ElleRen.Controls.FormattedTextEditor.FormattedTextCommandCatalog), typeof(Core.CommandProcessing.Actions.ContextDrop.DragAndDropCommandCatalog) })
                {
                    System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(type.TypeHandle);
                }
            }
            return _default;
        }
    }
    /// <summary>
    /// Gets an enumeration of <see cref="UIActionDefinition"/> objects. This property is read-only.
    /// </summary>
    public IEnumerable<UIActionDefinition> AllDefinitions { get { return definitions.Values; } }
    internal bool Add(UIActionDefinition definition)
    {
        // Names are unique; a definition whose name is already registered is ignored and false is
        // returned, so the first one registered is kept.
        if (!definitions.ContainsKey(definition.Name))
        {
            definitions.Add(definition.Name, definition);
            return true;
        }
        return false;
    }
    /// <summary>
    /// Gets an existing <see cref="UIActionDefinition"/> based on a key of the unique name. If the
    /// name does not exist then null is returned.
    /// </summary>
    /// <param name="name">The unique name of a UI actoion definition.</param>
    /// <returns>If <paramref name="name"/> matches an existing definition it is returned, otherwise
    /// null is returned.</returns>
    public UIActionDefinition? Get(string? name)
    {
        // A null name returns null instead of throwing from the dictionary lookup.
        if ((name != null) && (definitions.ContainsKey(name)))
        {
            return definitions[name];
        }
        return null;
    }

    /// <summary>
    /// Creates a <see cref="RibbonItem"/> based on the <paramref name="definition"/> provided and
    /// a <see cref="RibbonGroup"/> to have the output added to.
    /// </summary>
    /// <param name="group">A <see cref="RibbonGroup"/> to add the created object to.</param>
    /// <param name="definition">A <see cref="UIActionDefinition"/> to based the output on.</param>
    /// <returns>Returns a ribbon item based on the initialization parameters.</returns>
    public static RibbonItem CreateRibbonItem(RibbonGroup group, UIActionDefinition definition)
    {
        RibbonItem result = definition.RibbonItem(group);
        // The command is stored in the tag so the handler for this item can find it.
        result.Tag = definition.Command;
        // The item stays unavailable for good unless at least one of the definition's features is
        // available.
        result.PermanentlyNotAvailable = !ApplicationInfo.IsAvailableAtLeastOneFeature(definition.Features);

        if (definition.Arguments != null)
        {
            // Only the first argument is passed to the item; an empty argument list leaves it
            // null.
            result.Argument = definition.Arguments.FirstOrDefault();
        }

        if (result is RibbonImageItem imageItem)
        {
            imageItem.Image = definition.Icon;
            // A registered workspace icon for this name takes precedence over the definition's
            // simple icon.
            imageItem.SimpleImage = WorkspaceCommandIcons.Get(definition.Name) ?? definition.SimpleIcon;
        }

        // This runs after the item is built so that any updaters the definition's factory already
        // set are left in place.
        SetStateUpdaters(result, definition);

        return result;
    }

    /// <summary>
    /// Dynamically sets the state updaters based on information in a definition.
    /// </summary>
    /// <param name="item">The UI item to have state updaters set on it if it doesn't have custom state updaters already set.</param>
    /// <param name="definition">The definition to read default state updaters from.</param>
    public static void SetStateUpdaters(RibbonItem item, UIActionDefinition definition)
    {
        // For some reason only numbering doesn't use the default values so we'll check to make sure it isn't numbering first.
        if (definition == Numbering)
        {
            return;
        }

        // An updater already set on the item is kept, so only the missing updaters are filled in
        // from the definition.
        if (item.StateUpdater == null && definition.StateUpdater != null)
        {
            item.StateUpdater = new RibbonItemStateUpdaterWrapper(definition.StateUpdater);
        }

        if (item.VisibilityStateUpdater == null && definition.VisibilityUpdater != null)
        {
            item.VisibilityStateUpdater = new RibbonItemVisibilityUpdaterWrapper(definition.VisibilityUpdater);
        }

        // If we've got a custom enabled updater already then we'll leave as is.
        if (item.EnabledStateUpdater == null &&
            ((definition.Command != null &&
              (definition.Command.ProjectRequired
            || definition.Command.DiagramRequired
            || definition.Command.FormattedTextBoxRequired
            || definition.Command.FolderRequired
            || definition.Command.FieldSelectionRequired
            || definition.Command.ElementSelectionRequired))
            || definition.EnabledUpdater != null))
        {
            // A definition's own enabled updater takes precedence over the updater built from the
            // command's requirement flags.
            if (definition.EnabledUpdater != null)
            {
                item.EnabledStateUpdater = new RibbonItemEnabledUpdaterWrapper(definition.EnabledUpdater);
            }
            else
            {
                // Each condition below turns the item off when its requirement is unmet; the item
                // is enabled only if none of them applies. A missing selection counts as nothing
                // selected, so an element or field requirement with no selection disables the
                // item. The diagram switched to changes it as well.
                item.EnabledStateUpdater = new RibbonItemEnabledUpdaterWrapper(new GeneralBoolStateUpdater(
                    x =>
                    !((definition.Command.ProjectRequired && x.ContextProject == null) ||
                    (definition.Command.DiagramRequired && x.ContextDiagram == null) ||
                    (definition.Command.FormattedTextBoxRequired && x.ContextFormattedText == null) ||
                    (definition.Command.FolderRequired && x.ContextFolder == null) ||
                    (definition.Command.ElementSelectionRequired && (!x.ContextSelection?.IsAnyElementSelected ?? true)) ||
                    (definition.Command.FieldSelectionRequired && (x.ContextField == null && (!x.ContextSelection?.IsAnyFieldSelected ?? true)))),
                    StateChangingEvents.DiagramChangeEvent.Instance));
            }
        }
    }
}
