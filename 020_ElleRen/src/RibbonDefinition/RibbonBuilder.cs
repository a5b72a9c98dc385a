/*
 * Turns a ribbon definition tree into live ribbon controls. BuildTo fills the title bar's
 * quick-access commands first, then the main tabs, then the context tab groups. Tabs, groups and
 * items are built top-down, and each level skips definitions marked invisible. Every item goes
 * through BuildRibbonItem, which creates the control from its action definition and configures it.
 * The command processor provider is kept in a field so that item building deep in the tree can
 * hand it to dynamic drop-down item providers. It must be set, through BuildTo or the public
 * BuildRibbonItem, before items are built.
 */
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core.CommandProcessing;
using ElleRen.RibbonDefinition.StateUpdaters;
using System;
using System.Linq;

namespace ElleRen.RibbonDefinition
{
    public class RibbonBuilder
    {
        private RibbonDefinition ribbonDefinition;
        /// <summary>
        /// Set by BuildTo or by the public BuildRibbonItem, and read only when a drop-down item's
        /// provider is invoked; it stays null until one of them runs.
        /// </summary>
        private IApplicationCommandProcessorProvider processorProvider;

        public RibbonBuilder(RibbonDefinition definition)
        {
            this.ribbonDefinition = definition;
        }
        public void BuildTo(RibbonBar targetRibbonBar, GarreTix.Ribbon.RibbonForms.RibbonTitle targetRibbonTitle, IApplicationCommandProcessorProvider processorProvider)
        {
            // A missing definition or ribbon bar turns the whole call into a no-op, while a
            // missing title only skips the quick-access part.
            if (ribbonDefinition == null || targetRibbonBar == null)
                return;

            this.processorProvider = processorProvider;
            if (targetRibbonTitle != null)
                BuildQuickAccess(targetRibbonTitle, ribbonDefinition);

            BuildTabs(targetRibbonBar, ribbonDefinition);
            BuildContextGroups(targetRibbonBar, ribbonDefinition);
        }

        private void BuildQuickAccess(GarreTix.Ribbon.RibbonForms.RibbonTitle targetTitle, RibbonDefinition ribbonDefinition)
        {
            // Existing title buttons are cleared first so that a rebuild does not pile up
            // duplicates, and a separator is always placed before the defined items.
            targetTitle.ClearCommandButtons();
            targetTitle.AddCommandButton(new RibbonSeparator());
            foreach (RibbonItemDefinition itemDefinition in ribbonDefinition.QuickAccessBar.Items)
            {
                BuildItem(targetTitle.TitleCommandsGroup, itemDefinition);
            }
            // The layout is refreshed once, after all quick-access items are in place.
            targetTitle.UpdateLayout();
        }

        private void BuildTabs(RibbonBar ribbonBar, RibbonDefinition definition)
        {
            foreach (RibbonTabDefinition tabDefinition in definition.Tabs)
            {
                var tab = BuildTab(ribbonBar, tabDefinition);
                if (tab != null)
                    ribbonBar.AddTab(tab);
            }
        }

        private void BuildContextGroups(RibbonBar ribbonBar, RibbonDefinition definition)
        {
            foreach (var groupDefinition in definition.ContextGroups)
            {
                // The context group is attached to the bar before its tabs are built; tabs whose
                // definition is invisible come back null and are left out.
                RibbonContextTabGroup ctxGroup = new RibbonContextTabGroup(groupDefinition.Name, groupDefinition.Caption, groupDefinition.Color);
                ribbonBar.AddContextGroup(ctxGroup);
                foreach (RibbonTabDefinition tabDefinition in groupDefinition.Tabs)
                {
                    var tab = BuildTab(ribbonBar, tabDefinition);
                    if (tab != null)
                        ctxGroup.AddTab(tab);
                }
            }
        }

        private RibbonTab BuildTab(RibbonBar ribbonBar, RibbonTabDefinition tabDefinition)
        {
            // Invisible tabs yield null, so every caller checks the result before adding it.
            if (!tabDefinition.Visible)
                return null;

            RibbonTab tab = new RibbonTab(tabDefinition.Caption);
            tab.Name = tabDefinition.Name;
            foreach (RibbonGroupDefinition groupDefinition in tabDefinition.Groups)
            {
                BuildGroups(tab, groupDefinition);
            }
            
            return tab;
        }

