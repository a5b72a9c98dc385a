/*
 * A property-page control that edits a UML interaction use: the interaction it refers to, an
 * attribute taken from its covered lifelines, a return value and an ordered list of arguments. The
 * constructor builds the controls, then the grid columns, then localizes the headers, and must
 * keep that order because each step needs the one before it. LoadElement copies the model into the
 * controls, and the text box and picker handlers keep selectedReferencedInteraction in step with
 * the typed name. GetSaveCommand turns the control values back into one combined command, and
 * LifelineAttribute is the item type shown in the attribute combo box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.ThemedControls;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Sequence;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using ElleRen.Resources.Properties;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Uml
{
	using Resources = ElleRen.Resources.Properties.Resources;

	public class InteractionUseDefinitionControl : PropertiesEditorPage, ILocalizable
	{
		private GridColumn argumentNameColumn;
		private GridColumn outputArgumentColumn;
		private GridColumn argumentColumn;
		/// <summary>
		/// Interaction currently chosen for the reference, or null when the typed text matched no
		/// interaction diagram.
		/// </summary>
		private IUmlInteraction selectedReferencedInteraction;

		public InteractionUseDefinitionControl(IPropertiesDialog form, ElleRen.Core.Projecting.Project project)
			:base(form, project)
		{
			InitializeComponent();

			InitializeGrid();

			ApplyLocalization();
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			SetIcons();
		}

		private void SetIcons()
		{
			// The designer gives the move buttons no text, so these images are their only visible
			// content.
			ControlUtils.SetButtonImage(argumentMoveDownButton, Resources.Down1, this);
			ControlUtils.SetButtonImage(argumentMoveUpButton, Resources.Up1, this);
		}

		public SpecializedLocalizer ApplyLocalization()
		{
			SpecializedLocalizer localizer = Localizer.Instance.GetControlLocalizer(this);
			localizer.AutoLocalizeControl(this);

			// Only these two headers are set because the third column is hidden.
			this.argumentNameColumn.Header = localizer.Get("NameColumn", true);
			this.outputArgumentColumn.Header = localizer.Get("OutputColumn", true);

			return localizer;
		}

		public string LocalizedFormName
		{
			get{ return "InteractionUseDefinition";}
		}

		private void InitializeGrid()
		{
			// The leading fixed column is narrow, and AddRow fills it with null for every
			// argument.
			this.argumentsGrid.Data.FixedColumns = 1;
			this.argumentsGrid.Data.Columns[0].BasicWidth = 20;

			this.argumentNameColumn = 
				new GridColumn(this.argumentsGrid.Data, "Name", "");
			this.argumentNameColumn.IsEditable = true;
			this.argumentNameColumn.EditorType = ValueEditorType.TextBox;
			this.argumentsGrid.Data.AddColumn(this.argumentNameColumn);

			this.outputArgumentColumn =
				new GridColumn(this.argumentsGrid.Data, "Output", "");
			this.outputArgumentColumn.IsEditable = true;
			this.outputArgumentColumn.Type = typeof(bool);
			this.outputArgumentColumn.BasicWidth = 50;
			this.argumentsGrid.Data.AddColumn(this.outputArgumentColumn);

			this.argumentColumn =
				new GridColumn(this.argumentsGrid.Data, "Argument", "");
			// The hidden column holds the UmlInteractionUseArgument object behind each row.
			this.argumentColumn.Visible = false;
			this.argumentsGrid.Data.AddColumn(this.argumentColumn);
		}

		protected override bool LoadElement(IConcreteDiagramElement item)
		{
			return LoadElement(item.ModelElement);
		}

		protected override bool LoadElement(IModelElement item)
		{
			// The cast throws if the element is not a UmlInteractionUse.
			UmlInteractionUse interactionUse = (UmlInteractionUse)item;

			// The selection is assigned before the text box changes, so the TextChanged handler
			// sees a matching name and keeps this object.
			this.selectedReferencedInteraction = interactionUse.ReferencedInteraction;
			if (interactionUse.ReferencedInteraction != null)
			{
				this.referencedInteractionTextBox.Text = interactionUse.ReferencedInteraction.Name;
				this.referencedInteractionTextBox.Tag = interactionUse.ReferencedInteraction;
			}
			else
				this.referencedInteractionTextBox.Text = interactionUse.ReferencedInteractionName;

			this.returnValueTextBox.Text = interactionUse.ReturnValue;

			this.BindArguments(interactionUse);
			this.BindAttributes(interactionUse);

			if (interactionUse.Attribute != null)
			{
				// Finds the combo item whose attribute equals the model's attribute, or null if no
				// covered lifeline offers it.
				attributeComboBox.SelectedValue = this.attributeComboBox.Items.OfType<LifelineAttribute>().Where(x => x.Attribute == interactionUse.Attribute).FirstOrDefault();
			}

			return true;
		}

		private void BindAttributes(UmlInteractionUse interactionUse)
		{
			attributeComboBox.Clear();

			// Only lifelines that represent a UmlProperty typed by a UmlClass add items, one item
			// per attribute of that class.
			foreach (IUmlLifeline lifeline in interactionUse.CoveredLifelines)
			{
				UmlProperty umlProperty = lifeline.Represents as UmlProperty;
				UmlClass umlClass;

				if (umlProperty != null && (umlClass = umlProperty.Type.ReferencedElement as UmlClass) != null)
				{
					IList<AttributeField> attributes = umlClass.Attributes;
					foreach (AttributeField attribute in attributes)
					{ 
						attributeComboBox.AddItem(new LifelineAttribute(lifeline, attribute));
					}
				}
			}
		}

		private void BindArguments(UmlInteractionUse interactionUse)
		{
			// Appends one grid row per argument, keeping model order.
			foreach (UmlInteractionUseArgument argument in interactionUse.Arguments)
			{
				AddArgumentToGrid(argument);
			}
		}

		private void AddArgumentToGrid(UmlInteractionUseArgument argument)
		{
			argumentsGrid.AddRow
				(
				null,
				argument.Name,
				argument.IsOutput,
				argument
				);
		}

		/// <summary>
		/// This page returns no command for the diagram-element path, and all of its changes go
		/// through the model-element overload.
		/// </summary>
		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IConcreteDiagramElement item)
		{
			return null;
		}

		public override GarreTix.Common.Commands.Command GetSaveCommand(ref IModelElement item)
		{
			List<GarreTix.Common.Commands.Command> commands = new List<GarreTix.Common.Commands.Command>();
			UmlInteractionUse interactionUse = (UmlInteractionUse)item;

			// With nothing resolved, the text is looked up again here. For example, "Login" with
			// no matching diagram gives a command with a null interaction and the name "Login".
			if (this.selectedReferencedInteraction == null)
			{
				// Try to find the interaction based on the text in the referenced interaction text box
				IUmlInteraction referencedInteraction = this.FindUmlInteractionByName(
					this.referencedInteractionTextBox.Text);

				// If the interaction use doesn't have an existing
				// referenced interaction, add the name of the referenced
				// interaction to be stored in case it is a recursive interaction
				// and has not yet been created.
				string referenceName = null;
				if (interactionUse.ReferencedInteraction == null)
					referenceName = this.referencedInteractionTextBox.Text;

				commands.Add(new SetInteractionUseReferenceCommand(
					interactionUse,
					referencedInteraction,
					referenceName));
			}
			else
			{
				commands.Add(new SetInteractionUseReferenceCommand(interactionUse, selectedReferencedInteraction, null));
			}

			commands.Add(new SetInteractionUseReturnValueCommand(interactionUse, this.returnValueTextBox.Text));

			// An attribute command is issued only when a lifeline attribute is selected.
			var lifelineAttribute = this.attributeComboBox.SelectedItem as LifelineAttribute;
			if (lifelineAttribute != null)
			{
				commands.Add(new SetInteractionUseAttributeCommand(interactionUse, lifelineAttribute.AttributeLifeline, lifelineAttribute.Attribute));
			}

			// The whole argument list is rebuilt from the grid, so added, removed and reordered
			// rows are all saved by position.
			commands.Add(new SetInteractionUseArgumentsCommand(interactionUse, this.GetArguments()));

			return new GarreTix.Common.Commands.CombinedCommand("SetInteractionUse", commands);
		}

		private List<UmlInteractionUseArgument> GetArguments()
		{
			List<UmlInteractionUseArgument> arguments = new List<UmlInteractionUseArgument>();
			// Row 0 is the header (the designer sets FixedRows to 1), so three arguments give
			// Rows.Count 4 and rows 1 to 3 are read.
			for (int i = 1; i < this.argumentsGrid.Data.Rows.Count; i ++)
			{
				string name = this.argumentsGrid.Data.GetCell(this.argumentNameColumn, i).Value as string;
				// A missing cell or an empty value counts as not output.
				bool output = (bool?)this.argumentsGrid.Data.GetCell(this.outputArgumentColumn, i)?.Value ?? false;
				UmlInteractionUseArgument argument = new UmlInteractionUseArgument(name, output);
				arguments.Add(argument);
			}

			return arguments;
		}

		private IUmlInteraction FindUmlInteractionByName(string name)
		{
			// A null name resolves to no interaction, just like an unknown one.
			if (name == null) 
				return null;

			// The text is trimmed and used as a diagram id, and any diagram that is not an
			// IUmlInteraction gives null.
			return this.Project.GetDiagramById(name.Trim()) as IUmlInteraction;
		}

		private void referencedInteractionTextBox_TextChanged(object sender, EventArgs e)
		{
			// The lookup runs again only when there is no selection or the text no longer matches
			// the selected name, so a name set by the picker or by loading keeps its object.
			if (this.selectedReferencedInteraction == null || this.selectedReferencedInteraction.Name != this.referencedInteractionTextBox.Text)
			{
				IUmlInteraction selectedValue = this.FindUmlInteractionByName(this.referencedInteractionTextBox.Text);
				this.selectedReferencedInteraction = selectedValue;
			}

			// Every edit is reported as a change, even when the selection stays the same.
			this.FieldValueChanged();
		}

		private void addArgumentButton_Click(object sender, EventArgs e)
		{
			UmlInteractionUseArgument newArgument = new UmlInteractionUseArgument();
			AddArgumentToGrid(newArgument);

			// The newly appended row is the last one, so it becomes current and opens straight
			// into editing.
			this.argumentsGrid.CurrentRowIndex = this.argumentsGrid.Data.Rows.Count - 1;
			this.argumentsGrid.BeginEditing();
		}

		/// <summary>
		/// The grid allows multi-select, so remove and move act on every selected row.
		/// </summary>
		private void removeArgmentButton_Click(object sender, EventArgs e)
		{
			argumentsGrid.RemoveSelectedRows();
		}

		private void argumentMoveDownButton_Click(object sender, EventArgs e)
		{
			argumentsGrid.MoveDownSelectedRows();
		}

		private void argumentMoveUpButton_Click(object sender, EventArgs e)
		{
			argumentsGrid.MoveUpSelectedRows();
		}

		private void browseInteractionButton_Click(object sender, EventArgs e)
		{
			using (DiagramPickerForm form = new DiagramPickerForm(this.Project))
			{
				form.Owner = this.ParentForm;
				// Only interaction diagrams are offered.
				form.Filter = x => x is IUmlInteraction;
				if (form.ShowDialog() == DialogResult.OK)
				{
					// The selection is set before the text for the same reason as in LoadElement,
					// so the TextChanged handler keeps it.
					this.selectedReferencedInteraction = form.Diagram as IUmlInteraction;
					this.referencedInteractionTextBox.Text = form.Diagram?.Name;
				}
			}
		}

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer

		#region Component Designer generated code
		
		private GarreTix.Controls.ThemedControls.ThemedTextBox referencedInteractionTextBox;
		private System.Windows.Forms.Label referencedInteractionLabel;
		private System.Windows.Forms.Button browseInteractionButton;
		private System.Windows.Forms.Label attributeLabel;
		private GarreTix.Controls.ThemedControls.ThemedComboBox attributeComboBox;
		private System.Windows.Forms.Label returnValueLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox returnValueTextBox;
		private System.Windows.Forms.GroupBox argumentsGroupBox;
		private GarreTix.Controls.FastGrid.FastGrid argumentsGrid;
		private System.Windows.Forms.Button argumentMoveUpButton;
		private System.Windows.Forms.Button argumentMoveDownButton;
		private System.Windows.Forms.Button addArgumentButton;
		private System.Windows.Forms.Button removeArgmentButton;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Creates and lays out the child controls and wires their event handlers, and it must run
		/// before InitializeGrid touches argumentsGrid.
		/// </summary>
		private void InitializeComponent()
		{
			this.referencedInteractionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.referencedInteractionLabel = new System.Windows.Forms.Label();
			this.browseInteractionButton = new System.Windows.Forms.Button();
			this.attributeLabel = new System.Windows.Forms.Label();
			this.attributeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.returnValueLabel = new System.Windows.Forms.Label();
			this.returnValueTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.argumentsGroupBox = new System.Windows.Forms.GroupBox();
			this.addArgumentButton = new System.Windows.Forms.Button();
			this.removeArgmentButton = new System.Windows.Forms.Button();
			this.argumentMoveUpButton = new System.Windows.Forms.Button();
			this.argumentMoveDownButton = new System.Windows.Forms.Button();
			this.argumentsGrid = new GarreTix.Controls.FastGrid.FastGrid();
			this.argumentsGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// referencedInteractionTextBox
			// 
			this.referencedInteractionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.referencedInteractionTextBox.Location = new System.Drawing.Point(140, 5);
			this.referencedInteractionTextBox.Name = "referencedInteractionTextBox";
			this.referencedInteractionTextBox.Size = new System.Drawing.Size(181, 20);
			this.referencedInteractionTextBox.TabIndex = 0;
			this.referencedInteractionTextBox.TextChanged += new System.EventHandler(this.referencedInteractionTextBox_TextChanged);
			// 
			// referencedInteractionLabel
			// 
			this.referencedInteractionLabel.AutoSize = true;
			this.referencedInteractionLabel.Location = new System.Drawing.Point(7, 8);
			this.referencedInteractionLabel.Name = "referencedInteractionLabel";
			this.referencedInteractionLabel.Size = new System.Drawing.Size(127, 13);
			this.referencedInteractionLabel.TabIndex = 1;
			this.referencedInteractionLabel.Text = "##ReferencedInteraction";
			// 
			// browseInteractionButton
			// 
			this.browseInteractionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.browseInteractionButton.Location = new System.Drawing.Point(327, 3);
			this.browseInteractionButton.Name = "browseInteractionButton";
			this.browseInteractionButton.Size = new System.Drawing.Size(24, 23);
			this.browseInteractionButton.TabIndex = 2;
			this.browseInteractionButton.Text = "...";
			this.browseInteractionButton.UseVisualStyleBackColor = true;
			this.browseInteractionButton.Click += new System.EventHandler(this.browseInteractionButton_Click);
			// 
			// attributeLabel
			// 
			this.attributeLabel.AutoSize = true;
			this.attributeLabel.Location = new System.Drawing.Point(7, 34);
			this.attributeLabel.Name = "attributeLabel";
			this.attributeLabel.Size = new System.Drawing.Size(60, 13);
			this.attributeLabel.TabIndex = 4;
			this.attributeLabel.Text = "##Attribute";
			// 
			// attributeComboBox
			// 
			this.attributeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.attributeComboBox.DropDownKind = GarreTix.Controls.ThemedControls.ComboBoxKind.DropDownList;
			this.attributeComboBox.Location = new System.Drawing.Point(140, 31);
			this.attributeComboBox.Name = "attributeComboBox";
			this.attributeComboBox.Size = new System.Drawing.Size(211, 21);
			this.attributeComboBox.TabIndex = 6;
			// 
			// returnValueLabel
			// 
			this.returnValueLabel.AutoSize = true;
			this.returnValueLabel.Location = new System.Drawing.Point(7, 61);
			this.returnValueLabel.Name = "returnValueLabel";
			this.returnValueLabel.Size = new System.Drawing.Size(80, 13);
			this.returnValueLabel.TabIndex = 8;
			this.returnValueLabel.Text = "##ReturnValue";
			// 
			// returnValueTextBox
			// 
			this.returnValueTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.returnValueTextBox.Location = new System.Drawing.Point(140, 58);
			this.returnValueTextBox.Name = "returnValueTextBox";
			this.returnValueTextBox.Size = new System.Drawing.Size(211, 20);
			this.returnValueTextBox.TabIndex = 7;
			// 
			// argumentsGroupBox
			// 
			this.argumentsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.argumentsGroupBox.Controls.Add(this.addArgumentButton);
			this.argumentsGroupBox.Controls.Add(this.removeArgmentButton);
			this.argumentsGroupBox.Controls.Add(this.argumentMoveUpButton);
			this.argumentsGroupBox.Controls.Add(this.argumentMoveDownButton);
			this.argumentsGroupBox.Controls.Add(this.argumentsGrid);
			this.argumentsGroupBox.Location = new System.Drawing.Point(3, 84);
			this.argumentsGroupBox.Name = "argumentsGroupBox";
			this.argumentsGroupBox.Size = new System.Drawing.Size(348, 223);
			this.argumentsGroupBox.TabIndex = 9;
			this.argumentsGroupBox.TabStop = false;
			this.argumentsGroupBox.Text = "##Arguments";
			// 
			// addArgumentButton
			// 
			this.addArgumentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.addArgumentButton.Location = new System.Drawing.Point(267, 19);
			this.addArgumentButton.Name = "addArgumentButton";
			this.addArgumentButton.Size = new System.Drawing.Size(75, 23);
			this.addArgumentButton.TabIndex = 12;
			this.addArgumentButton.Text = "%%Buttons.Add";
			this.addArgumentButton.UseVisualStyleBackColor = true;
			this.addArgumentButton.Click += new System.EventHandler(this.addArgumentButton_Click);
			// 
			// removeArgmentButton
			// 
			this.removeArgmentButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.removeArgmentButton.Location = new System.Drawing.Point(267, 48);
			this.removeArgmentButton.Name = "removeArgmentButton";
			this.removeArgmentButton.Size = new System.Drawing.Size(75, 23);
			this.removeArgmentButton.TabIndex = 13;
			this.removeArgmentButton.Text = "%%Buttons.Remove";
			this.removeArgmentButton.UseVisualStyleBackColor = true;
			this.removeArgmentButton.Click += new System.EventHandler(this.removeArgmentButton_Click);
			// 
			// argumentMoveUpButton
			// 
			this.argumentMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.argumentMoveUpButton.Location = new System.Drawing.Point(267, 165);
			this.argumentMoveUpButton.Name = "argumentMoveUpButton";
			this.argumentMoveUpButton.Size = new System.Drawing.Size(35, 23);
			this.argumentMoveUpButton.TabIndex = 11;
			this.argumentMoveUpButton.UseVisualStyleBackColor = true;
			this.argumentMoveUpButton.Click += new System.EventHandler(this.argumentMoveUpButton_Click);
			// 
			// argumentMoveDownButton
			// 
			this.argumentMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.argumentMoveDownButton.Location = new System.Drawing.Point(267, 194);
			this.argumentMoveDownButton.Name = "argumentMoveDownButton";
			this.argumentMoveDownButton.Size = new System.Drawing.Size(35, 23);
			this.argumentMoveDownButton.TabIndex = 10;
			this.argumentMoveDownButton.UseVisualStyleBackColor = true;
			this.argumentMoveDownButton.Click += new System.EventHandler(this.argumentMoveDownButton_Click);
			// 
			// argumentsGrid
			// 
			this.argumentsGrid.AllowAddNewRow = false;
			this.argumentsGrid.AllowColumnDrag = false;
			this.argumentsGrid.AllowDeleteRow = false;
			this.argumentsGrid.AllowEditing = true;
			this.argumentsGrid.AllowMultiSelect = true;
			this.argumentsGrid.AllowRowDrag = true;
			this.argumentsGrid.AllowRowResizing = false;
			this.argumentsGrid.AllowSort = true;
			this.argumentsGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.argumentsGrid.BackColor = System.Drawing.SystemColors.Window;
			this.argumentsGrid.ColumnAutoSize = false;
			this.argumentsGrid.DefaultRowHeight = 25;
			this.argumentsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ClickToClickInCellAndStartEdit;
			this.argumentsGrid.ExtendLastColumn = false;
			this.argumentsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.Nothing;
			this.argumentsGrid.FixedColumns = 0;
			this.argumentsGrid.FixedRows = 1;
			this.argumentsGrid.Location = new System.Drawing.Point(6, 19);
			this.argumentsGrid.Name = "argumentsGrid";
			this.argumentsGrid.OffsetOnlyTreeColumn = false;
			this.argumentsGrid.ShowColumnLines = true;
			this.argumentsGrid.ShowRowLines = true;
			this.argumentsGrid.Size = new System.Drawing.Size(255, 198);
			this.argumentsGrid.TabIndex = 9;
			this.argumentsGrid.VerticalTextInColumns = false;
			// 
			// InteractionUseDefinitionControl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.argumentsGroupBox);
			this.Controls.Add(this.returnValueLabel);
			this.Controls.Add(this.returnValueTextBox);
			this.Controls.Add(this.attributeComboBox);
			this.Controls.Add(this.attributeLabel);
			this.Controls.Add(this.browseInteractionButton);
			this.Controls.Add(this.referencedInteractionLabel);
			this.Controls.Add(this.referencedInteractionTextBox);
			this.Name = "InteractionUseDefinitionControl";
			this.Size = new System.Drawing.Size(354, 310);
			this.argumentsGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}

    /// <summary>
    /// Pairs a covered lifeline with one attribute of the class it represents, and both values are
    /// saved through SetInteractionUseAttributeCommand.
    /// </summary>
    public class LifelineAttribute
    {
		public IUmlLifeline AttributeLifeline { get; set; }
		public IAttributeField Attribute { get; set; }
		
		public LifelineAttribute(IUmlLifeline lifeline, IAttributeField attribute)
		{
			this.AttributeLifeline = lifeline;
			this.Attribute = attribute;
		}

		public override string ToString()
		{
			// Gives the combo box label, for example lifeline "client" and attribute "id" show as
			// "client.id".
			return $"{AttributeLifeline.Name}.{Attribute.Name}";
		}
	}
}
