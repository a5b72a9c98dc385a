/*
 * Lets the user edit the application's ribbon as a tree and saves only how it differs from the
 * default ribbon. For loading, RibbonUserActionLoader turns either the current or the default
 * ribbon definition into a UserActionGroup tree. For saving, the code walks the top-level nodes of
 * currentActionsTree and rebuilds a RibbonDefinition from each node's Tag and check state. It
 * passes that definition, together with a freshly loaded default, to
 * RibbonDifferentialDefinitionBuilder and writes the result to the user ribbon file. The context
 * menu adds tabs, groups, separators and wraps through helpers inherited from the base editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GarreTix.Controls.CommonDialogs;
using GarreTix.Controls.FastTree;
using GarreTix.Ribbon.RibbonControl;
using ElleRen.Core;
using ElleRen.RibbonDefinition;

namespace ElleRen.Dialogs.Settings.UserActions
{
    public partial class RibbonEditorControl : UserActionEditorControl
    {
        public RibbonEditorControl()
        {
            InitializeComponent();
            // The strip is only created inside InitializeComponent, so its renderer can only be
            // set after that call.
            this.addSpecialContextMenuStrip.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultToolStripRenderer;
        }

        protected override UserActionGroup LoadUserDefinitnion()
        {
            // Both load methods use the same conversion and differ only in which ribbon definition
            // they start from.
            RibbonUserActionLoader loader = new RibbonUserActionLoader(ApplicationMainRibbon.Load(this.MainForm));
            return loader.Load();
        }

        protected override UserActionGroup LoadDefaultDefinition()
        {
            RibbonUserActionLoader loader = new RibbonUserActionLoader(ApplicationMainRibbon.LoadDefault(this.MainForm));
            return loader.Load();
        }

        /// <summary>
        /// The base reset runs first, then the stored ribbon customization is reset through
        /// ApplicationMainRibbon.
        /// </summary>
        protected override void SaveResetToDefaults()
        {
            base.SaveResetToDefaults();

            ApplicationMainRibbon.ResetToDefaults();
        }

        protected override void SaveDefinition()
        {
            // After the base save, the tree is compared against a default ribbon loaded fresh for
            // this call. Only the differences are written, so elements the user left unchanged are
            // not stored in the user file.
            base.SaveDefinition();

            RibbonDefinition.RibbonDefinition currentRibbonDefinition = GetCurrentRibbonDefinition();
            RibbonDifferentialDefinitionBuilder builder =
                new RibbonDifferentialDefinitionBuilder(
                    ApplicationMainRibbon.LoadDefault(this.MainForm), currentRibbonDefinition);

            RibbonDefinition.RibbonDefinition saveDefinition = builder.BuildDifferentialDefinition();

            RibbonDefinitionSaver saver =
                new RibbonDefinitionSaver(ApplicationPaths.Instance.UserRibbonFileName);
            saver.Save(saveDefinition);
        }

        /// <summary>
        /// Every top-level node must carry a UserActionGroup in its Tag, because its Type is read
        /// without a null check. Tabs and context tab groups keep their tree order. Nodes of any
        /// other type are skipped. If more than one quick access bar node exists, the last one
        /// wins.
        /// </summary>
        private RibbonDefinition.RibbonDefinition GetCurrentRibbonDefinition()
        {
            RibbonDefinition.RibbonDefinition ribbonDefinition =
                new RibbonDefinition.RibbonDefinition();

            foreach (FastTreeNode node in currentActionsTree.Nodes)
            {
                UserActionGroup userActionGroup = node.Tag as UserActionGroup;
                switch (userActionGroup.Type)
                {
                    case UserActionGroupType.Tab:
                        ribbonDefinition.AddTab(GetCurrentRibbonDefinitionTab(node));
                        break;
                    case UserActionGroupType.ContextTabGroup:
                        {
                            // The Definition is cast without a null check, so a context tab group
                            // must always carry its original definition. Only its name, caption
                            // and colour are copied into a new object, so the saved tabs come from
                            // the tree and none come from the old definition.
                            RibbonTabGroupDefinition tabGroupDefinition =
                                (RibbonTabGroupDefinition)userActionGroup.Definition;
                            RibbonTabGroupDefinition saveTabGroupDefinition =
                                new RibbonTabGroupDefinition(tabGroupDefinition.Name, tabGroupDefinition.Caption,
                                                             tabGroupDefinition.Color);
                            foreach (FastTreeNode tabNode in node.Nodes)
                            {
                                saveTabGroupDefinition.AddTab(GetCurrentRibbonDefinitionTab(tabNode));
                            }
                            ribbonDefinition.AddContextTabGroup(saveTabGroupDefinition);
                        }
                        break;
                    case UserActionGroupType.QuickAccessBar:
                        ribbonDefinition.QuickAccessBar = GetCurrentRibbonDefinitionQuickAccessBar(node);
                        break;
                }
            }

            return ribbonDefinition;
        }

        /// <summary>
        /// The quick access bar has no group level; its child nodes are converted directly with the
        /// same item logic that groups use.
        /// </summary>
        private RibbonQuickAccessBarDefinition GetCurrentRibbonDefinitionQuickAccessBar(FastTreeNode quickAccessBarNode)
        {
            RibbonQuickAccessBarDefinition quickAccessBarDefinition = new RibbonQuickAccessBarDefinition();

            IList<RibbonItemDefinition> groupItems =
                GetCurrentRibbonDefinitionItems(quickAccessBarNode);

            foreach (RibbonItemDefinition childDefinition in groupItems)
            {
                quickAccessBarDefinition.AddItem(childDefinition);
            }

            return quickAccessBarDefinition;
        }

        /// <summary>
        /// Tabs added from the menu have a null Definition, so their name and caption are both the
        /// text the user entered. Whether the tab is visible is taken from the node's check box.
        /// </summary>
        private RibbonTabDefinition GetCurrentRibbonDefinitionTab(FastTreeNode tabNode)
        {
            UserActionGroup group = tabNode.Tag as UserActionGroup;

            RibbonTabDefinition tab;
            RibbonTabDefinition tabDefinition = (RibbonTabDefinition)group.Definition;
            if (tabDefinition == null)
            {
                tab = new RibbonTabDefinition(group.Name, group.Caption);
            }
            else
            {
                tab = new RibbonTabDefinition(tabDefinition.Name, tabDefinition.Caption);
            }
            tab.Visible = tabNode.IsChecked;

            foreach (RibbonGroupDefinition childDefinition in GetCurrentRibbonDefinitionGroups(tabNode))
            {
                tab.AddGroup(childDefinition);
            }

            return tab;
        }

        /// <summary>
        /// Only child nodes of type Group are kept; any other kind of child under a tab is silently
        /// dropped. As elsewhere, the Tag must be a UserActionGroup, or reading Type throws.
        /// </summary>
        private IList<RibbonGroupDefinition> GetCurrentRibbonDefinitionGroups(FastTreeNode parentNode)
        {
            List<RibbonGroupDefinition> result = new List<RibbonGroupDefinition>();

            foreach (FastTreeNode groupNode in parentNode.Nodes)
            {
                if ((groupNode.Tag as UserActionGroup).Type != UserActionGroupType.Group)
                {
                    continue;
                }

                result.Add(GetCurrentRibbonDefinitionGroup(groupNode));
            }

            return result;
        }

        /// <summary>
        /// A group created in the editor has no dialog action and uses the Large layout. An
        /// existing group keeps its original dialog action and layout. In both cases the items are
        /// rebuilt from the tree.
        /// </summary>
        private RibbonGroupDefinition GetCurrentRibbonDefinitionGroup(FastTreeNode groupNode)
        {
            UserActionGroup group = groupNode.Tag as UserActionGroup;

            RibbonGroupDefinition groupDefinition;
            RibbonGroupDefinition originalDefinition = (RibbonGroupDefinition)group.Definition;
            if (originalDefinition == null)
            {
                groupDefinition = new RibbonGroupDefinition(group.Name, group.Caption, null, RibbonGroupLayout.Large);
            }
            else
            {
                groupDefinition = new RibbonGroupDefinition(originalDefinition.Name, originalDefinition.Caption,
                                                  originalDefinition.DialogAction,originalDefinition.Layout);
            }
            groupDefinition.Visible = groupNode.IsChecked;

            IList<RibbonItemDefinition> groupItems =
                GetCurrentRibbonDefinitionItems(groupNode);

            foreach (RibbonItemDefinition childDefinition in groupItems)
            {
                groupDefinition.AddItem(childDefinition);
            }

            return groupDefinition;
        }

        private IList<RibbonItemDefinition> GetCurrentRibbonDefinitionItems(FastTreeNode groupNode)
        {
            List<RibbonItemDefinition> result = new List<RibbonItemDefinition>();

            foreach (FastTreeNode itemNode in groupNode.Nodes)
            {
                UserActionItem item;
                // The loader returns separators and wraps as UserActionItem values, so they are
                // tested first. Otherwise they would be saved as ordinary action items.
                if (itemNode.Tag is UserActionSeparator)
                {
                    RibbonItemDefinition separatorDefinition = new RibbonItemDefinition(RibbonItemType.Separator);
                    separatorDefinition.Visible = itemNode.IsChecked;
                    result.Add(separatorDefinition);
                    continue;
                }
                else if (itemNode.Tag is UserActionWrap)
                {
                    RibbonItemDefinition wrapDefinition = new RibbonItemDefinition(RibbonItemType.Wrap);
                    wrapDefinition.Visible = itemNode.IsChecked;
                    result.Add(wrapDefinition);
                    continue;
                }

                item = itemNode.Tag as UserActionItem;
                // A node whose Tag is not a user action item adds nothing to the result.
                if (item == null)
                {
                    continue;
                }

                // The node's check state becomes the item's visibility, and the action comes from
                // the item itself, not from the definition it was loaded from.
                RibbonItemDefinition itemDefinition =
                    new RibbonItemDefinition(item.Name, item.Caption, item.Action, itemNode.IsChecked);
                result.Add(itemDefinition);
            }

            return result;
        }

        private void addTabToolStripMenuItem_Click(object sender, EventArgs e)
        {
            string s = InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewRibbonTab", "NewRibbonTabText");
            // A null result from the input box means the user cancelled, so nothing is added.
            if (s != null)
            {
                // A new tab passes null as its definition, which is what later makes
                // GetCurrentRibbonDefinitionTab build it from the entered text.
                FastTreeNode tabNode =
                    CreateGroupNode(new UserActionGroup(UserActionGroupType.Tab, s, s, null));
                AddNodeToUserDefinitionTree(tabNode);
            }
        }

        private void addGroupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode tabNode = GetSelectedTab();
            // A group can only be added when the selection lies inside a tab; otherwise the prompt
            // is never shown.
            if (tabNode != null)
            {
                string s =
                    InputForm.ShowLocalizedInputBox(this.ParentForm, this, "NewRibbonGroup", "NewRibbonGroupText");
                if (s != null)
                {
                    FastTreeNode groupNode =
                        CreateGroupNode(new UserActionGroup(UserActionGroupType.Group, s, s, null));
                    AddNodeToUserDefinitionTree(tabNode, groupNode);
                }
            }
        }

        private void addSeparatorToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode separatorNode =
                CreateItemNode(new UserActionSeparator());
            // The inherited AddItemNode decides where the separator goes.
            AddItemNode(separatorNode);
        }

        private void addWrapToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FastTreeNode wrapNode =
                CreateItemNode(new UserActionWrap());
            AddItemNode(wrapNode);
        }

        /// <summary>
        /// The base editor asks for this menu when it offers its add options.
        /// </summary>
        protected override ContextMenuStrip GetAddingContextMenu()
        {
            return addSpecialContextMenuStrip;
        }

        protected FastTreeNode GetSelectedTab()
        {
            if (currentActionsTree.SelectedNode == null)
            {
                return null;
            }

            // The tab that encloses the current selection is found by walking up with
            // GetParentGroup.
            return GetParentGroup(currentActionsTree.SelectedNode, UserActionGroupType.Tab);
        }
    }
}
