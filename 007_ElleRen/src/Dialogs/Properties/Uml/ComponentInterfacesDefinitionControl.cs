/*
 * Edits which interfaces a UML component provides and requires, using two grids that the user
 * fills through an element picker. LoadElement fills each grid from the component's related
 * elements, keeping the interface object in each row's Tag. GetSaveCommand reads the Tags back and
 * builds one combined command that adds a connector for each entry the component is not yet
 * related to. The constructor's order matters: the designer controls must exist before the grid
 * columns are added, and those columns must exist before localization sets their headers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.ProjectTreeCreation;
using ElleRen.Resources.Properties;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Uml
{
	/// <summary>
	/// Properties page holding the provided-interface grid above the required-interface grid in a
	/// horizontally split panel; all state lives in the grids' rows.
	/// </summary>
	public class ComponentInterfacesDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		#region private fields

		/// <summary>
		/// Kept so ApplyLocalization can set the column headers after the grids are built.
		/// </summary>
		private GridColumn requiredNameColumn;
		private GridColumn providedNameColumn;

		#endregion

		#region constructors

		public ComponentInterfacesDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project)
		{
			// Runs first because IntializeGrids uses the grids it creates, and ApplyLocalization
			// needs the columns that IntializeGrids adds.
			InitializeComponent();
			IntializeGrids();
			ApplyLocalization();
		}

		#endregion

		#region public methods

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Button images are assigned at load time rather than in the constructor.
			SetIcons();
		}

		private void SetIcons()
		{
			ControlUtils.SetButtonImage(providedInterfaceMoveDownButton, Resources.Properties.Resources.Down1, this);
			ControlUtils.SetButtonImage(providedInterfaceMoveUpButton, Resources.Properties.Resources.Up1, this);
			ControlUtils.SetButtonImage(requiredInterfaceMoveDownButton, Resources.Properties.Resources.Down1, this);
			ControlUtils.SetButtonImage(requiredInterfaceMoveUpButton, Resources.Properties.Resources.Up1, this);
		}

		#endregion

		#region initializers

		private void IntializeGrids()
		{
			InitializeProvidedInterfaceGrid();
			InitializeRequiredInterfaceGrid();
		}

		private void InitializeProvidedInterfaceGrid()
		{
			// Column 0 is a narrow fixed column that stays empty, which is why each row is added
			// with null as its first cell.
			providedInterfacesGrid.Data.FixedColumns = 1;
			providedInterfacesGrid.ClearNonFixedRows();
			providedInterfacesGrid.Data.Columns[0].BasicWidth = 20;
			providedInterfacesGrid.ExtendLastColumn = true;

			// The name column is the only data column; ExtendLastColumn, set just above, stretches
			// it to the grid's width and overrides the designer's false.
			providedNameColumn = providedInterfacesGrid.AddColumn("Name", "");
			providedNameColumn.EditorType = ValueEditorType.DialogEditor;
		}

		private void InitializeRequiredInterfaceGrid()
		{
			requiredInterfacesGrid.Data.FixedColumns = 1;
			requiredInterfacesGrid.ClearNonFixedRows();
			requiredInterfacesGrid.Data.Columns[0].BasicWidth = 20;
			requiredInterfacesGrid.ExtendLastColumn = true;

			requiredNameColumn = requiredInterfacesGrid.AddColumn("Name", "");
			requiredNameColumn.EditorType = ValueEditorType.DialogEditor;
		}

		#endregion

		#region ILocalizable

		public SpecializedLocalizer ApplyLocalization()
		{
			// Replaces the designer's placeholder texts on this control, then sets the two headers
			// that the designer does not create.
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			// Needs providedNameColumn and requiredNameColumn to be set already, so this must run
			// after IntializeGrids.
			providedNameColumn.Header = localizer.Get("ProvidedInterfaceNameColumn", true);
			requiredNameColumn.Header = localizer.Get("RequiredInterfaceNameColumn", true);

			return localizer;
		}

		#endregion

		#region ILocalizedForm

		public string LocalizedFormName
		{
			get
			{
				// Key under which this page's localized strings are looked up.
				return "ComponentInterfacesDefinition";
			}
		}

		#endregion
		#region protected methods

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// A diagram element is loaded through the model element it shows, so both overloads
			// fill the grids the same way.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			var component = (UmlComponent)item;

			// Both lists come from the same element's relations; a required end and a provided
			// interface fill different grids by type alone.
			List<UmlRequiredInterfaceEnd> requiredInterfaces = item.GetRelatedElements<UmlRequiredInterfaceEnd>();
			BindRequiredInterfaces(requiredInterfaces);

			List<UmlInterface> providedInterfaces = item.GetRelatedElements<UmlInterface>();
			BindProvidedInterfaces(providedInterfaces);

			return true;
		}

		private void BindProvidedInterfaces(List<UmlInterface> providedInterfaces)
		{
			foreach (UmlInterface interfaceClass in providedInterfaces)
			{
				AddProvidedInterfaceToGrid(interfaceClass);
			}
		}

		private void AddProvidedInterfaceToGrid(UmlInterface providedInterface)
		{
			if (providedInterface == null)
				return;
			// The object sits in the name cell for display and in Tag for GetProvidedInterfaces; a
			// null interface adds no row.
			GridRow newRow = providedInterfacesGrid.AddRow(new object[] { null, providedInterface });
			newRow.Tag = providedInterface;
		}

		/// <summary>
		/// Binds the required interfaces.
		/// </summary>
		/// <param name="requiredInterfaces">The required interfaces.</param>
		private void BindRequiredInterfaces(List<UmlRequiredInterfaceEnd> requiredInterfaces)
		{
			foreach (UmlRequiredInterfaceEnd interfaceClass in requiredInterfaces)
			{
				AddRequiredInterfaceToGrid(interfaceClass);
			}
		}

		/// <summary>
		/// Adds the required interface to grid.
		/// </summary>
		/// <param name="requiredInterface">The required interface.</param>
		private void AddRequiredInterfaceToGrid(UmlRequiredInterfaceEnd requiredInterface)
		{
			if (requiredInterface == null)
				return;

			// Same layout as the provided grid; GetRequiredInterfaces reads Tag, not the cell.
			GridRow newRow = requiredInterfacesGrid.AddRow(new object[] { null, requiredInterface });
			newRow.Tag = requiredInterface;
		}

		#endregion

		#region save command methods

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// Saving through a diagram element yields no command; only the model-element overload
			// below builds one.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			List<Command> commands = new List<Command>();

			UmlComponent component = (UmlComponent)item;
			UmlInterface umlInterface;

			// Commands are built only for grid entries missing from the component's relations;
			// rows that match an existing relation produce no command.
			foreach (UmlInterface providedInterface in GetProvidedInterfaces())
			{
				// Matching is by reference: if the component relates to A and the grid holds A and
				// a newly picked B, only B gets a command. Wrappers made by the Add buttons are
				// new objects, so they never match.
				umlInterface = component.GetRelatedElements<UmlInterface>().Where(x => x == providedInterface).FirstOrDefault();
				if (umlInterface == null)
				{
					// Each missing interface gets its own new connector with an empty name,
					// linking the component to that interface.
					UmlProvidedInterfaceConnector connector = new UmlProvidedInterfaceConnector(Project, "");
					commands.Add(new AddRelatedElementToModelCommand(component, connector, providedInterface, false));
				}
			}

			UmlRequiredInterfaceEnd requiredInterface;

			foreach (UmlRequiredInterfaceEnd requiredInterface1 in GetRequiredInterfaces())
			{
				requiredInterface = component.GetRelatedElements<UmlRequiredInterfaceEnd>().Where(x => x == requiredInterface1).FirstOrDefault();
				if (requiredInterface == null)
				{
					UmlRequiredInterfaceConnector connector = new UmlRequiredInterfaceConnector(Project, "");
					commands.Add(new AddRelatedElementToModelCommand(component, connector, requiredInterface1, false));
				}
			}

			// A CombinedCommand is returned even when the list is empty, for example when every
			// row was already related.
			CombinedCommand command = new CombinedCommand("SetComponentInterfaces", commands);
			return command;
		}

		/// <summary>
		/// Gets the provided interfaces.
		/// </summary>
		private IEnumerable<UmlInterface> GetProvidedInterfaces()
		{
			// Starts at 1 because the designer sets FixedRows to 1, so row 0 is the header; the
			// entries come out in the grid's current row order.
			for (int i = 1; i < providedInterfacesGrid.Data.Rows.Count; i++)
			{
				yield return providedInterfacesGrid.Data.Rows[i].Tag as UmlInterface;
			}
		}

		/// <summary>
		/// Gets the required interfaces.
		/// </summary>
		private IEnumerable<UmlRequiredInterfaceEnd> GetRequiredInterfaces()
		{
			for (int i = 1; i < requiredInterfacesGrid.Data.Rows.Count; ++i)
			{
				yield return requiredInterfacesGrid.Data.Rows[i].Tag as UmlRequiredInterfaceEnd;
			}
		}

		#endregion

		#region event handlers

		private void AddProvidedInterfaceButton_Click(object sender, EventArgs e)
		{
			using (ElementPickerForm form = new ElementPickerForm(Project, false))
			{
				// The picker offers only UmlClass items that carry the "interface" stereotype.
				form.Filter = delegate(IIdentifiableProjectItem x)
				                {
				                    	UmlClass uc = x as UmlClass;
				                    	return (uc != null && uc.ContainsStereotype("interface", false));
				                    };

				if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
                    UmlClass selectedModelElement = form.SelectedModelElement as UmlClass;
				    // Wraps the chosen class in a fresh UmlInterface named after it; nothing
				    // reaches the model until the save command runs.
				    UmlInterface providedInterface = new UmlInterface(Project, selectedModelElement.Name);
				    providedInterface.Interface = selectedModelElement;
					AddProvidedInterfaceToGrid(providedInterface);
				}
			}
		}

		private void RemoveProvidedInterfaceButton_Click(object sender, EventArgs e)
		{
			// Only the grid changes here; GetSaveCommand builds commands from the rows that
			// remain.
			providedInterfacesGrid.RemoveSelectedRows();
		}

		private void AddRequiredInterfaceButton_Click(object sender, EventArgs e)
		{
			using (ElementPickerForm form = new ElementPickerForm(Project, false))
			{
				form.Filter = delegate(IIdentifiableProjectItem x)
				                    {
				                    	UmlClass uc = x as UmlClass;
				                    	return (uc != null && uc.ContainsStereotype("interface", false));
				                    };

				if (form.ShowDialog(this) == System.Windows.Forms.DialogResult.OK)
				{
					UmlInterfaceClassifier selectedModelElement = form.SelectedModelElement as UmlInterfaceClassifier;
					UmlRequiredInterfaceEnd requiredInterface = new UmlRequiredInterfaceEnd(Project, selectedModelElement.Name);
					requiredInterface.Interface = selectedModelElement;
					AddRequiredInterfaceToGrid(requiredInterface);
				}
			}
		}

		private void RemoveRequiredInterfaceButton_Click(object sender, EventArgs e)
		{
			requiredInterfacesGrid.RemoveSelectedRows();
		}

		private void ProvidedInterfaceMoveDownButton_Click(object sender, EventArgs e)
		{
			// Reordering rows changes the order GetProvidedInterfaces yields, and with it the
			// order of the add commands.
			providedInterfacesGrid.MoveDownSelectedRows();
		}

		private void ProvidedInterfaceMoveUpButton_Click(object sender, EventArgs e)
		{
			providedInterfacesGrid.MoveUpSelectedRows();
		}

		private void RequiredInterfaceMoveDownButton_Click(object sender, EventArgs e)
		{
			requiredInterfacesGrid.MoveDownSelectedRows();
		}

		private void RequiredInterfaceMoveUpButton_Click(object sender, EventArgs e)
		{
			requiredInterfacesGrid.MoveUpSelectedRows();
		}

		#endregion

		#region private members

		private SplitContainer splitContainer;
		private GroupBox providedInterfaceGroupBox;
		private Button providedInterfaceMoveUpButton;
		private Button providedInterfaceMoveDownButton;
		private Button addProvidedInterfaceButton;
		private Button removeProvidedInterfaceButton;
		private FastGrid providedInterfacesGrid;
		private GroupBox requiredInterfacesGroupBox;
		private Button requiredInterfaceMoveUpButton;
		private Button requiredInterfaceMoveDownButton;
		private Button addRequiredInterfaceButton;
		private Button removeRequiredInterfaceButton;
		private FastGrid requiredInterfacesGrid;
		private IContainer components = null;

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Disposes the designer's component container when it exists, then lets the base class
			// release the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the layout: a split container with a group box in each half, each box holding a
		/// grid, Add and Remove buttons at the top right and move buttons at the bottom right.
		/// Grids allow one selected row and have a single fixed header row.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer = new System.Windows.Forms.SplitContainer();
			this.providedInterfaceGroupBox = new System.Windows.Forms.GroupBox();
			this.providedInterfaceMoveUpButton = new System.Windows.Forms.Button();
			this.providedInterfaceMoveDownButton = new System.Windows.Forms.Button();
			this.addProvidedInterfaceButton = new System.Windows.Forms.Button();
			this.removeProvidedInterfaceButton = new System.Windows.Forms.Button();
			this.providedInterfacesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.requiredInterfacesGroupBox = new System.Windows.Forms.GroupBox();
			this.requiredInterfaceMoveUpButton = new System.Windows.Forms.Button();
			this.requiredInterfaceMoveDownButton = new System.Windows.Forms.Button();
			this.addRequiredInterfaceButton = new System.Windows.Forms.Button();
			this.removeRequiredInterfaceButton = new System.Windows.Forms.Button();
			this.requiredInterfacesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.providedInterfaceGroupBox.SuspendLayout();
			this.requiredInterfacesGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer
			// 
			this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer.Location = new System.Drawing.Point(0, 0);
			this.splitContainer.Name = "splitContainer";
			this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.providedInterfaceGroupBox);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.requiredInterfacesGroupBox);
			this.splitContainer.Size = new System.Drawing.Size(399, 437);
			this.splitContainer.SplitterDistance = 208;
			this.splitContainer.TabIndex = 0;
			// 
			// providedInterfaceGroupBox
			// 
			this.providedInterfaceGroupBox.Controls.Add(this.providedInterfaceMoveUpButton);
			this.providedInterfaceGroupBox.Controls.Add(this.providedInterfaceMoveDownButton);
			this.providedInterfaceGroupBox.Controls.Add(this.addProvidedInterfaceButton);
			this.providedInterfaceGroupBox.Controls.Add(this.removeProvidedInterfaceButton);
			this.providedInterfaceGroupBox.Controls.Add(this.providedInterfacesGrid);
			this.providedInterfaceGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.providedInterfaceGroupBox.Location = new System.Drawing.Point(0, 0);
			this.providedInterfaceGroupBox.MinimumSize = new System.Drawing.Size(0, 110);
			this.providedInterfaceGroupBox.Name = "providedInterfaceGroupBox";
			this.providedInterfaceGroupBox.Size = new System.Drawing.Size(399, 208);
			this.providedInterfaceGroupBox.TabIndex = 0;
			this.providedInterfaceGroupBox.TabStop = false;
			this.providedInterfaceGroupBox.Text = "##ProvidedInterfaces";
			// 
			// providedInterfaceMoveUpButton
			// 
			this.providedInterfaceMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.providedInterfaceMoveUpButton.Location = new System.Drawing.Point(318, 150);
			this.providedInterfaceMoveUpButton.Name = "providedInterfaceMoveUpButton";
			this.providedInterfaceMoveUpButton.Size = new System.Drawing.Size(35, 23);
			this.providedInterfaceMoveUpButton.TabIndex = 4;
			this.providedInterfaceMoveUpButton.UseVisualStyleBackColor = true;
			this.providedInterfaceMoveUpButton.Click += new System.EventHandler(this.ProvidedInterfaceMoveUpButton_Click);
			// 
			// providedInterfaceMoveDownButton
			// 
			this.providedInterfaceMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.providedInterfaceMoveDownButton.Location = new System.Drawing.Point(318, 179);
			this.providedInterfaceMoveDownButton.Name = "providedInterfaceMoveDownButton";
			this.providedInterfaceMoveDownButton.Size = new System.Drawing.Size(35, 23);
			this.providedInterfaceMoveDownButton.TabIndex = 3;
			this.providedInterfaceMoveDownButton.UseVisualStyleBackColor = true;
			this.providedInterfaceMoveDownButton.Click += new System.EventHandler(this.ProvidedInterfaceMoveDownButton_Click);
			// 
			// addProvidedInterfaceButton
			// 
			this.addProvidedInterfaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addProvidedInterfaceButton.Location = new System.Drawing.Point(318, 19);
			this.addProvidedInterfaceButton.Name = "addProvidedInterfaceButton";
			this.addProvidedInterfaceButton.Size = new System.Drawing.Size(75, 23);
			this.addProvidedInterfaceButton.TabIndex = 1;
			this.addProvidedInterfaceButton.Text = "%%Buttons.Add";
			this.addProvidedInterfaceButton.UseVisualStyleBackColor = true;
			this.addProvidedInterfaceButton.Click += new System.EventHandler(this.AddProvidedInterfaceButton_Click);
			// 
			// removeProvidedInterfaceButton
			// 
			this.removeProvidedInterfaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeProvidedInterfaceButton.Location = new System.Drawing.Point(318, 48);
			this.removeProvidedInterfaceButton.Name = "removeProvidedInterfaceButton";
			this.removeProvidedInterfaceButton.Size = new System.Drawing.Size(75, 23);
			this.removeProvidedInterfaceButton.TabIndex = 2;
			this.removeProvidedInterfaceButton.Text = "%%Buttons.Remove";
			this.removeProvidedInterfaceButton.UseVisualStyleBackColor = true;
			this.removeProvidedInterfaceButton.Click += new System.EventHandler(this.RemoveProvidedInterfaceButton_Click);
			// 
			// providedInterfacesGrid
			// 
			this.providedInterfacesGrid.AllowAddNewRow = false;
			this.providedInterfacesGrid.AllowColumnDrag = false;
			this.providedInterfacesGrid.AllowDeleteRow = false;
			this.providedInterfacesGrid.AllowEditing = true;
			this.providedInterfacesGrid.AllowMultiSelect = false;
			this.providedInterfacesGrid.AllowRowDrag = false;
			this.providedInterfacesGrid.AllowRowResizing = false;
			this.providedInterfacesGrid.AllowSort = true;
			this.providedInterfacesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.providedInterfacesGrid.BackColor = System.Drawing.SystemColors.Window;
			this.providedInterfacesGrid.ColumnAutoSize = false;
			this.providedInterfacesGrid.DefaultRowHeight = 25;
			this.providedInterfacesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnUserInput;
			this.providedInterfacesGrid.ExtendLastColumn = false;
			this.providedInterfacesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.providedInterfacesGrid.FixedColumns = 1;
			this.providedInterfacesGrid.FixedRows = 1;
			this.providedInterfacesGrid.Location = new System.Drawing.Point(6, 19);
			this.providedInterfacesGrid.Name = "providedInterfacesGrid";
			this.providedInterfacesGrid.OffsetOnlyTreeColumn = false;
			this.providedInterfacesGrid.ShowColumnLines = true;
			this.providedInterfacesGrid.ShowRowLines = true;
			this.providedInterfacesGrid.Size = new System.Drawing.Size(306, 181);
			this.providedInterfacesGrid.TabIndex = 0;
			this.providedInterfacesGrid.VerticalTextInColumns = false;
			// 
			// requiredInterfacesGroupBox
			// 
			this.requiredInterfacesGroupBox.Controls.Add(this.requiredInterfaceMoveUpButton);
			this.requiredInterfacesGroupBox.Controls.Add(this.requiredInterfaceMoveDownButton);
			this.requiredInterfacesGroupBox.Controls.Add(this.addRequiredInterfaceButton);
			this.requiredInterfacesGroupBox.Controls.Add(this.removeRequiredInterfaceButton);
			this.requiredInterfacesGroupBox.Controls.Add(this.requiredInterfacesGrid);
			this.requiredInterfacesGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.requiredInterfacesGroupBox.Location = new System.Drawing.Point(0, 0);
			this.requiredInterfacesGroupBox.MinimumSize = new System.Drawing.Size(0, 110);
			this.requiredInterfacesGroupBox.Name = "requiredInterfacesGroupBox";
			this.requiredInterfacesGroupBox.Size = new System.Drawing.Size(399, 225);
			this.requiredInterfacesGroupBox.TabIndex = 0;
			this.requiredInterfacesGroupBox.TabStop = false;
			this.requiredInterfacesGroupBox.Text = "##RequiredInterfaces";
			// 
			// requiredInterfaceMoveUpButton
			// 
			this.requiredInterfaceMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.requiredInterfaceMoveUpButton.Location = new System.Drawing.Point(318, 167);
			this.requiredInterfaceMoveUpButton.Name = "requiredInterfaceMoveUpButton";
			this.requiredInterfaceMoveUpButton.Size = new System.Drawing.Size(35, 23);
			this.requiredInterfaceMoveUpButton.TabIndex = 4;
			this.requiredInterfaceMoveUpButton.UseVisualStyleBackColor = true;
			this.requiredInterfaceMoveUpButton.Click += new System.EventHandler(this.RequiredInterfaceMoveUpButton_Click);
			// 
			// requiredInterfaceMoveDownButton
			// 
			this.requiredInterfaceMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.requiredInterfaceMoveDownButton.Location = new System.Drawing.Point(318, 196);
			this.requiredInterfaceMoveDownButton.Name = "requiredInterfaceMoveDownButton";
			this.requiredInterfaceMoveDownButton.Size = new System.Drawing.Size(35, 23);
			this.requiredInterfaceMoveDownButton.TabIndex = 3;
			this.requiredInterfaceMoveDownButton.UseVisualStyleBackColor = true;
			this.requiredInterfaceMoveDownButton.Click += new System.EventHandler(this.RequiredInterfaceMoveDownButton_Click);
			// 
			// addRequiredInterfaceButton
			// 
			this.addRequiredInterfaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addRequiredInterfaceButton.Location = new System.Drawing.Point(318, 19);
			this.addRequiredInterfaceButton.Name = "addRequiredInterfaceButton";
			this.addRequiredInterfaceButton.Size = new System.Drawing.Size(75, 23);
			this.addRequiredInterfaceButton.TabIndex = 1;
			this.addRequiredInterfaceButton.Text = "%%Buttons.Add";
			this.addRequiredInterfaceButton.UseVisualStyleBackColor = true;
			this.addRequiredInterfaceButton.Click += new System.EventHandler(this.AddRequiredInterfaceButton_Click);
			// 
			// removeRequiredInterfaceButton
			// 
			this.removeRequiredInterfaceButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeRequiredInterfaceButton.Location = new System.Drawing.Point(318, 48);
			this.removeRequiredInterfaceButton.Name = "removeRequiredInterfaceButton";
			this.removeRequiredInterfaceButton.Size = new System.Drawing.Size(75, 23);
			this.removeRequiredInterfaceButton.TabIndex = 2;
			this.removeRequiredInterfaceButton.Text = "%%Buttons.Remove";
			this.removeRequiredInterfaceButton.UseVisualStyleBackColor = true;
			this.removeRequiredInterfaceButton.Click += new System.EventHandler(this.RemoveRequiredInterfaceButton_Click);
			// 
			// requiredInterfacesGrid
			// 
			this.requiredInterfacesGrid.AllowAddNewRow = false;
			this.requiredInterfacesGrid.AllowColumnDrag = false;
			this.requiredInterfacesGrid.AllowDeleteRow = false;
			this.requiredInterfacesGrid.AllowEditing = true;
			this.requiredInterfacesGrid.AllowMultiSelect = false;
			this.requiredInterfacesGrid.AllowRowDrag = false;
			this.requiredInterfacesGrid.AllowRowResizing = false;
			this.requiredInterfacesGrid.AllowSort = true;
			this.requiredInterfacesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.requiredInterfacesGrid.BackColor = System.Drawing.SystemColors.Window;
			this.requiredInterfacesGrid.ColumnAutoSize = false;
			this.requiredInterfacesGrid.DefaultRowHeight = 25;
			this.requiredInterfacesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.OnUserInput;
			this.requiredInterfacesGrid.ExtendLastColumn = false;
			this.requiredInterfacesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
			this.requiredInterfacesGrid.FixedColumns = 1;
			this.requiredInterfacesGrid.FixedRows = 1;
			this.requiredInterfacesGrid.Location = new System.Drawing.Point(6, 19);
			this.requiredInterfacesGrid.Name = "requiredInterfacesGrid";
			this.requiredInterfacesGrid.OffsetOnlyTreeColumn = false;
			this.requiredInterfacesGrid.ShowColumnLines = true;
			this.requiredInterfacesGrid.ShowRowLines = true;
			this.requiredInterfacesGrid.Size = new System.Drawing.Size(306, 198);
			this.requiredInterfacesGrid.TabIndex = 0;
			this.requiredInterfacesGrid.VerticalTextInColumns = false;
			// 
			// ComponentInterfacesDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.AutoScroll = true;
			this.Controls.Add(this.splitContainer);
			this.Name = "ComponentInterfacesDefinitionControl";
			this.Size = new System.Drawing.Size(399, 437);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.providedInterfaceGroupBox.ResumeLayout(false);
			this.requiredInterfacesGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
	}
}
