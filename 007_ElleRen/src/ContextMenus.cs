/*
 * Builds the diagram's five context menus once, in the constructor. Each menu is written as a list
 * of action names, and Build turns that list into a classic menu definition, with each "-"
 * becoming a separator. Build then passes the definition with the command processor provider to
 * ClassicMenuBuilder, which fills the given BetterContextMenu. After construction the properties
 * only expose the finished menus; nothing here rebuilds them.
 */
using GarreTix.Controls.BetterToolbars.Menu;
using GarreTix.Ribbon.ClassicMenu;
using ElleRen.ClassicMenu;
using ElleRen.Core.CommandProcessing;
using Menu = GarreTix.Ribbon.ClassicMenu.Menu;

namespace ElleRen
{
    /// <summary>
    /// The diagram's context menus, built once for the main window from the ribbon's actions: over
    /// an element, a field, a label and a relationship, and the menu that a dropped element opens
    /// (the "...Here" actions). "-" stands for a separator.
    /// </summary>
    public class ContextMenus
    {
        /// <summary>
        /// Each menu object exists before the constructor body runs, so Build fills the same
        /// instances the properties return.
        /// </summary>
        public BetterContextMenu ElementContextMenu { get; } = new BetterContextMenu();
        public BetterContextMenu FieldContextMenu { get; } = new BetterContextMenu();
        public BetterContextMenu LabelContextMenu { get; } = new BetterContextMenu();
        public BetterContextMenu RelationshipContextMenu { get; } = new BetterContextMenu();
        public BetterContextMenu DropContextMenu { get; } = new BetterContextMenu();

        public ContextMenus(IApplicationCommandProcessorProvider provider)
        {
            // The property's name serves as the menu's name; it is given both to the Menu and to
            // BuildTo.
            Build(provider, ElementContextMenu, nameof(ElementContextMenu),
                "Cut", "Copy", "Paste", "Delete", "-", "BringToFront", "SendToBack", "-", "ElementProperties");
            Build(provider, FieldContextMenu, nameof(FieldContextMenu),
                "RenameField", "-", "PublicField", "PrivateField", "ProtectedField", "PackageField", "-", "StaticField", "AbstractField", "-", "Delete", "-", "FieldProperties");
            Build(provider, LabelContextMenu, nameof(LabelContextMenu),
                "LabelPositionLeft", "LabelPositionRight", "LabelPositionTop", "LabelPositionBottom", "-", "ElementProperties");
            Build(provider, RelationshipContextMenu, nameof(RelationshipContextMenu),
                "ReverseRelationship", "SetAutoPath", "-", "Cut", "Copy", "Delete", "-", "ElementProperties");
            // The drop menu's "...Here" actions fall into four blocks split by "-": three, three,
            // six and six actions.
            Build(provider, DropContextMenu, nameof(DropContextMenu),
                "CopyIndependentHere", "CopySharedModelHere", "SetRepresentingElementHere", "-",
                "AddExistingConnectionHere", "AddNewConnectionHere", "ConnectWithNewElementHere", "-",
                "SwapElementsHere", "MakeSameSizeHere", "MakeSameWidthHere", "MakeSameHeightDropHere", "MakeSameElementTypeHere", "IncorporateToFlowHere", "-",
                "CopyStyleHere", "CopyStereotypesHere", "CopyTaggedValuesHere", "CopyDataHere", "CopySharedDataHere", "CopyContainerLayoutHere");
        }

        private static void Build(IApplicationCommandProcessorProvider provider, BetterContextMenu contextMenu, string name, params string[] actions)
        {
            var menu = new Menu(name);
            foreach (var action in actions)
                menu.Items.Add(action == "-" ? new MenuSeparator() : new MenuCommandItem(action));

            // All five menus get the application's default toolbar renderer, so they share one
            // look.
            contextMenu.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            new ClassicMenuBuilder(menu).BuildTo(provider, contextMenu, name);
        }
    }
}
