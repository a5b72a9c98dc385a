/*
 * Edits a user-customisable set of UI actions with two trees and a shortcut key map. On load it
 * localizes, loads the shortcut key file and calls BindData, which fills the left tree from the
 * action catalog plus a default gallery and the right tree from the user definition; subclasses
 * supply those definitions through the virtual Load methods. Buttons and tree events change the
 * right tree or the shortcut map and only raise the change flags. Nothing is written until Save,
 * which uses those flags to pick what to persist through the virtual Save hooks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Linq;
using GarreTix.Localization;
using GarreTix.Common.Lists;
using GarreTix.Controls.FastTree;
using GarreTix.Controls.Utils;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.RibbonDefinition;
using ElleRen.Resources.Properties;
using ElleRen.Svg;
using GarreTix.Controls.BetterToolbars.Menu;
using System.Drawing;

namespace ElleRen.Dialogs.Settings.UserActions
{
    using Resources = ElleRen.Resources.Properties.Resources;

    public partial class UserActionEditorControl : UserControl, ILocalizable
    {
        /// <summary>
        /// Shared by both trees; images are keyed by action name, so each name is stored once.
        /// </summary>
        private EnhancedImageList iconList = new EnhancedImageList();
        private string allText;
        /// <summary>
        /// Set by any edit to the right tree; Save checks it before resetToDefaults, so it wins
        /// over a pending reset.
        /// </summary>
        private bool wasDefinitionChanged = false;
        /// <summary>
        /// Stays true once set, even after later edits, so Save still reports a change.
        /// </summary>
        private bool resetToDefaults = false;
        private bool wasShortcutKeysChanged = false;
        private UserActionGroup definitionGallery;
        private UserActionGroup currentDefinition;
        private ShortcutKeysManager shortcutKeys = new ShortcutKeysManager();
        private MainForm mainForm;
        private Image groupIcon;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public MainForm MainForm
        {
            get { return mainForm; }
            set { mainForm = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Image GroupIcon
        {
            get { return groupIcon; }
            set { groupIcon = value; }
        }

        public UserActionEditorControl()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Must run before BindData, since it sets allText, the caption of the root node in the
            // left tree.
            ApplyLocalization();
            // Both trees get the image list before BindData, because node ImageKeys resolve
            // against it.
            allActionsTree.ImageList = iconList;
            currentActionsTree.ImageList = iconList;
            // When the loaded settings say to use defaults, the defaults are built in memory here;
            // they are written back only if a later edit sets wasShortcutKeysChanged.
            string filename = ApplicationPaths.Instance.UserShortcutKeysFileName;
            shortcutKeys.Load(filename);
            if (shortcutKeys.UseDefaultShortcutKeys)
                shortcutKeys.InitializeDefaults();

            BindData(false);
            SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(moveDownButton, Resources.Down1, this);
            ControlUtils.SetButtonImage(moveUpButton, Resources.Up1, this);
        }

        /// <summary>
        /// Rebuilds both trees from scratch. The left tree gets the sorted catalog under an "All"
        /// root followed by the default gallery. The right tree gets the gallery when useDefaults
        /// is true, otherwise a freshly loaded user definition. With useDefaults, currentDefinition
        /// is not reloaded and keeps its last value.
        /// </summary>
        private void BindData(bool useDefaults)
        {
            allActionsTree.Clear();
            currentActionsTree.Clear();
            definitionGallery = LoadDefaultDefinition();
            SpecializedLocalizer itemsLocalizer = Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");
            definitionGallery.Localize(itemsLocalizer);
            BindDefinitions(allActionsTree, UIActionCatalog.Default.AllDefinitions);
            BindDefinition(allActionsTree, definitionGallery);
            if (useDefaults)
            {
                BindDefinition(currentActionsTree, definitionGallery);
            }
            else
            {
                currentDefinition = LoadUserDefinition();
                currentDefinition.Localize(itemsLocalizer);

                BindDefinition(currentActionsTree, currentDefinition);
            }
        }

        /// <summary>
        /// Hook for subclasses; the base returns null, and BindDefinition then adds nothing to the
        /// tree.
        /// </summary>
        protected virtual UserActionGroup LoadUserDefinition()
        {
            return null;
        }

        protected virtual UserActionGroup LoadDefaultDefinition()
        {
            return null;
        }

        /// <summary>
        /// Adds one root node with every catalog definition beneath it, sorted by the unlocalized
        /// Name while showing the localized caption. Each node's Tag is a new UserActionItem marked
        /// Visible, which addButton_Click later copies by reference.
        /// </summary>
        private void BindDefinitions(FastTree treeControl, IEnumerable<UIActionDefinition> allDefinitions)
        {
            SpecializedLocalizer Localizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Items");
            FastTreeNode root = new FastTreeNode(allText);
            treeControl.AddNode(root);
            foreach (UIActionDefinition definition in allDefinitions.OrderBy(x => x.Name))
            {
                FastTreeNode node = new FastTreeNode(Localizer.Get(definition.Name) + GetEditionInfo(definition));
                node.ImageKey = GetImageKey(definition.Name, definition.Icon?.GetSmallIcon(this));
                node.Tag = new UserActionItem
                {
                    Name = definition.Name,
                    Caption = Localizer.Get(definition.Name),
                    Icon = definition.Icon?.GetSmallIcon(this),
                    Action = definition,
                    Visible = true
                };
                root.AddNode(node);
            }
            treeControl.UpdateContent();
        }

        /// <summary>
        /// Top-level groups get the GroupIcon image; nested groups built by BindGroup get none. A
        /// group is tested before the plain item case because UserActionGroup is itself a
        /// UserActionItem.
        /// </summary>
        private void BindDefinition(FastTree treeControl, UserActionGroup parentGroup)
        {
            if (parentGroup == null)
                return;

            foreach (UserActionItem item in parentGroup.Items)
            {
                if (item is UserActionGroup)
                {
                    UserActionGroup group = (UserActionGroup)item;
                    FastTreeNode node = treeControl.AddNode(CreateGroupNode(group));
                    node.Image = groupIcon;
                    BindGroup(node, group);
                }
                else
                {
                    treeControl.AddNode(CreateItemNode(item));
                }
            }
            treeControl.UpdateContent();
        }

        /// <summary>
        /// Separators and wraps get fixed captions and no image key; other items show Caption, or
        /// Name when Caption is null, plus the edition suffix. The check box mirrors the item's
        /// Visible flag.
        /// </summary>
        protected FastTreeNode CreateItemNode(UserActionItem item)
        {
            if (item is UserActionSeparator)
            {
                FastTreeNode node = new FastTreeNode("-- Separator -------------------");
                node.Tag = item;
                node.IsChecked = item.Visible;
                return node;
            }
            else if (item is UserActionWrap)
            {
                FastTreeNode node = new FastTreeNode("-- Wrap ------------------------");
                node.Tag = item;
                node.IsChecked = item.Visible;
                return node;
            }
            else
            {
                FastTreeNode node = new FastTreeNode((item.Caption ?? item.Name) + GetEditionInfo(item.Action));
                node.Name = node.Name;
                node.ImageKey = GetImageKey(item.Name, item.Icon?.GetSmallIcon(this));
                node.Tag = item;
                node.IsChecked = item.Visible;
                return node;
            }
        }

        /// <summary>
        /// Builds the edition suffix from the definition's features. A null definition or one with
        /// no features gives "". The first feature available for Standard ends the loop with "
        /// (Standard+)".
        /// </summary>
        private string GetEditionInfo(UIActionDefinition definition)
        {
            if (definition == null)
                return "";

            OrderedEdition edition = OrderedEdition.None;
            foreach (ApplicationFeature feature in definition.Features)
            {
                if (ApplicationInfo.IsAvailableForStandard(feature))
                {
                    edition = OrderedEdition.Standard;
                    break;
                } // You cannot be better than standard.
                else
                {
                    // The Premium and Professional branches run only when the current edition's
                    // numeric value is above 2 or 3. Otherwise, any feature available for Ultimate
                    // sets Ultimate, and a later feature can overwrite an earlier result.
                    if ((int)edition > 2 && ApplicationInfo.IsAvailableForPremium(feature))
                        edition = OrderedEdition.Premium;
                    else if ((int)edition > 3 && ApplicationInfo.IsAvailableForProfessional(feature))
                        edition = OrderedEdition.Professional;
                    else if (ApplicationInfo.IsAvailableForUltimate(feature))
                        edition = OrderedEdition.Ultimate;
                }
            }
            switch (edition)
            {
                case OrderedEdition.None:
                    return "";
                case OrderedEdition.Standard:
                    return " (Standard+)";
                case OrderedEdition.Premium:
                    return " (Premium+)";
                case OrderedEdition.Professional:
                    return " (Professional+)";
                case OrderedEdition.Ultimate:
                    return " (Ultimate)";
            }
            return "";
        }

        /// <summary>
        /// Returns null, so the node shows no image, when either the name or the image is missing.
        /// If a name is already in the list, its first image is kept and later images for it are
        /// ignored.
        /// </summary>
        private string GetImageKey(string name, Image image)
        {
            if (name == null || image == null)
                return null;

            if (!iconList.ContainsImage(name))
            {
                iconList.AddImage(name, image);
            }
            return name;
        }

        /// <summary>
        /// Recurses to any depth. A group node's children are built here before the tree's
        /// UpdateContent call in BindDefinition.
        /// </summary>
        private void BindGroup(FastTreeNode parentGroupNode, UserActionGroup parentGroup)
        {
            foreach (UserActionItem item in parentGroup.Items)
            {
                if (item is UserActionGroup)
                {
                    UserActionGroup group = (UserActionGroup)item;
                    FastTreeNode node = parentGroupNode.AddNode(CreateGroupNode(group));
                    BindGroup(node, group);
                }
                else
                {
                    parentGroupNode.AddNode(CreateItemNode(item));
                }
            }
        }

        /// <summary>
        /// Group captions are looked up in the "Groups" localizer section, unlike items, which use
        /// "Items".
        /// </summary>
        protected FastTreeNode CreateGroupNode(UserActionGroup group)
        {
            SpecializedLocalizer groupsLocalizer = GarreTix.Localization.Localizer.Instance.GetSpecializedLocalizer("Ribbon", "Groups");
            FastTreeNode node = new FastTreeNode(groupsLocalizer.Get(group.Caption));
            node.Name = node.Name;
            node.Tag = group;
            node.IsChecked = group.Visible;
            return node;
        }

        private void moveUpButton_Click(object sender, EventArgs e)
        {
            currentActionsTree.MoveUpSelected();
            wasDefinitionChanged = true;
        }

        private void moveDownButton_Click(object sender, EventArgs e)
        {
            currentActionsTree.MoveDownSelected();
            wasDefinitionChanged = true;
        }

        /// <summary>
        /// Copies each selected left-tree node whose Tag is an item, groups included, but without
        /// its children. The copy shares the same Tag object and starts checked. The "All" root has
        /// no item Tag, so it is skipped. Copies go under the group chosen by GetSelectedGroup;
        /// when there is none, AddItemNode returns false and nothing is added.
        /// </summary>
        private void addButton_Click(object sender, EventArgs e)
        {
            foreach (FastTreeNode node in allActionsTree.SelectedNodes)
            {
               if (node != null && node.Tag is UserActionItem)
                {
                    FastTreeNode selectedNode = node;
                    FastTreeNode copyNode = new FastTreeNode();
                    copyNode.Text = selectedNode.Text;
                    copyNode.Tag = selectedNode.Tag;
                    copyNode.Name = selectedNode.Name;
                    copyNode.ImageKey = selectedNode.ImageKey;
                    copyNode.IsChecked = true;
                    AddItemNode(copyNode);
                }
            }
        }

        protected bool AddItemNode(FastTreeNode node)
        {
            FastTreeNode group = GetSelectedGroup(currentActionsTree);
            if (group != null)
            {
                group.AddNode(node);
                currentActionsTree.UpdateContent();
                wasDefinitionChanged = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns the selected node if it is a group that CanBeParentOfItem accepts. If the
        /// selection is an item, it returns that item's parent, which is null at top level. Groups
        /// are tested first because every group is also an item.
        /// </summary>
        private FastTreeNode GetSelectedGroup(FastTree treeControl)
        {
            if (treeControl.SelectedNode == null)
                return null;

            if (treeControl.SelectedNode.Tag is UserActionGroup)
            {
                UserActionGroup parentGroup = (UserActionGroup)treeControl.SelectedNode.Tag;
                if (CanBeParentOfItem(parentGroup))
                {
                    return treeControl.SelectedNode; //Selected group is a group and it can contain items.
                }
            }
            else if (treeControl.SelectedNode.Tag is UserActionItem)
                return treeControl.SelectedNode.Parent; //Selected group is an item, select parent.
            return null;
        }

        /// <summary>
        /// Subclasses may widen or narrow which group types accept items; the base accepts only
        /// plain Group type.
        /// </summary>
        protected virtual bool CanBeParentOfItem(UserActionGroup group)
        {
            return group.Type == UserActionGroupType.Group;
        }

        /// <summary>
        /// Confirmation is asked only for multi-selection or a selected group; answering No cancels
        /// the whole removal.
        /// </summary>
        private void removeButton_Click(object sender, EventArgs e)
        {
            if (currentActionsTree.SelectedNodes.Count() > 1
                || currentActionsTree.SelectedNode?.Tag is UserActionGroup)
            {
                if (Localizer.Instance.ShowLocalizedMessageBox("RemoveGroup", MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                   return;
            }

            // Iterates a copy of the selection so removing nodes does not change the sequence
            // being enumerated. Top-level nodes are removed from the tree itself, others from
            // their parent.
            foreach (FastTreeNode node in new List<FastTreeNode>(currentActionsTree.SelectedNodes))
            {
                if (node != null)
                {
                    if (node.Parent == null)
                        currentActionsTree.RemoveNode(node);
                    else
                        node.Parent.RemoveNode(node);
                    currentActionsTree.UpdateContent();
                    wasDefinitionChanged = true;
                }
            }
        }

        /// <summary>
        /// Writes the shortcut file only when keys changed. A definition edit is saved in
        /// preference to a reset, and SaveResetToDefaults runs only when no edit followed the
        /// reset. Returns true if any of the three flags is set.
        /// </summary>
        public bool Save()
        {
            if (wasShortcutKeysChanged)
            {
                string filename = ApplicationPaths.Instance.UserShortcutKeysFileName;
                shortcutKeys.Save(filename);
            }

            if (wasDefinitionChanged)
            {
                SaveDefinition();
            }
            else if (resetToDefaults)
            {
                SaveResetToDefaults();
            }

            return wasShortcutKeysChanged || wasDefinitionChanged || resetToDefaults;
        }

        protected virtual void SaveResetToDefaults()
        {
        }

        protected virtual void SaveDefinition()
        {
        }

        private void currentActionsTree_AfterCheck(object sender, NodeEventArgs e)
        {
            // Fires for any check box toggle in the right tree, so toggling visibility counts as a
            // definition edit.
            wasDefinitionChanged = true;
        }

        /// <summary>
        /// Clearing wasDefinitionChanged lets Save take the reset path unless the user edits again
        /// after resetting.
        /// </summary>
        private void resetToDefaultsButton_Click(object sender, EventArgs e)
        {
            wasDefinitionChanged = false;
            resetToDefaults = true;
            BindData(true);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            allText = localizer.Get("All");
            return localizer;
        }

        public string LocalizedFormName { get { return "UserActionEditor"; } }

        /// <summary>
        /// Returns the Action of the selected item, group, separator or wrap. The result is null
        /// when nothing is selected or the item has no Action.
        /// </summary>
        private UIActionDefinition GetSelectedItem()
        {
            FastTreeNode selectedNode = this.currentActionsTree.SelectedNode;
            if (selectedNode == null)
                return null;

            if (!(selectedNode.Tag is UserActionItem))
                return null;

            UserActionItem item = selectedNode.Tag as UserActionItem;
            if (item != null)
            {
                return item.Action;
            }
            return null;
        }

        /// <summary>
        /// When the new selection has no action, the current key text box keeps its previous value.
        /// </summary>
        private void currentActionsTree_AfterSelect(object sender, NodeEventArgs e)
        {
            var action = GetSelectedItem();
            if (action != null)
            {
                currentShortcutKeyTextBox.Text = shortcutKeys.GetShortcutKeysInfoFor(action);
                newShortcutKeysBox.Clear();
            }
        }

        /// <summary>
        /// An empty box is ignored, which covers clearing it programmatically on selection or from
        /// the clear button. A key combination already bound to another action asks before
        /// replacing; No leaves the map unchanged. The selected action's old keys are cleared
        /// first, so it ends up with exactly the new combination.
        /// </summary>
        private void newShortcutKeysBox_ShortcutKeysChanged(object sender, EventArgs e)
        {
            if (newShortcutKeysBox.Text.Length == 0)
                return;

            var action = GetSelectedItem();
            if (action != null)
            {
                Keys shortcutKeyValue = newShortcutKeysBox.ShortcutKeys;
                var matchingAction = shortcutKeys.GetAction(shortcutKeyValue);
                if (matchingAction != null)
                {
                    if (Localizer.Instance.ShowLocalizedMessageBox("ReplaceShortcutKeys", matchingAction.Name,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Information) == DialogResult.No)
                        return;
                }

                shortcutKeys.ClearShortcutKeysFor(action);
                shortcutKeys.Add(action, shortcutKeyValue);
                wasShortcutKeysChanged = true;
            }
        }

        /// <summary>
        /// The menu comes from the subclass; it opens at the button's right edge, growing left and
        /// up.
        /// </summary>
        private void addSpecialButton_Click(object sender, EventArgs e)
        {
            BetterContextMenu menu = GetAddingContextMenu();
            menu.ShowMenu(addSpecialButton, new Point(addSpecialButton.Width, 0), true,  MenuDirection.LeftUp);
        }

        protected virtual BetterContextMenu GetAddingContextMenu()
        {
            return null;
        }

        /// <summary>
        /// Adds at top level, then selects the node, scrolls to it and marks the definition
        /// changed.
        /// </summary>
        protected void AddNodeToUserDefinitionTree(FastTreeNode node)
        {
            this.currentActionsTree.AddNode(node);
            this.currentActionsTree.UpdateContent();
            this.currentActionsTree.SelectNode(node, true);
            this.currentActionsTree.ScrollToSelected();
            this.wasDefinitionChanged = true;
        }

        protected void AddNodeToUserDefinitionTree(FastTreeNode parentNode, FastTreeNode node)
        {
            parentNode.AddNode(node);
            this.currentActionsTree.UpdateContent();
            this.currentActionsTree.SelectNode(node, true);
            this.currentActionsTree.ScrollToSelected();
            this.wasDefinitionChanged = true;
        }

        /// <summary>
        /// Checks the node itself first, then each ancestor in turn. It returns the nearest group
        /// of the given type, or null once it passes the root.
        /// </summary>
        protected FastTreeNode GetParentGroup(FastTreeNode node, UserActionGroupType type)
        {
            if (node != null)
            {
                if (node.Tag is UserActionGroup && ((UserActionGroup)node.Tag).Type == type)
                    return node;
                else
                    return GetParentGroup(node.Parent, type);
            }
            return null;
        }

        /// <summary>
        /// Resets the key map, marks it for saving, and rebinds the right tree from the default
        /// gallery. wasDefinitionChanged is cleared, but resetToDefaults is not set here.
        /// </summary>
        private void resetShortcutKeysButton_Click(object sender, EventArgs e)
        {
            wasDefinitionChanged = false;
            wasShortcutKeysChanged = true;
            shortcutKeys.Reset();
            BindData(true);
        }

        /// <summary>
        /// Removes all keys for the selected action and marks the map for saving; nothing happens
        /// without a selected action.
        /// </summary>
        private void ClearShorcutKeysButton_Click(object sender, EventArgs e)
        {
            var action = GetSelectedItem();
            if (action != null)
            {
                newShortcutKeysBox.Text = "";
                shortcutKeys.ClearShortcutKeysFor(action);
                wasShortcutKeysChanged = true;
            }
        }
    }
}
