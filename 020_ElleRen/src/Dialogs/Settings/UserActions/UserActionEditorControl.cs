/*
 * Lets the user edit a tree of actions, groups, separators and wraps, and assign shortcut keys to
 * actions. The left tree lists every catalog definition under a localized root node, followed by
 * the default definition. The right tree holds the user's definition, with checkboxes that set
 * visibility. Loading and saving definitions, and the special-add menu, are virtual hooks that do
 * nothing or return null here, so a subclass supplies them. Edits only set dirty flags; Save reads
 * those flags to decide what to persist.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Lists;
using GarreTix.Controls.FastTree;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.RibbonDefinition;

using Keys = System.Windows.Forms.Keys;

namespace ElleRen.Dialogs.Settings.UserActions
{
	public class UserActionEditorControl : UserControl, ILocalizable
	{
		/// <summary>
		/// Image list shared by both trees and keyed by action name; GetImageKey adds an image the
		/// first time a name is seen.
		/// </summary>
		private EnhancedImageList iconList = new EnhancedImageList();
		/// <summary>
		/// Loaded in OnLoad and changed in memory by the shortcut handlers; the file is written
		/// only by Save, and only if wasShortcutKeysChanged is set.
		/// </summary>
		private ShortcutKeysManager shortcutKeys = new ShortcutKeysManager();
		/// <summary>
		/// Caption of the left tree's root node; it stays null until ApplyLocalization runs.
		/// </summary>
		private string allText;
		private UserActionGroup definitionGallery;
		/// <summary>
		/// Keeps the definition last loaded from the user hook; BindData(true) does not replace it.
		/// </summary>
		private UserActionGroup currentDefinition;
		/// <summary>
		/// Set by every tree edit; Save gives it precedence over resetToDefaults.
		/// </summary>
		private bool wasDefinitionChanged;
		private bool resetToDefaults;
		private bool wasShortcutKeysChanged;
		private MainForm mainForm;

		public MainForm MainForm
		{
			get { return mainForm; }
			set { mainForm = value; }
		}


		public UserActionEditorControl()
		{
			this.InitializeComponent();
		}

		/// <summary>
		/// Localization runs before BindData because BindDefinitions reads allText for the root
		/// node caption.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			this.ApplyLocalization();

			this.allActionsTree.ImageList = this.iconList;
			this.currentActionsTree.ImageList = this.iconList;

			var userShortcutsFile = ApplicationPaths.Instance.UserShortcutKeysFileName;
			this.shortcutKeys.Load(userShortcutsFile);
			if (this.shortcutKeys.UseDefaultShortcutKeys)
			{
				this.shortcutKeys.InitializeDefaults();
			}

			this.BindData(false);
		}

		/// <summary>
		/// Both trees are cleared and rebuilt. With useDefaults true, the right tree shows the
		/// default definition and currentDefinition is left as it was.
		/// </summary>
		private void BindData(bool useDefaults)
		{
			this.allActionsTree.Clear();
			this.currentActionsTree.Clear();

			this.definitionGallery = this.LoadDefaultDefinition();
			this.BindDefinitions(this.allActionsTree, UIActionCatalog.Default.AllDefinitions);
			this.BindDefinition(this.allActionsTree, this.definitionGallery);

			if (useDefaults)
			{
				this.BindDefinition(this.currentActionsTree, this.definitionGallery);
				return;
			}

			this.currentDefinition = this.LoadUserDefinitnion();
			this.BindDefinition(this.currentActionsTree, this.currentDefinition);
		}

		/// <summary>
		/// The base returns null, which BindDefinition treats as an empty definition.
		/// </summary>
		protected virtual UserActionGroup LoadUserDefinitnion()
		{
			return null;
		}

		protected virtual UserActionGroup LoadDefaultDefinition()
		{
			return null;
		}

		/// <summary>
		/// Adds one root node, then one child per definition sorted by Name. Each child carries a
		/// new UserActionItem with Visible true and the Name used as the caption.
		/// </summary>
		private void BindDefinitions(FastTree treeControl, IEnumerable<UIActionDefinition> allDefinitions)
		{
			var allDefinitionNode = new FastTreeNode(this.allText);
			treeControl.AddNode(allDefinitionNode);
			foreach (var definition in allDefinitions.OrderBy(x => x.Name))
			{
				var node = new FastTreeNode(definition.Name + this.GetEditionInfo(definition));
				node.ImageKey = this.GetImageKey(definition.Name, definition.Icon);
				node.Tag = new UserActionItem
				{
					Name = definition.Name,
					Caption = definition.Name,
					Icon = definition.Icon,
					Action = definition,
					Visible = true,
				};
				allDefinitionNode.AddNode(node);
			}
		}

		/// <summary>
		/// A null group adds nothing. Top-level items go straight into the tree and groups recurse
		/// through BindGroup. UpdateContent is called once at the end, after all nodes exist.
		/// </summary>
		private void BindDefinition(FastTree treeControl, UserActionGroup parentGroup)
		{
			if (parentGroup == null)
			{
				return;
			}

			foreach (var item in parentGroup.Items)
			{
				if (item is UserActionGroup)
				{
					var group = (UserActionGroup)item;
					var node = treeControl.AddNode(this.CreateGroupNode(@group));
					this.BindGroup(node, @group);
				}
				else
				{
					treeControl.AddNode(this.CreateItemNode(item));
				}
			}
			treeControl.UpdateContent();
		}

		/// <summary>
		/// Separators and wraps get fixed text. Other items use Caption, falling back to Name, plus
		/// an edition suffix; the checkbox mirrors Visible.
		/// </summary>
		protected FastTreeNode CreateItemNode(UserActionItem item)
		{
			if (item is UserActionSeparator)
			{
				return new FastTreeNode("-- Separator -------------------")
				{
					Tag = item,
					IsChecked = item.Visible,
				};
			}

			if (item is UserActionWrap)
			{
				return new FastTreeNode("-- Wrap ------------------------") { Tag = item, IsChecked = item.Visible, };
			}

			var node = new FastTreeNode((item.Caption ?? item.Name) + this.GetEditionInfo(item.Action));
			node.Name = node.Name;
			node.ImageKey = this.GetImageKey(item.Name, item.Icon);
			node.Tag = item;
			node.IsChecked = item.Visible;

			return node;
		}

		/// <summary>
		/// Editions are tested from Standard upward. Example: if a feature is not available for
		/// Standard but is available for Professional, the suffix is " (Professional+)". A null
		/// definition, or one that matches no edition, gets an empty suffix.
		/// </summary>
		private string GetEditionInfo(UIActionDefinition definition)
		{
			if (definition == null)
			{
				return "";
			}

			if (ApplicationInfo.IsAvailableForStandard(definition.Feature))
			{
				return "";
			}

			if (ApplicationInfo.IsAvailableForProfessional(definition.Feature))
			{
				return " (Professional+)";
			}

			if (ApplicationInfo.IsAvailableForUltimate(definition.Feature))
			{
				return " (Ultimate)";
			}

			return "";
		}

		/// <summary>
		/// Returns null, meaning no icon, when either argument is null. The first image registered
		/// for a name is kept, so a later different image with the same name is ignored.
		/// </summary>
		private string GetImageKey(string name, Image image)
		{
			if (name == null || image == null)
			{
				return null;
			}

			if (!this.iconList.ContainsImage(name))
			{
				this.iconList.AddImage(name, image);
			}
			return name;
		}

		/// <summary>
		/// Recursive counterpart of BindDefinition for child nodes; it leaves UpdateContent to the
		/// caller.
		/// </summary>
		private void BindGroup(FastTreeNode parentGroupNode, UserActionGroup parentGroup)
		{
			foreach (var item in parentGroup.Items)
			{
				if (item is UserActionGroup)
				{
					var group = (UserActionGroup)item;
					var node = parentGroupNode.AddNode(this.CreateGroupNode(@group));
					this.BindGroup(node, @group);
				}
				else
				{
					parentGroupNode.AddNode(this.CreateItemNode(item));
				}
			}
		}

		protected FastTreeNode CreateGroupNode(UserActionGroup group)
		{
			var node = new FastTreeNode(group.Caption);
			node.Name = node.Name;
			node.Tag = group;
			node.IsChecked = group.Visible;
			return node;
		}

		/// <summary>
		/// Marks the definition changed even when the selection could not move.
		/// </summary>
		private void moveUpButton_Click(object sender, EventArgs e)
		{
			this.currentActionsTree.MoveUpSelected();
			this.wasDefinitionChanged = true;
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			this.currentActionsTree.MoveDownSelected();
			this.wasDefinitionChanged = true;
		}

		/// <summary>
		/// Copies each selected left-tree node that is tagged with an item; the untagged "All" root
		/// is skipped. The copy shares the same Tag object, not a clone, and child nodes are not
		/// copied. The copy is discarded if AddItemNode finds no target group.
		/// </summary>
		private void addButton_Click(object sender, EventArgs e)
		{
			foreach (var node in this.allActionsTree.SelectedNodes)
			{
				if (node == null || !(node.Tag is UserActionItem))
				{
					continue;
				}

				var source = node;
				var newNode = new FastTreeNode();
				newNode.Text = source.Text;
				newNode.Tag = source.Tag;
				newNode.Name = source.Name;
				newNode.ImageKey = source.ImageKey;
				newNode.IsChecked = true;
				this.AddItemNode(newNode);
			}
		}

		/// <summary>
		/// The target comes from the right tree's selection; when none qualifies, it returns false
		/// and nothing changes.
		/// </summary>
		protected bool AddItemNode(FastTreeNode node)
		{
			var group = this.GetSelectedGroup(this.currentActionsTree);
			if (group != null)
			{
				group.AddNode(node);
				this.currentActionsTree.UpdateContent();
				this.wasDefinitionChanged = true;
				return true;
			}

			return false;
		}

		/// <summary>
		/// A selected group is the target only if CanBeParentOfItem accepts it. A selected item
		/// yields its parent, which is null for a top-level item. Anything else yields null.
		/// </summary>
		private FastTreeNode GetSelectedGroup(FastTree treeControl)
		{
			if (treeControl.SelectedNode == null)
			{
				return null;
			}

			if (treeControl.SelectedNode.Tag is UserActionGroup)
			{
				var @group = (UserActionGroup)treeControl.SelectedNode.Tag;
				if (this.CanBeParentOfItem(group))
				{
					return treeControl.SelectedNode;
				}
			}
			else if (treeControl.SelectedNode.Tag is UserActionItem)
			{
				return treeControl.SelectedNode.Parent;
			}
			return null;
		}

		/// <summary>
		/// By default only groups of type Group accept items; subclasses can widen this.
		/// </summary>
		protected virtual bool CanBeParentOfItem(UserActionGroup group)
		{
			return group.Type == UserActionGroupType.Group;
		}

		/// <summary>
		/// Confirmation is asked only when more than one node is selected, so a single node is
		/// removed without a prompt.
		/// </summary>
		private void removeButton_Click(object sender, EventArgs e)
		{
			if (this.currentActionsTree.SelectedNodes.Count() > 1
				&& Localizer.Instance.ShowLocalizedMessageBox("RemoveGroup",
				MessageBoxButtons.YesNo,
				MessageBoxIcon.Question) == DialogResult.No)
			{
				return;
			}

			// Loops over a copied list so removing nodes does not alter the sequence being
			// iterated.
			foreach (var node in
				new List<FastTreeNode>(this.currentActionsTree.SelectedNodes))
			{
				if (node == null)
				{
					continue;
				}

				// Top-level nodes have no parent and must be removed through the tree itself.
				if (node.Parent == null)
				{
					this.currentActionsTree.RemoveNode(node);
				}
				else
				{
					node.Parent.RemoveNode(node);
				}
				this.currentActionsTree.UpdateContent();
				this.wasDefinitionChanged = true;
			}
		}

		/// <summary>
		/// Returns true if any flag was set. When the definition was edited after a reset,
		/// SaveDefinition runs instead of SaveResetToDefaults.
		/// </summary>
		public bool Save()
		{
			if (this.wasShortcutKeysChanged)
			{
				var fileName = ApplicationPaths.Instance.UserShortcutKeysFileName;
				this.shortcutKeys.Save(fileName);
			}

			if (this.wasDefinitionChanged)
			{
				this.SaveDefinition();
			}
			else if (this.resetToDefaults)
			{
				this.SaveResetToDefaults();
			}

			return this.wasShortcutKeysChanged || this.wasDefinitionChanged || this.resetToDefaults;
		}

		protected virtual void SaveResetToDefaults()
		{
		}

		protected virtual void SaveDefinition()
		{
		}

		/// <summary>
		/// Any checkbox toggle counts as a definition change.
		/// </summary>
		private void currentActionsTree_AfterCheck(object sender, NodeEventArgs e)
		{
			this.wasDefinitionChanged = true;
		}

		/// <summary>
		/// Clears the edit flag so Save takes the reset path, unless further edits set the flag
		/// again.
		/// </summary>
		private void resetToDefaultsButton_Click(object sender, EventArgs e)
		{
			this.wasDefinitionChanged = false;
			this.resetToDefaults = true;
			this.BindData(true);
		}

		#region ILocalizable Members

		/// <summary>
		/// Sets allText, which BindDefinitions needs, so it must run before any binding.
		/// </summary>
		public SpecializedLocalizer ApplyLocalization()
		{
			var localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);
			localizer.LocalizeToolStrip(this.GetAddingContextMenu());

			this.allText = localizer.Get("All", true);

			return localizer;
		}
		public string LocalizedFormName
		{
			get { return "UserActionEditor"; }
		}

		#endregion

		/// <summary>
		/// Returns null when nothing is selected or the selected node's Tag is not a
		/// UserActionItem.
		/// </summary>
		private UIActionDefinition GetSelectedItem()
		{
			var node = this.currentActionsTree.SelectedNode;
			if (node == null)
			{
				return null;
			}
			if (!(node.Tag is UserActionItem))
			{
				return null;
			}
			var tag = node.Tag as UserActionItem;
			return tag == null ? null : tag.Action;
		}

		/// <summary>
		/// With no selected action, both shortcut boxes keep their previous contents.
		/// </summary>
		private void currentActionsTree_AfterSelect(object sender, NodeEventArgs e)
		{
			var selectedAction = this.GetSelectedItem();
			if (selectedAction != null)
			{
				this.currentShortcutKeyTextBox.Text = this.shortcutKeys.GetShortcutKeysInfoFor(selectedAction);
				this.newShortcutKeysBox.Clear();
			}
		}

		private void newShortcutKeysBox_ShortcutKeysChanged(object sender, EventArgs e)
		{
			// Empty text is ignored, so clearing the box does not change any assignment.
			if (this.newShortcutKeysBox.Text.Length == 0)
			{
				return;
			}


			var selectedAction = this.GetSelectedItem();
			if (selectedAction != null)
			{
				var newShortcutKeys = this.newShortcutKeysBox.ShortcutKeys;
				var existingKeyAction = this.shortcutKeys.GetAction(newShortcutKeys);
				// Any existing owner of the key combination triggers the prompt, even when it is
				// the selected action itself.
				if (existingKeyAction != null)
				{
					if (Localizer.Instance.ShowLocalizedMessageBox("ReplaceShortcutKeys", existingKeyAction.Name,
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						return;
					}
				}

				// Removes the action's old keys before adding the new ones, so the action ends up
				// with only the new combination.
				this.shortcutKeys.ClearShortcutKeysFor(selectedAction);
				this.shortcutKeys.Add(selectedAction, newShortcutKeys);

				this.wasShortcutKeysChanged = true;
			}
		}

		private void addSpecialButton_Click(object sender, EventArgs e)
		{
			// Opens the menu at the button's top-right corner, dropping down and to the right.
			this.GetAddingContextMenu().Show(this.addSpecialButton, new System.Drawing.Point(this.addSpecialButton.Width, 0), ToolStripDropDownDirection.BelowRight);
		}

		protected virtual ContextMenuStrip GetAddingContextMenu()
		{
			return null;
		}

		/// <summary>
		/// Adds the node at the top level, then selects it, scrolls to it and marks the definition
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

		/// <summary>
		/// Same as the overload above, but the node goes under parentNode.
		/// </summary>
		protected void AddNodeToUserDefinitionTree(FastTreeNode parentNode, FastTreeNode node)
		{
			parentNode.AddNode(node);
			this.currentActionsTree.UpdateContent();
			this.currentActionsTree.SelectNode(node, true);
			this.currentActionsTree.ScrollToSelected();
			this.wasDefinitionChanged = true;
		}

		/// <summary>
		/// Checks the node itself first, then walks up through its parents; it returns null once it
		/// passes the root without finding a group of that type.
		/// </summary>
		protected FastTreeNode GetParentGroup(FastTreeNode node, UserActionGroupType type)
		{
			if (node == null)
			{
				return null;
			}

			if (node.Tag is UserActionGroup && ((UserActionGroup)node.Tag).Type == type)
			{
				return node;
			}

			return this.GetParentGroup(node.Parent, type);
		}

		/// <summary>
		/// Resets the keys and rebinds both trees from the defaults. It clears the definition flag
		/// but does not set resetToDefaults.
		/// </summary>
		private void resetShortcutKeysButton_Click(object sender, EventArgs e)
		{
			this.wasDefinitionChanged = false;
			this.wasShortcutKeysChanged = true;
			this.shortcutKeys.Reset();
			this.BindData(true);
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
            this.addButton = new System.Windows.Forms.Button();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.allActionsTree = new GarreTix.Controls.FastTree.FastTree();
            this.currentActionsTree = new GarreTix.Controls.FastTree.FastTree();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.shortcutKeysGroupBox = new System.Windows.Forms.GroupBox();
            this.newShortcutKeysBox = new GarreTix.Controls.ShortcutKeys.ShortcutKeysBox();
            this.currentShortcutKeyTextBox = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.addSpecialButton = new System.Windows.Forms.Button();
            this.resetToDefaultsButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.resetShortcutKeysButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.shortcutKeysGroupBox.SuspendLayout();
            this.buttonPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(3, 61);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(83, 23);
            this.addButton.TabIndex = 0;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.allActionsTree);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.currentActionsTree);
            this.splitContainer.Panel2.Controls.Add(this.bottomPanel);
            this.splitContainer.Panel2.Controls.Add(this.buttonPanel);
            this.splitContainer.Panel2.Controls.Add(this.panel1);
            this.splitContainer.Size = new System.Drawing.Size(611, 497);
            this.splitContainer.SplitterDistance = 287;
            this.splitContainer.TabIndex = 0;
            // 
            // allActionsTree
            // 
            this.allActionsTree.AllowDragNode = true;
            this.allActionsTree.AllowDrop = true;
            this.allActionsTree.AllowRename = false;
            this.allActionsTree.BackColor = System.Drawing.SystemColors.Window;
            this.allActionsTree.DefaultNodeIcon = null;
            this.allActionsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.allActionsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.allActionsTree.ImageList = null;
            this.allActionsTree.ItemHeight = 20;
            this.allActionsTree.LevelOffset = 20;
            this.allActionsTree.Location = new System.Drawing.Point(0, 0);
            this.allActionsTree.Name = "allActionsTree";
            this.allActionsTree.SelectedNode = null;
            this.allActionsTree.ShowCheckboxes = false;
            this.allActionsTree.ShowSearchBox = true;
            this.allActionsTree.Size = new System.Drawing.Size(287, 497);
            this.allActionsTree.TabIndex = 2;
            // 
            // currentActionsTree
            // 
            this.currentActionsTree.AllowDragNode = true;
            this.currentActionsTree.AllowDrop = true;
            this.currentActionsTree.AllowRename = false;
            this.currentActionsTree.BackColor = System.Drawing.SystemColors.Window;
            this.currentActionsTree.DefaultNodeIcon = null;
            this.currentActionsTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.currentActionsTree.ForeColor = System.Drawing.SystemColors.WindowText;
            this.currentActionsTree.ImageList = null;
            this.currentActionsTree.ItemHeight = 20;
            this.currentActionsTree.LevelOffset = 20;
            this.currentActionsTree.Location = new System.Drawing.Point(88, 0);
            this.currentActionsTree.Name = "currentActionsTree";
            this.currentActionsTree.SelectedNode = null;
            this.currentActionsTree.ShowCheckboxes = true;
            this.currentActionsTree.ShowSearchBox = true;
            this.currentActionsTree.Size = new System.Drawing.Size(193, 416);
            this.currentActionsTree.TabIndex = 4;
            this.currentActionsTree.AfterSelect += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.currentActionsTree_AfterSelect);
            this.currentActionsTree.AfterCheck += new GarreTix.Controls.FastTree.FastTree.NodeEventHandler(this.currentActionsTree_AfterCheck);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.shortcutKeysGroupBox);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(88, 416);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.bottomPanel.Size = new System.Drawing.Size(193, 81);
            this.bottomPanel.TabIndex = 9;
            // 
            // shortcutKeysGroupBox
            // 
            this.shortcutKeysGroupBox.Controls.Add(this.newShortcutKeysBox);
            this.shortcutKeysGroupBox.Controls.Add(this.currentShortcutKeyTextBox);
            this.shortcutKeysGroupBox.Controls.Add(this.label2);
            this.shortcutKeysGroupBox.Controls.Add(this.label1);
            this.shortcutKeysGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.shortcutKeysGroupBox.Location = new System.Drawing.Point(0, 4);
            this.shortcutKeysGroupBox.Name = "shortcutKeysGroupBox";
            this.shortcutKeysGroupBox.Size = new System.Drawing.Size(193, 73);
            this.shortcutKeysGroupBox.TabIndex = 4;
            this.shortcutKeysGroupBox.TabStop = false;
            this.shortcutKeysGroupBox.Text = "##ShortcutKeys";
            // 
            // newShortcutKeysBox
            // 
            this.newShortcutKeysBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.newShortcutKeysBox.BackColor = System.Drawing.SystemColors.Window;
            this.newShortcutKeysBox.Location = new System.Drawing.Point(84, 45);
            this.newShortcutKeysBox.Name = "newShortcutKeysBox";
            this.newShortcutKeysBox.ReadOnly = true;
            this.newShortcutKeysBox.ShortcutKeys = System.Windows.Forms.Keys.None;
            this.newShortcutKeysBox.Size = new System.Drawing.Size(103, 20);
            this.newShortcutKeysBox.TabIndex = 4;
            this.newShortcutKeysBox.ShortcutKeysChanged += new System.EventHandler(this.newShortcutKeysBox_ShortcutKeysChanged);
            // 
            // currentShortcutKeyTextBox
            // 
            this.currentShortcutKeyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.currentShortcutKeyTextBox.Location = new System.Drawing.Point(84, 19);
            this.currentShortcutKeyTextBox.Name = "currentShortcutKeyTextBox";
            this.currentShortcutKeyTextBox.ReadOnly = true;
            this.currentShortcutKeyTextBox.Size = new System.Drawing.Size(103, 20);
            this.currentShortcutKeyTextBox.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(106, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "##NewShortcutKeys";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(118, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "##CurrentShortcutKeys";
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.resetShortcutKeysButton);
            this.buttonPanel.Controls.Add(this.addSpecialButton);
            this.buttonPanel.Controls.Add(this.resetToDefaultsButton);
            this.buttonPanel.Controls.Add(this.removeButton);
            this.buttonPanel.Controls.Add(this.addButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.buttonPanel.Location = new System.Drawing.Point(0, 0);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(88, 497);
            this.buttonPanel.TabIndex = 0;
            // 
            // addSpecialButton
            // 
            this.addSpecialButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.addSpecialButton.Location = new System.Drawing.Point(3, 3);
            this.addSpecialButton.Name = "addSpecialButton";
            this.addSpecialButton.Size = new System.Drawing.Size(83, 23);
            this.addSpecialButton.TabIndex = 3;
            this.addSpecialButton.Text = "##AddSpecial";
            this.addSpecialButton.UseVisualStyleBackColor = true;
            this.addSpecialButton.Click += new System.EventHandler(this.addSpecialButton_Click);
            // 
            // resetToDefaultsButton
            // 
            this.resetToDefaultsButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resetToDefaultsButton.Location = new System.Drawing.Point(2, 403);
            this.resetToDefaultsButton.Name = "resetToDefaultsButton";
            this.resetToDefaultsButton.Size = new System.Drawing.Size(83, 42);
            this.resetToDefaultsButton.TabIndex = 2;
            this.resetToDefaultsButton.Text = "##ResetToDefaults";
            this.resetToDefaultsButton.UseVisualStyleBackColor = true;
            this.resetToDefaultsButton.Click += new System.EventHandler(this.resetToDefaultsButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(3, 90);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(83, 23);
            this.removeButton.TabIndex = 1;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.moveDownButton);
            this.panel1.Controls.Add(this.moveUpButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel1.Location = new System.Drawing.Point(281, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(39, 497);
            this.panel1.TabIndex = 2;
            // 
            // moveDownButton
            // 
            this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moveDownButton.Image = global::ElleRen.Properties.Resources.MoveDown;
            this.moveDownButton.Location = new System.Drawing.Point(2, 32);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(34, 23);
            this.moveDownButton.TabIndex = 1;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moveUpButton.Image = global::ElleRen.Properties.Resources.MoveUp;
            this.moveUpButton.Location = new System.Drawing.Point(2, 3);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(34, 23);
            this.moveUpButton.TabIndex = 0;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // resetShortcutKeysButton
            // 
            this.resetShortcutKeysButton.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.resetShortcutKeysButton.Location = new System.Drawing.Point(3, 451);
            this.resetShortcutKeysButton.Name = "resetShortcutKeysButton";
            this.resetShortcutKeysButton.Size = new System.Drawing.Size(83, 42);
            this.resetShortcutKeysButton.TabIndex = 4;
            this.resetShortcutKeysButton.Text = "##ResetShortcutKeys";
            this.resetShortcutKeysButton.UseVisualStyleBackColor = true;
            this.resetShortcutKeysButton.Click += new System.EventHandler(this.resetShortcutKeysButton_Click);
            // 
            // UserActionEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer);
            this.Name = "UserActionEditorControl";
            this.Size = new System.Drawing.Size(611, 497);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.bottomPanel.ResumeLayout(false);
            this.shortcutKeysGroupBox.ResumeLayout(false);
            this.shortcutKeysGroupBox.PerformLayout();
            this.buttonPanel.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

		}

		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.SplitContainer splitContainer;
		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button moveDownButton;
		private System.Windows.Forms.Button moveUpButton;
		private GarreTix.Controls.FastTree.FastTree allActionsTree;
		private System.Windows.Forms.Panel bottomPanel;
		private System.Windows.Forms.GroupBox shortcutKeysGroupBox;
		private System.Windows.Forms.TextBox currentShortcutKeyTextBox;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private GarreTix.Controls.ShortcutKeys.ShortcutKeysBox newShortcutKeysBox;
		private System.Windows.Forms.Button resetToDefaultsButton;
		private System.Windows.Forms.Button addSpecialButton;
		/// <summary>
		/// Protected so subclasses can add nodes to the user tree and read its selection.
		/// </summary>
		protected GarreTix.Controls.FastTree.FastTree currentActionsTree;
		private System.Windows.Forms.Button resetShortcutKeysButton;
		#endregion
	}
}
