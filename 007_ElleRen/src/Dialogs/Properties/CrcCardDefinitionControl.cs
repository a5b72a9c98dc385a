/*
 * A properties-dialog page that edits a CRC card's responsibilities and collaborators in two
 * grids. The constructor builds the controls, creates the grid columns and then localizes them.
 * LoadElement fills the grids from the card. GetSaveCommand reads the rows back, skipping the
 * header row, and wraps two change commands into one combined command. The button and grid
 * handlers add or remove rows and report edits through FieldValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;

using ElleRen.Core;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;

namespace ElleRen.Dialogs.Properties
{
	public class CrcCardDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		/// <summary>
		/// Set in InitializeGrids. ApplyLocalization uses them for the header text, and
		/// GetSaveCommand uses them to read each row's cell.
		/// </summary>
		private GridColumn responsibilityColumn;
		private GridColumn collaboratorColumn;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private System.Windows.Forms.Label responsibilitiesLabel;
		private System.Windows.Forms.Label collaboratorsLabel;
		private System.Windows.Forms.Button addButton;
		private System.Windows.Forms.Button removeButton;
		private System.Windows.Forms.Button removeCollaboratorButton;
		private System.Windows.Forms.Button addCollaboratorButton;
		private GarreTix.Controls.FastGrid.FastGrid responsibilitiesGrid;
		private GarreTix.Controls.FastGrid.FastGrid collaboratorsGrid;
		private System.ComponentModel.IContainer components = null;

		#region ILocalizable Members

		public string LocalizedFormName
		{
			// Used as the form key in every localizer lookup on this page.
			get { return "CrcCardDefinition"; }
		}

		#endregion

		#region Private Methods

		public CrcCardDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			// Must run before ApplyLocalization, which assigns headers to the column objects
			// created here; in the other order those fields would still be null.
			InitializeGrids();
			ApplyLocalization();
		}
		#endregion

		private void InitializeGrids()
		{
			responsibilitiesGrid.ClearColumns();
			// A narrow unlabeled first column; the designer sets FixedColumns = 1, so this is the
			// grid's fixed column, and the editable text sits in column index 1.
			responsibilitiesGrid.AddColumn("", "", 20);
			responsibilityColumn = responsibilitiesGrid.AddEditableColumn("Responsibility", "Responsibility", 400);

			collaboratorsGrid.ClearColumns();
			collaboratorsGrid.AddColumn("", "", 20);
			collaboratorColumn = collaboratorsGrid.AddEditableColumn("Collaborator", "Collaborator", 400);
		}

		#region ILocalizable Members

		public SpecializedLocalizer ApplyLocalization()
		{
			Dictionary<string, System.ComponentModel.Component> controls = new Dictionary<string, System.ComponentModel.Component>();
			controls.Add("Responsibilities", responsibilitiesLabel);
			controls.Add("Collaborators", collaboratorsLabel);

			responsibilityColumn.Header =
				Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "Responsibility");
			collaboratorColumn.Header = 
				Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "Collaborator");
			
			Localizer.Instance.LocalizeComponents(LocalizedFormName, "Control", controls);
			
			// Localize buttons
			SpecializedLocalizer bl = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
			bl.Localize("Add", addButton);
			bl.Localize("Remove", removeButton);
			bl.Localize("Add", addCollaboratorButton);
			bl.Localize("Remove", removeCollaboratorButton);
			// Returns null rather than the button localizer.
			return null;
		}

		#endregion

		#region PropertiesEditorPage Members

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			// Diagram elements are edited through their underlying model element.
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws if the element is not a CrcCard.
			CrcCard card = (CrcCard) item;
			
			//add all of the responsibilities as well as collaborators
			foreach ( CrcResponsibility responsibility in card.Responsibilities )
			{
				// The responsibility object itself goes into the cell; on save only its string
				// form is read back through GetValueString.
				responsibilitiesGrid.AddRow(null, responsibility);
			}

			foreach (CrcCollaborator c in card.Collaborators)
			{
				collaboratorsGrid.AddRow(null, c.Name);
			}
			return true;
		}

		public override Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			// The diagram-element overload produces no command; only the model-element overload
			// below builds one.
			return null;
		}

		public override Command GetSaveCommand(ref IModelElement item)
		{
			List<Command> commands = new List<Command>();

			CrcCard card = (CrcCard) item;

			//deal with responsibilities
			List<CrcResponsibility> responsibilities = new List<CrcResponsibility>();
			// Starts at 1 to skip the fixed header row. For example, Rows.Count = 4 reads rows 1
			// to 3 and yields three responsibilities.
			for (int row = 1; row < responsibilitiesGrid.Data.Rows.Count; row++)
			{
				GridRow r = responsibilitiesGrid.Data.Rows[row];
				responsibilities.Add(new CrcResponsibility(card, r.GetCell(responsibilityColumn).GetValueString()));
			}

			commands.Add(new ChangeCrcResponsibilitiesCommand(card, responsibilities));


			List<CrcCollaborator> collaborators = new List<CrcCollaborator>();
			for (int row = 1; row < collaboratorsGrid.Data.Rows.Count; row++)
			{
				GridRow r = collaboratorsGrid.Data.Rows[row];
				string collaboratorName = r.GetCell(collaboratorColumn).GetValueString();
				// The name is looked up as an IUmlClassifier. The as-cast gives null both when
				// nothing matches and when the match is not an IClassifier.
				IClassifier classifier = Project.GetModelElementByName(collaboratorName, typeof(IUmlClassifier)) as IClassifier;
				// If the collaborator is unnamed or we can't find the element in the project, create a fallback crc collaborator
				if (classifier == null)
					collaborators.Add(new CrcCollaborator(card, collaboratorName));
				else
					collaborators.Add(new CrcCollaborator(card, classifier));
			}

			commands.Add(new ChangeCrcCollaboratorsCommand(card, collaborators));
			// Both list replacements go out as one command, so they are applied together.
			return new CombinedCommand("ChangeCrcCard", commands);
		}

		#endregion

		#region Controls Events

		private void addButton_Click(object sender, EventArgs e)
		{
			// Focus moves to the grid so the user can type into the new row at once.
			responsibilitiesGrid.AddRow(true);
			responsibilitiesGrid.Focus();
		}

		private void removeButton_Click(object sender, EventArgs e)
		{
			responsibilitiesGrid.RemoveSelectedRows();
		}

		private void addCollaboratorButton_Click(object sender, EventArgs e)
		{
			// Create the dialog
			using (ClassifierChoiceForm form = new ClassifierChoiceForm(Project))
			{
				// Setting the owner keeps the chooser tied to the properties form while it is
				// shown.
				form.Owner = ParentForm;
				
				// Display the dialog.
				form.ShowDialog();
				
				// If the user cancels, no row is added.
				if (form.DialogResult == DialogResult.OK)
				{
					// The collaborator is created with no card. On save, only the cell's string is
					// read and resolved again by name, and a CrcCollaborator bound to the card is
					// built then.
					collaboratorsGrid.AddRowAndEdit(null, new CrcCollaborator(null, form.SelectedClassifier as IClassifier));
					collaboratorsGrid.Focus();
				}
			}
		}

		private void removeCollaboratorButton_Click(object sender, EventArgs e)
		{
			collaboratorsGrid.RemoveSelectedRows();
		}
		
		#endregion

		#region Grid Events
		private void responsibilitiesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			// Ending a cell edit and adding a row both mark the page as changed, in each grid.
			FieldValueChanged();
		}

		private void responsibilitiesGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			FieldValueChanged();
		}

		private void collaboratorsGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			FieldValueChanged();
		}

		private void collaboratorsGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			FieldValueChanged();
		}
		#endregion

		#region Component Dispose

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only on an explicit dispose and only if any were
			// created.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.removeButton = new System.Windows.Forms.Button();
			this.addButton = new System.Windows.Forms.Button();
			this.responsibilitiesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.responsibilitiesLabel = new System.Windows.Forms.Label();
			this.removeCollaboratorButton = new System.Windows.Forms.Button();
			this.addCollaboratorButton = new System.Windows.Forms.Button();
			this.collaboratorsGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.collaboratorsLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitContainer1
			// 
			this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.splitContainer1.Location = new System.Drawing.Point(0, 0);
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.removeButton);
			this.splitContainer1.Panel1.Controls.Add(this.addButton);
			this.splitContainer1.Panel1.Controls.Add(this.responsibilitiesGrid);
			this.splitContainer1.Panel1.Controls.Add(this.responsibilitiesLabel);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.removeCollaboratorButton);
			this.splitContainer1.Panel2.Controls.Add(this.addCollaboratorButton);
			this.splitContainer1.Panel2.Controls.Add(this.collaboratorsGrid);
			this.splitContainer1.Panel2.Controls.Add(this.collaboratorsLabel);
			this.splitContainer1.Size = new System.Drawing.Size(381, 379);
			this.splitContainer1.SplitterDistance = 177;
			this.splitContainer1.TabIndex = 0;
			// 
			// removeButton
			// 
			this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeButton.Location = new System.Drawing.Point(303, 45);
			this.removeButton.Name = "removeButton";
			this.removeButton.Size = new System.Drawing.Size(75, 23);
			this.removeButton.TabIndex = 3;
			this.removeButton.Text = "&Remove";
			this.removeButton.UseVisualStyleBackColor = true;
			this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
			// 
			// addButton
			// 
			this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addButton.Location = new System.Drawing.Point(303, 16);
			this.addButton.Name = "addButton";
			this.addButton.Size = new System.Drawing.Size(75, 23);
			this.addButton.TabIndex = 2;
			this.addButton.Text = "&Add";
			this.addButton.UseVisualStyleBackColor = true;
			this.addButton.Click += new System.EventHandler(this.addButton_Click);
			// 
			// responsibilitiesGrid
			// 
			this.responsibilitiesGrid.AllowAddNewRow = true;
			this.responsibilitiesGrid.AllowColumnDrag = false;
			this.responsibilitiesGrid.AllowMultiSelect = false;
			this.responsibilitiesGrid.AllowRowDrag = false;
			this.responsibilitiesGrid.AllowSort = true;
			this.responsibilitiesGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.responsibilitiesGrid.BackColor = System.Drawing.SystemColors.Window;
			this.responsibilitiesGrid.CurrentColumnIndex = 1;
			this.responsibilitiesGrid.CurrentRowIndex = 1;
			this.responsibilitiesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ESKeyboard;
			this.responsibilitiesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle) (((((GarreTix.Controls.FastGrid.EditStyle.ESCheckBox | GarreTix.Controls.FastGrid.EditStyle.ESOwnerDrawn) 
            | GarreTix.Controls.FastGrid.EditStyle.ESKeyboard) 
            | GarreTix.Controls.FastGrid.EditStyle.ESPickList) 
            | GarreTix.Controls.FastGrid.EditStyle.ESMsg)));
			this.responsibilitiesGrid.FixedColumns = 1;
			this.responsibilitiesGrid.FixedRows = 1;
			this.responsibilitiesGrid.Location = new System.Drawing.Point(5, 16);
			this.responsibilitiesGrid.Name = "responsibilitiesGrid";
			this.responsibilitiesGrid.OffsetX = 0;
			this.responsibilitiesGrid.OffsetY = 0;
			this.responsibilitiesGrid.Size = new System.Drawing.Size(292, 158);
			this.responsibilitiesGrid.TabIndex = 1;
			this.responsibilitiesGrid.VerticalTextInColumns = false;
			this.responsibilitiesGrid.ScaleFactor = 1;
			// 
			// responsibilitiesLabel
			// 
			this.responsibilitiesLabel.AutoSize = true;
			this.responsibilitiesLabel.Location = new System.Drawing.Point(3, 0);
			this.responsibilitiesLabel.Name = "responsibilitiesLabel";
			this.responsibilitiesLabel.Size = new System.Drawing.Size(82, 13);
			this.responsibilitiesLabel.TabIndex = 0;
			this.responsibilitiesLabel.Text = "Responsibilities:";
			// 
			// removeCollaboratorButton
			// 
			this.removeCollaboratorButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeCollaboratorButton.Location = new System.Drawing.Point(303, 46);
			this.removeCollaboratorButton.Name = "removeCollaboratorButton";
			this.removeCollaboratorButton.Size = new System.Drawing.Size(75, 23);
			this.removeCollaboratorButton.TabIndex = 3;
			this.removeCollaboratorButton.Text = "&Remove";
			this.removeCollaboratorButton.UseVisualStyleBackColor = true;
			this.removeCollaboratorButton.Click += new System.EventHandler(this.removeCollaboratorButton_Click);
			// 
			// addCollaboratorButton
			// 
			this.addCollaboratorButton.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addCollaboratorButton.Location = new System.Drawing.Point(303, 16);
			this.addCollaboratorButton.Name = "addCollaboratorButton";
			this.addCollaboratorButton.Size = new System.Drawing.Size(75, 23);
			this.addCollaboratorButton.TabIndex = 2;
			this.addCollaboratorButton.Text = "&Add";
			this.addCollaboratorButton.UseVisualStyleBackColor = true;
			this.addCollaboratorButton.Click += new System.EventHandler(this.addCollaboratorButton_Click);
			// 
			// collaboratorsGrid
			// 
			this.collaboratorsGrid.AllowAddNewRow = true;
			this.collaboratorsGrid.AllowColumnDrag = false;
			this.collaboratorsGrid.AllowMultiSelect = false;
			this.collaboratorsGrid.AllowRowDrag = false;
			this.collaboratorsGrid.AllowSort = true;
			this.collaboratorsGrid.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.collaboratorsGrid.BackColor = System.Drawing.SystemColors.Window;
			this.collaboratorsGrid.CurrentColumnIndex = 1;
			this.collaboratorsGrid.CurrentRowIndex = 1;
			this.collaboratorsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ESKeyboard;
			this.collaboratorsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle) (((((GarreTix.Controls.FastGrid.EditStyle.ESCheckBox | GarreTix.Controls.FastGrid.EditStyle.ESOwnerDrawn) 
            | GarreTix.Controls.FastGrid.EditStyle.ESKeyboard) 
            | GarreTix.Controls.FastGrid.EditStyle.ESPickList) 
            | GarreTix.Controls.FastGrid.EditStyle.ESMsg)));
			this.collaboratorsGrid.FixedColumns = 1;
			this.collaboratorsGrid.FixedRows = 1;
			this.collaboratorsGrid.Location = new System.Drawing.Point(6, 16);
			this.collaboratorsGrid.Name = "collaboratorsGrid";
			this.collaboratorsGrid.OffsetX = 0;
			this.collaboratorsGrid.OffsetY = 0;
			this.collaboratorsGrid.Size = new System.Drawing.Size(291, 179);
			this.collaboratorsGrid.TabIndex = 1;
			this.collaboratorsGrid.VerticalTextInColumns = false;
			this.collaboratorsGrid.ScaleFactor = 1;
			// 
			// collaboratorsLabel
			// 
			this.collaboratorsLabel.AutoSize = true;
			this.collaboratorsLabel.Location = new System.Drawing.Point(3, 0);
			this.collaboratorsLabel.Name = "collaboratorsLabel";
			this.collaboratorsLabel.Size = new System.Drawing.Size(71, 13);
			this.collaboratorsLabel.TabIndex = 0;
			this.collaboratorsLabel.Text = "Collaborators:";
			// 
			// CrcCardDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.splitContainer1);
			this.Name = "CrcCardDefinitionControl";
			this.Size = new System.Drawing.Size(381, 379);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel1.PerformLayout();
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.ResumeLayout(false);
		}
        #endregion
    }
}
