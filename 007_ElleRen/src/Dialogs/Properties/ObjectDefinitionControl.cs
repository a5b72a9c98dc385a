/*
 * Edits the attribute values of a UML object as a properties page, using a grid with one row per
 * attribute and four visible-or-hidden cells: name, value, a reference button, and a hidden cell
 * holding the bound classifier attribute. LoadElement fills the rows from the object's attributes,
 * and GetSaveCommand reads them back in grid order into a SetObjectAttributesCommand wrapped in a
 * combined command. Each time the page is activated, OnActivated reads the classifier reference
 * from the dialog's shared editor values. When that reference changes to a class, the rows are
 * rebuilt from the class's attributes, earlier values are kept by name, and names are locked. For
 * attributes whose property has a type, a value can be picked from matching instances through the
 * button or the cell's item list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;

using ElleRen.Core.Projecting;
using ElleRen.Resources.Properties;
using ElleRen.Core.Projecting.Types;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.ProjectTreeCreation;
using ElleRen.Dialogs.Pickers;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties
{
	using Resources = ElleRen.Resources.Properties.Resources;

	/// <summary>
	/// Object definition control.
	/// </summary>
	public class ObjectDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		/// <summary>
		/// Classifier last taken from the editor values. While it is non-null, names are read-only
		/// and free rows cannot be added.
		/// </summary>
		private IUmlClassifier selectedClassifier = null;
		private string selectedClassifierName = null;

		private GridColumn nameColumn;
		private GridColumn valueColumn;
		private GridColumn referenceValueColumn;
		private GridColumn propertyColumn;
		private Button removeAttributeButton;
		private Button addAttributeButton;
		private FastGrid valuesGrid;
		private Button attributeMoveUpButton;
		private Button attributeMoveDownButton;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// InitializeComponent must run first because InitializeGrid uses valuesGrid.
		/// ApplyLocalization then sets headers on the columns that InitializeGrid creates.
		/// </summary>
		public ObjectDefinitionControl(IPropertiesDialog form, Project project)
			: base(form, project)
		{
			InitializeComponent();
			InitializeGrid();
			this.ApplyLocalization();
		}
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			SetButtonImages();
		}

		private void SetButtonImages()
		{
			this.attributeMoveDownButton.SetButtonImage(Resources.Down1, this);
			this.attributeMoveUpButton.SetButtonImage(Resources.Up1, this);
		}

		private void InitializeGrid()
		{
			// Column 0 is a narrow fixed column, which is why every row array below starts with
			// null. The array layout is {fixed, name, value, button, property}.
			this.valuesGrid.Data.FixedColumns = 1;
			this.valuesGrid.Data.Columns[0].BasicWidth = 20;

			nameColumn = new GridColumn(this.valuesGrid.Data, "Name", "");
			nameColumn.IsEditable = true;
			nameColumn.EditorType = ValueEditorType.TextBox;
			this.valuesGrid.Data.AddColumn(nameColumn);

			valueColumn = new GridColumn(this.valuesGrid.Data, "Value", "");
			valueColumn.IsEditable = true;
			valueColumn.EditorType = ValueEditorType.MemoBox;
			this.valuesGrid.Data.AddColumn(valueColumn);

			// This narrow button column has no header; a click on it goes to
			// ValuesGrid_ButtonClicked.
			referenceValueColumn = new GridColumn(this.valuesGrid.Data, "", "");
			referenceValueColumn.IsEditable = true;
			referenceValueColumn.EditorType = ValueEditorType.Button;
			referenceValueColumn.BasicWidth = 20;
			this.valuesGrid.Data.AddColumn(referenceValueColumn);

			// The hidden column holds the row's AttributeField. It is read by the save, button and
			// item-list handlers.
			propertyColumn = new GridColumn(this.valuesGrid.Data, "Property", "");
			propertyColumn.IsEditable = false;
			propertyColumn.Visible = false;
			this.valuesGrid.Data.AddColumn(propertyColumn);
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			return LoadElement(item.ModelElement);
		}
		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws if the element is not an object.
			UmlObject obj = (UmlObject) item;
			// Only the header row survives the clear, so repeated loads do not pile up rows.
			this.valuesGrid.ClearNonFixedRows();

			foreach (UmlObjectAttribute attribute in obj.Attributes)
			{
				// A bound attribute shows its classifier attribute's name and keeps the attribute in
				// the hidden column.
				if (attribute.Attribute != null)
					this.valuesGrid.AddRow(new object[] { null, attribute.Attribute.Name, attribute.Value, null, attribute.Attribute });
				else
					this.valuesGrid.AddRow(new object[] { null, attribute.Name, attribute.Value });
			}

			return true;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			return null;
		}
		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
		{
			List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();

			UmlObject obj = (UmlObject) item;
			List<UmlObjectAttribute> attributes = new List<UmlObjectAttribute>();
			// Starts at 1 because row 0 is the grid's single fixed header row. Row order here
			// becomes the saved attribute order, which is why the move buttons matter.
			for (int i = 1; i < this.valuesGrid.Data.Rows.Count; i++)
			{
				GridRow row = this.valuesGrid.Data.Rows[i];
				UmlObjectAttribute attribute = new UmlObjectAttribute();
				attribute.Name = (string) row.GetCell(this.nameColumn).Value;
				Object value = row.GetCell(this.valueColumn).Value;
				// A value that is neither a string nor an INamedItem, such as null, is saved as a
				// null Value.
				String stringValue = value as string;
				// A string value is stored as text; a picked instance is written by its name.
				attribute.Value = stringValue ?? (value as INamedItem)?.Name;
				// The hidden column holds the classifier's attribute field that the row stands for.
				attribute.Attribute = row.GetCell(this.propertyColumn).Value as AttributeField;
				attributes.Add(attribute);
			}
			commands.Add(new SetObjectAttributesCommand(obj, attributes));
		
			return new GarreTix.Common.Commands.CombinedCommand("SetObjectProperties", commands);
		}
		/// <summary>
		/// Rebuilds the rows from a class's attributes and carries values over by name. For
		/// example, rows x=5 and y=7 against a class with attributes x and z become x=5 and z="",
		/// and y is dropped. Classifiers that are not UmlClass leave the grid unchanged.
		/// </summary>
		private void AddAttributes(ModelElement item)
		{
			if (item as UmlClass != null)
			{
				var values = GetValues();
				this.valuesGrid.ClearNonFixedRows();
				UmlClass obj = item as UmlClass;

				foreach (AttributeField attribute in obj.Attributes)
				{
					Object value = "";
					if (values.ContainsKey(attribute.Name))
						value = values[attribute.Name];
					this.valuesGrid.AddRow(new object[] { null, attribute.Name, value, null, attribute });
					// This is set inside the loop, so it only runs when the class has at least one
					// attribute. OnActivated sets the flag again afterwards.
					this.valuesGrid.AllowAddNewRow = false;
				}
			}
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			nameColumn.Header = localizer.Get("Name", true);
			valueColumn.Header = localizer.Get("Value", true);
			SpecializedLocalizer globalButtonsLocalizer = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
			globalButtonsLocalizer.Localize("Add", addAttributeButton);
			globalButtonsLocalizer.Localize("Remove", removeAttributeButton);
			return localizer;
		}

		public string LocalizedFormName { get { return "ObjectDefinition"; } }

		/// <summary>
		/// With a class selected, the user picks from that class's attributes, and each chosen one
		/// is added with an empty value. Without a class selected, a blank free-form row is added.
		/// </summary>
		private void addAttributeButton_Click(object sender, EventArgs e)
		{
			UmlClass umlClass = this.selectedClassifier as UmlClass;
			if (umlClass != null)
			{
				using (ObjectAttributeForm form = new ObjectAttributeForm(umlClass, GetAttributes()))
				{
					form.Owner = ParentForm;
					if (form.ShowDialog() == DialogResult.OK)
					{
						foreach (AttributeField attribute in form.SelectedAttributes)
						{
							AddAttribute(attribute);
						}
					}
				}
			}
			else
			{
				this.valuesGrid.AddNewRow();
			}
		}

		private void AddAttribute(AttributeField attribute)
		{
			this.valuesGrid.AddRow(new object[] { null, attribute.Name, "", null, attribute });
		}

		/// <summary>
		/// Maps each row name to its value. When names are duplicated, the first row wins.
		/// </summary>
		private Dictionary<string, object> GetValues()
		{
			Dictionary<String, object> values = new Dictionary<string, object>();
			for (int i = 1; i < this.valuesGrid.Data.Rows.Count; i++)
			{
				GridRow row = this.valuesGrid.Data.Rows[i];
				string name = (string) row.GetCell(this.nameColumn).Value;
				if (!values.ContainsKey(name))
				{
					values.Add(name, row.GetCell(this.valueColumn).Value);
				}
			}
			return values;
		}

		/// <summary>
		/// Row names in grid order, duplicates included, handed to ObjectAttributeForm.
		/// </summary>
		private List<string> GetAttributes()
		{
			List<string> attributes = new List<string>();
			for (int i = 1; i < this.valuesGrid.Data.Rows.Count; i++)
			{
				GridRow row = this.valuesGrid.Data.Rows[i];
				attributes.Add((string) row.GetCell(this.nameColumn).Value);
			}
			return attributes;
		}

		private void removeAttributeButton_Click(object sender, EventArgs e)
		{
			this.valuesGrid.RemoveSelectedRows();
		}

		private void valuesGrid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			FieldValueChanged();
		}

		private void valuesGrid_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
		{
			FieldValueChanged();
		}

		private void attributeMoveDownButton_Click(object sender, EventArgs e)
		{
			this.valuesGrid.MoveDownSelectedRows();
		}

		private void attributeMoveUpButton_Click(object sender, EventArgs e)
		{
			this.valuesGrid.MoveUpSelectedRows();
		}

		internal override void OnActivated()
		{
			base.OnActivated();
			// The editor values are shared by the properties dialog, so a classifier chosen on
			// another page shows up here.
			Dictionary<string, Object> dictionary = PropertiesForm.GetEditorValues();
			const String key = "ClassifierReference";

			if (dictionary.ContainsKey(key))
			{
				IUmlClassifier newClassifier = dictionary[key] as IUmlClassifier;
				// Reference comparison means later activations with the same classifier leave rows
				// and the user's edits untouched. The first non-null classifier replaces the rows
				// loaded by LoadElement, keeping their values by name.
				if (this.selectedClassifier != newClassifier) // reference changed
				{
					this.selectedClassifier = newClassifier;
					if (this.selectedClassifier != null)
					{
						this.selectedClassifierName = this.selectedClassifier.Name;
						AddAttributes(this.selectedClassifier as ModelElement);
					}
				}
			}
			else
			{
				// Without the key, the classifier is forgotten but the existing rows stay.
				this.selectedClassifier = null;
			}
			// A set classifier locks names and new rows, including classifiers that are not
			// classes, whose rows were not rebuilt.
			if (this.selectedClassifier == null)
			{
				this.valuesGrid.AllowAddNewRow = true;
				this.nameColumn.IsEditable = true;
			}
			else
			{
				this.valuesGrid.AllowAddNewRow = false;
				this.nameColumn.IsEditable = false;
			}
		}

		private void ValuesGrid_ButtonClicked(object sender, GridButtonEventArgs e)
		{
			GridRow row = this.valuesGrid.Data.Rows[e.RowIndex];
			// Rows without a bound attribute, or whose property has no type, do nothing on click.
			UmlType type = (row.GetCell(this.propertyColumn)?.Value as AttributeField)?.Property?.Type;
			if (type != null)
			{
				using (var form = new ElementPickerForm(this.Project, false))
				{
					form.Owner = ParentForm;
					// Only objects whose classifier reference is the same element the attribute's
					// type refers to are offered.
					form.Filter = new ProjectItemFilter(x => x is UmlObject umlObject && (object)umlObject.ClassifierReference == type.ReferencedElement);

					if (form.ShowDialog() == DialogResult.OK)
					{
						IModelElement element = form.SelectedModelElement;
						// The element itself is stored in the cell, and GetSaveCommand later
						// writes it by name.
						this.valuesGrid.Data.SetCell(this.valueColumn, e.RowIndex, element);
					}
				}
			}
		}

		private void ValuesGrid_DynamicItemsRetrieving(object sender, ItemsEventArgs e)
		{
			// Skips the header row and out-of-range indexes. For those rows, and for untyped ones,
			// e.Items is left as it was.
			if (e.RowIndex > 0 && e.RowIndex < this.valuesGrid.Data.Rows.Count)
			{
				GridRow row = this.valuesGrid.Data.Rows[e.RowIndex];
				UmlType type = (row.GetCell(this.propertyColumn)?.Value as AttributeField)?.Property?.Type;
				if (type != null)
				{
					InstanceResolver resolver = new InstanceResolver(this.Project);
					// The candidate instances for the attribute's type come from the project
					// through InstanceResolver.
					List<IIdentifiableProjectItem> items = resolver.ResolvePossibleValues(type);
					e.Items = new List<object>(items);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.valuesGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.attributeMoveUpButton = new System.Windows.Forms.Button();
			this.attributeMoveDownButton = new System.Windows.Forms.Button();
			this.removeAttributeButton = new System.Windows.Forms.Button();
			this.addAttributeButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// valuesGrid
			// 
			this.valuesGrid.AllowAddNewRow = false;
			this.valuesGrid.AllowColumnDrag = false;
			this.valuesGrid.AllowDeleteRow = false;
			this.valuesGrid.AllowEditing = true;
			this.valuesGrid.AllowMultiSelect = true;
			this.valuesGrid.AllowRowDrag = true;
			this.valuesGrid.AllowRowResizing = false;
			this.valuesGrid.AllowSort = true;
			this.valuesGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.valuesGrid.BackColor = System.Drawing.SystemColors.Window;
			this.valuesGrid.ColumnAutoSize = false;
			this.valuesGrid.DefaultRowHeight = 25;
			this.valuesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Combined;
			this.valuesGrid.ExtendLastColumn = false;
			this.valuesGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
			this.valuesGrid.FixedColumns = 0;
			this.valuesGrid.FixedRows = 1;
			this.valuesGrid.Location = new System.Drawing.Point(3, 3);
			this.valuesGrid.Name = "valuesGrid";
			this.valuesGrid.OffsetOnlyTreeColumn = false;
			this.valuesGrid.ShowColumnLines = true;
			this.valuesGrid.ShowRowLines = true;
			this.valuesGrid.Size = new System.Drawing.Size(311, 314);
			this.valuesGrid.TabIndex = 25;
			this.valuesGrid.VerticalTextInColumns = false;
			this.valuesGrid.DynamicItemsRetrieving += new GarreTix.Controls.FastGrid.FastGrid.DynamicItemsRetrievingEventHandler(ValuesGrid_DynamicItemsRetrieving);
			this.valuesGrid.ButtonClicked += new GarreTix.Controls.FastGrid.FastGrid.GridButtonEventHandler(ValuesGrid_ButtonClicked);
			// 
			// attributeMoveUpButton
			// 
			this.attributeMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.attributeMoveUpButton.Location = new System.Drawing.Point(320, 265);
			this.attributeMoveUpButton.Name = "attributeMoveUpButton";
			this.attributeMoveUpButton.Size = new System.Drawing.Size(35, 23);
			this.attributeMoveUpButton.TabIndex = 24;
			this.attributeMoveUpButton.UseVisualStyleBackColor = true;
			this.attributeMoveUpButton.Click += new System.EventHandler(this.attributeMoveUpButton_Click);
			// 
			// attributeMoveDownButton
			// 
			this.attributeMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.attributeMoveDownButton.Location = new System.Drawing.Point(320, 294);
			this.attributeMoveDownButton.Name = "attributeMoveDownButton";
			this.attributeMoveDownButton.Size = new System.Drawing.Size(35, 23);
			this.attributeMoveDownButton.TabIndex = 23;
			this.attributeMoveDownButton.UseVisualStyleBackColor = true;
			this.attributeMoveDownButton.Click += new System.EventHandler(this.attributeMoveDownButton_Click);
			// 
			// removeAttributeButton
			// 
			this.removeAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeAttributeButton.Location = new System.Drawing.Point(320, 32);
			this.removeAttributeButton.Name = "removeAttributeButton";
			this.removeAttributeButton.Size = new System.Drawing.Size(75, 23);
			this.removeAttributeButton.TabIndex = 22;
			this.removeAttributeButton.Text = "&Remove";
			this.removeAttributeButton.UseVisualStyleBackColor = true;
			this.removeAttributeButton.Click += new System.EventHandler(this.removeAttributeButton_Click);
			// 
			// addAttributeButton
			// 
			this.addAttributeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addAttributeButton.Location = new System.Drawing.Point(320, 3);
			this.addAttributeButton.Name = "addAttributeButton";
			this.addAttributeButton.Size = new System.Drawing.Size(75, 23);
			this.addAttributeButton.TabIndex = 21;
			this.addAttributeButton.Text = "&Add";
			this.addAttributeButton.UseVisualStyleBackColor = true;
			this.addAttributeButton.Click += new System.EventHandler(this.addAttributeButton_Click);
			// 
			// ObjectDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.valuesGrid);
			this.Controls.Add(this.attributeMoveUpButton);
			this.Controls.Add(this.removeAttributeButton);
			this.Controls.Add(this.attributeMoveDownButton);
			this.Controls.Add(this.addAttributeButton);
			this.Name = "ObjectDefinitionControl";
			this.Size = new System.Drawing.Size(398, 320);
			this.ResumeLayout(false);

		}
	}
}