        private void BuildGroups(RibbonTab tab, RibbonGroupDefinition groupDefinition)
        {
            if (!groupDefinition.Visible)
                return;

            RibbonGroup group = new RibbonGroup(groupDefinition.Caption);
            group.Name = groupDefinition.Name;
            // The group joins the tab before its items are built, so a visible group with no
            // buildable items still appears, empty.
            tab.AddGroup(group);

            if (groupDefinition.DialogAction != null)
            {
                // The group's Tag holds its dialog action, whereas an item's Tag holds its item
                // definition.
                group.Tag = groupDefinition.DialogAction;
                group.ShowDialogButton = true;
            }

            foreach (RibbonItemDefinition itemDefinition in groupDefinition.Items)
            {
                BuildItem(group, itemDefinition);
            }

            // With no explicit layout, the choice depends on the controls just built. For example,
            // [TextBox, Button] gives Rows, while [Button, Button] gives Columns.
            if (groupDefinition.Layout == RibbonGroupLayout.Default)
            {
                if (group.Items.Any(x => x is RibbonTextBox || x is RibbonComboBox))
                    group.Layout = RibbonGroupLayout.Rows;
                else
                    group.Layout = RibbonGroupLayout.Columns;
            }
            else
            {
                group.Layout = groupDefinition.Layout;
            }
        }

        private void BuildItem(RibbonGroup group, RibbonItemDefinition itemDefinition)
        {
            switch (itemDefinition.Type)
            {
                case RibbonItemType.Action:
                    // The returned item is not needed here, because BuildRibbonItem adds it to the
                    // group itself.
                    BuildRibbonItem(group, itemDefinition);
                    break;
                case RibbonItemType.Separator:
                    group.AddItem(new RibbonSeparator(), true);
                    break;
                case RibbonItemType.Wrap:
                    // A wrap marks the last item added so far, and a wrap at the start of an empty
                    // group is ignored.
                    if (group.Items.Any())
                        group.Items.Last().WrapAfter = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This is the entry point for building a single item outside BuildTo. It replaces the
        /// stored provider, which later builds on this instance then use.
        /// </summary>
        public RibbonItem BuildRibbonItem(IApplicationCommandProcessorProvider processorProvider, RibbonGroup group, RibbonItemDefinition itemDefinition)
        {
            this.processorProvider = processorProvider;
            return BuildRibbonItem(group, itemDefinition);
        }

        private RibbonItem BuildRibbonItem(RibbonGroup group, RibbonItemDefinition itemDefinition)
        {
            // Hidden items and items without an action return null and add nothing to the group.
            if (!itemDefinition.Visible)
                return null;

            UIActionDefinition def = itemDefinition.Action;

            if (def != null)
            {
                RibbonItem item = def.RibbonItem(group);
                // This is true only when the action names a feature and that feature is not
                // available; ApplicationFeature.None always leaves the item available.
                item.PermanentlyNotAvailable = (def.Feature != Core.ApplicationFeature.None ? !ElleRen.Core.ApplicationInfo.IsAvailableFeature(def.Feature) : false);
                if (item is RibbonImageItem)
                {
                    ((RibbonImageItem)item).Image = def.Icon;
                }
                if (item is RibbonButton)
                {
                    ((RibbonButton)item).CheckOnClick = def.Checkable;
                    // Important buttons show their image only, with text and arrow hidden.
                    if (itemDefinition.Important)
                        ((RibbonButton)item).DefaultDisplayType = ButtonDisplayType.HideTextAndArrow;
                }

                // The items provider is called only for drop-down buttons, and it receives the
                // provider stored in the field.
                if (def.ItemsProvider != null && item is RibbonDropDownButton)
                {
                    ((RibbonDropDownButton)item).DynamicItemsProvider = def.ItemsProvider(processorProvider);
                }
                item.Tag = itemDefinition;
                // A null argument list becomes an empty array, so Argument is never null on a
                // built item.
                if (def.Arguments == null)
                    item.Argument = new CommandArgument[] { };
                else
                    item.Argument = def.Arguments.ToArray();


                // Updaters already supplied by the created item win over the action's ones; the
                // action's command requirements give the item its enabled updater.
                UIActionCatalog.SetStateUpdaters(item, def);

                // An empty caption falls back to the definition's name.
                if (!string.IsNullOrEmpty(itemDefinition.Caption))
                    item.LocalizationName = itemDefinition.Caption;
                else
                    item.LocalizationName = itemDefinition.Name;

                group.AddItem(item, true);
                return item;
            }

            return null;
        }

    }
}
