/*
 * Edits a UI tab control's tabs in a grid whose first row is a fixed header, with one row per tab
 * holding its name and an Active check box. Loading adds a row for each tab and stores the
 * original UITab in the row's Tag. Saving turns the rows into a map from new name-only tabs to
 * those originals, which feeds SetTabControlTabsCommand, and takes the checked row's tab as the
 * active one. The concrete-element save sets the active tab on that diagram occurrence and the
 * model save sets it on the model element, each wrapped in one combined command. An edit in the
 * Active column clears every other box.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;

using ElleRen.Core;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.Projecting;

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties.UI
{
	public class TabControlDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		/// <summary>
		/// Column 2 of the grid; its Index is compared against edited cells in tabGrid_CellEdited.
		/// </summary>
		private GridColumn activeColumn;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button moveUpButton;
		private System.Windows.Forms.Button moveDownButton;
		private System.Windows.Forms.Button addButton;
		private GarreTix.Controls.FastGrid.FastGrid tabGrid;
		private System.ComponentModel.IContainer components = null;

		public TabControlDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
		{
			InitializeComponent();
			ApplyLocalization();
			// Runs after InitializeComponent has created tabGrid and after ApplyLocalization has
			// given it the localizer.
			InitializeGrid();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			SetIcons();
		}

		private void SetIcons()
		{
			ControlUtils.SetButtonImage(moveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
			ControlUtils.SetButtonImage(moveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
		}

		private void InitializeGrid()
		{
			tabGrid.Clear();
			tabGrid.FixedRows = 1;
			tabGrid.AddColumn("", "", 20);
			// The width comes from the grid at construction time; with the designer width of 357
			// this column gets 317.
			tabGrid.AddEditableColumn("Tab", "Tab", tabGrid.Width - 40);
			activeColumn = tabGrid.AddEditableColumn("Active", "Active", 25);
			activeColumn.Type = typeof(bool);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			tabGrid.Localizer = localizer;

			return localizer;
		}

		public string LocalizedFormName
		{
			get { return "TabControlDefinition"; }
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			ConcreteTabControl concreteTabControl = (ConcreteTabControl)item;
			UITabControl tabControl = (UITabControl)concreteTabControl.ModelElement;

			foreach (UITab tab in tabControl.Tabs)
			{
				// The box is checked only for the tab that this diagram occurrence shows as
				// active, not for the model's active tab.
				GridRow row = tabGrid.AddRow("", tab.Name, tab == concreteTabControl.ActiveTab);
				row.Tag = tab;
			}

			return true;
		}

		protected override bool LoadElement(IModelElement item)
		{
			UITabControl tabControl = (UITabControl)item;
			foreach (UITab tab in tabControl.Tabs)
			{
				GridRow row = tabGrid.AddRow("", tab.Name, tab == tabControl.ActiveTab);
				row.Tag = tab;
			}

			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			ConcreteTabControl concreteTabControl = (ConcreteTabControl)item;
			List<Command> commands = new List<Command>();

			Dictionary<UITab, UITab> mapping = GetTabMapping();
			commands.AddRange(GetModelCommands((UITabControl)concreteTabControl.ModelElement, mapping));
			UITab activeTab = GetActiveTab(mapping);
			commands.Add(new SetActiveTabForDiagramTabControlCommand(concreteTabControl, activeTab));

			CombinedCommand cc = new CombinedCommand("TabControlProperties", commands);
			return cc;
		}

		private Dictionary<UITab, UITab> GetTabMapping()
		{
			Dictionary<UITab, UITab> mapping = new Dictionary<UITab, UITab>();
			// Starts at 1 to skip the header row. The key is a fresh tab holding the edited name
			// from column 1 and the value is the row's Tag, so a tab "A" renamed to "B" maps
			// UITab("B") to the original A; rows with no Tag map to null.
			for (int i = 1; i < tabGrid.Data.Rows.Count; i++)
			{
				mapping.Add(new UITab(tabGrid.Data.GetCell(1, i).GetValueString()), (UITab)tabGrid.Data.Rows[i].Tag);
			}
			return mapping;
		}

		private IEnumerable<Command> GetModelCommands(UITabControl tabControl, Dictionary<UITab, UITab> mapping)
		{
			List<Command> commands = new List<Command>();
			commands.Add(new SetTabControlTabsCommand(tabControl, mapping));
			return commands;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			// When the dialog has an edited item, this overload returns no command.
			if (PropertiesForm?.EditedItem != null) return null;
			UITabControl tabControl = (UITabControl)item;

			Dictionary<UITab, UITab> mapping = GetTabMapping();
			UITab activeTab = GetActiveTab(mapping);

			List<Command> commands = new List<Command>();
			commands.AddRange(GetModelCommands(tabControl, mapping));
			commands.Add(new SetActiveTabCommand(tabControl, activeTab));

			CombinedCommand cc = new CombinedCommand("TabControlProperties", commands);
			return cc;
		}

		private UITab GetActiveTab(Dictionary<UITab, UITab> mapping)
		{
			UITab tab = null;
			for (int i = 1; i < tabGrid.Data.Rows.Count; i++)
			{
				// An empty cell counts as unchecked, and the first checked row wins.
				bool active = (bool?)tabGrid.Data.GetCell(2, i).Value ?? false;
				if (active)
				{
					tab = tabGrid.Data.Rows[i].Tag as UITab;
					break;
				}
			}
			if (tab != null && mapping != null)
			{
				// The found tab is swapped for its mapped value only when it is a key of the
				// mapping; otherwise the row's Tag is returned as it is.
				if (mapping.ContainsKey(tab)) tab = mapping[tab];
			}
			return tab;
		}

		private List<UITab> GetTabs()
		{
			List<UITab> tabs = new List<UITab>();
			for (int i = 1; i < tabGrid.Data.Rows.Count; i++)
			{
				tabs.Add(new UITab(tabGrid.Data.GetCell(1, i).GetValueString()));
			}
			return tabs;
		}

		private void addButton_Click(object sender, EventArgs e)
		{
			tabGrid.AddNewRow();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			tabGrid.RemoveSelectedRows();
		}

		private void moveDownButton_Click(object sender, EventArgs e)
		{
			tabGrid.MoveDownSelectedRows();
		}

		private void moveUpButton_Click(object sender, EventArgs e)
		{
			tabGrid.MoveUpSelectedRows();
		}

		private void tabGrid_CellEdited(object sender, CellEditedEventArgs e)
		{
			// Any edit in the Active column, checked or not, clears the box on every other data
			// row, so the boxes act as a single choice.
			if (e.ColumnIndex == activeColumn.Index)
			{
				for (int i = 1; i < tabGrid.Data.Rows.Count; i++)
				{
					if (i != e.RowIndex)
					{
						tabGrid.Data.SetCell(activeColumn.Index, i, false);
					}
				}
			}
		}

		private void tabGrid_DataChanged(object sender, EventArgs e)
		{
			// Reports each grid change to the base page.
			FieldValueChanged();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.removeButton = new System.Windows.Forms.Button();
			this.moveUpButton = new System.Windows.Forms.Button();
			this.moveDownButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.tabGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.SuspendLayout();
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeButton.Location = new System.Drawing.Point(366, 32);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(93, 23);
			this.removeButton.TabIndex = 27;
			this.removeButton.Text = "%%Buttons.Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// moveUpButton
			// 
			this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveUpButton.Location = new System.Drawing.Point(366, 282);
			this.moveUpButton.Name = "moveUpButton";
			this.moveUpButton.Size = new System.Drawing.Size(44, 23);
			this.moveUpButton.TabIndex = 26;
			this.moveUpButton.UseVisualStyleBackColor = true;
			this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
			// 
			// moveDownButton
			// 
			this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.moveDownButton.Location = new System.Drawing.Point(366, 311);
			this.moveDownButton.Name = "moveDownButton";
			this.moveDownButton.Size = new System.Drawing.Size(44, 23);
			this.moveDownButton.TabIndex = 25;
			this.moveDownButton.UseVisualStyleBackColor = true;
			this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Location = new System.Drawing.Point(366, 3);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(93, 23);
			this.addButton.TabIndex = 24;
			this.addButton.Text = "%%Buttons.Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// tabGrid
			// 
			this.tabGrid.AllowAddNewRow = true;
			this.tabGrid.AllowColumnDrag = false;
			this.tabGrid.AllowDeleteRow = false;
			this.tabGrid.AllowEditing = true;
			this.tabGrid.AllowMultiSelect = true;
			this.tabGrid.AllowRowDrag = true;
			this.tabGrid.AllowRowResizing = false;
			this.tabGrid.AllowSort = true;
			this.tabGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
			| System.Windows.Forms.AnchorStyles.Left)
			| System.Windows.Forms.AnchorStyles.Right)));
			this.tabGrid.BackColor = System.Drawing.SystemColors.Window;
			this.tabGrid.ColumnAutoSize = false;
			this.tabGrid.DefaultRowHeight = 25;
			this.tabGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.SingleClick;
			this.tabGrid.ExtendLastColumn = false;
			this.tabGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
			this.tabGrid.FixedColumns = 1;
			this.tabGrid.FixedRows = 1;
			this.tabGrid.Location = new System.Drawing.Point(3, 3);
			this.tabGrid.Name = "tabGrid";
			this.tabGrid.OffsetOnlyTreeColumn = false;
			this.tabGrid.ShowColumnLines = true;
			this.tabGrid.ShowRowLines = true;
			this.tabGrid.Size = new System.Drawing.Size(357, 331);
			this.tabGrid.TabIndex = 23;
			this.tabGrid.VerticalTextInColumns = false;
			this.tabGrid.DataChanged += new System.EventHandler(this.tabGrid_DataChanged);
			this.tabGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.tabGrid_CellEdited);
			// 
			// TabControlDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.removeButton);
			this.Controls.Add(this.moveUpButton);
			this.Controls.Add(this.moveDownButton);
			this.Controls.Add(this.addButton);
			this.Controls.Add(this.tabGrid);
			this.Name = "TabControlDefinitionControl";
			this.Size = new System.Drawing.Size(462, 337);
			this.ResumeLayout(false);
		}
	}
}
