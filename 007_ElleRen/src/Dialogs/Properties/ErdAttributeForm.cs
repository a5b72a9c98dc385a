/*
 * Implements a modal dialog that edits one ERD entity attribute. The caller sets Result before the
 * dialog is shown and reads Result back after OK. The constructor builds the controls, adds the
 * associated-diagrams control, sets the tab alignment from a user setting and fills the type list
 * from the project. On Load, SetAttributeToForm copies Result into the controls. OkButton_Click
 * then builds a fresh attribute from the controls and applies the documentation and tagged-value
 * commands to it.
 */
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.Types;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.Base;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Diagrams;
using ElleRen.Controls.Documentation;

namespace ElleRen.Dialogs.Properties
{
	public partial class ErdAttributeForm : DialogForm, IPropertiesDialog
	{
		public override string LocalizedFormName
		{
			get { return "ErdAttributeForm"; }
		}

		#region Public Properties

		/// <summary>
		/// Created in the constructor rather than by the designer, because it needs this form and
		/// the project. OkButton_Click and SetAttributeToForm read from it and write to it.
		/// </summary>
		private AssociatedDiagramsControl associatedDiagramsControl;

		private ElleRen.Core.Projecting.Project project;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ElleRen.Core.Projecting.Project Project
		{
			get { return project; }
			set { project = value; }
		}

		/// <summary>
		/// Acts as both input and output. OkButton_Click always replaces it with a new instance, so
		/// a caller holding the old reference will not see the edits.
		/// </summary>
		ErdEntityAttribute result;
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ErdEntityAttribute Result
		{
			get
			{
				return result;
			}
			set
			{
				result = value;
			}
		}
		#endregion Public Properties

		#region Private Fields
		/// <summary>
		/// One-shot flag so the name box takes focus on its first paint only. Without it, every
		/// later repaint of the name box would pull focus back from whatever control the user moved
		/// to.
		/// </summary>
		private bool firstControlFocusSet = false;
		#endregion Private Fields

		#region Constructors
		/// <summary>
		/// InitializeComponent must run first, since the lines below use designer controls. The
		/// project field must also be set before InitializeTypes, which reads project.TypeManager.
		/// </summary>
		public ErdAttributeForm(ElleRen.Core.Projecting.Project project)
		{
			InitializeComponent();
			this.project = project;

			associatedDiagramsControl = new AssociatedDiagramsControl(this, project);
			associatedDiagramsTabPage.Controls.Add(associatedDiagramsControl);
			associatedDiagramsControl.Dock = DockStyle.Fill;

			//use global property to map tabs position
			if (ElleRen.Properties.Settings.Default.PropertiesTabsPosition == GarreTix.Controls.CustomTabControl.TabsPosition.Top)
				this.tabControl.Alignment = TabAlignment.Top;
			else
				this.tabControl.Alignment = TabAlignment.Left;

			this.InitializeTypes();
			this.InitializeScalingAndTheme();
		}
		#endregion Constructors

		#region Event Handlers

		[SuppressMessage("Pattern Rules", "GCop361:WinformsEventHandlerMustBeDeclaredAsPrivate", Justification = "Events in deriving class")]
		private void NameTextBox_Paint(object sender, PaintEventArgs e)
		{
			if (firstControlFocusSet == false)
			{
				firstControlFocusSet = true;
				this.nameTextBox.Select();
			}
		}

		private System.ComponentModel.IContainer components = null;
		#endregion Event Handlers

		#region Private Methods
		/// <summary>
		/// Rebuilds the type list with Void first and then every type the project's TypeManager
		/// returns for the argument true. Clearing first keeps a second call from listing the types
		/// twice.
		/// </summary>
		private void InitializeTypes()
		{
			UmlType[] types = project.TypeManager.GetAllTypes(true).ToArray();

			typeComboBox.Clear();
			typeComboBox.AddItem(UmlType.Void);
			typeComboBox.AddItems(types);
		}
		#endregion Private Methods

		#region Event Handlers
		/// <summary>
		/// Runs before the dialog closes with OK, because okButton's DialogResult is OK.
		/// </summary>
		[SuppressMessage("Pattern Rules", "GCop361:WinformsEventHandlerMustBeDeclaredAsPrivate", Justification = "Events in deriving class")]
		private void OkButton_Click(object sender, EventArgs e)
		{
			// A new object is built in both cases. When an attribute is being edited, the new one
			// is constructed from it, and the assignments below then go to the new instance rather
			// than the caller's object.
			if (result == null)
				result = new ErdEntityAttribute();
			else
				result = new ErdEntityAttribute(result);

			// SelectedItem is null when the text was typed, or when it was set as Text by
			// SetAttributeToForm. In that case the type is looked up by name, so editing an
			// attribute of type "int" without touching the box resolves GetTypeByName("int").
			if (typeComboBox.SelectedItem == null) //user has typed in the type
				result.Type = this.Project.TypeManager.GetTypeByName(typeComboBox.Text);
			else //user has selected the type from the combobox
				result.Type = (UmlType)typeComboBox.SelectedItem;

			// Only the size is trimmed; the other text fields are stored exactly as typed,
			// including surrounding spaces.
			result.TypeSize = this.typeSizeTextBox.Text.Trim();
			result.Name = nameTextBox.Text;
			result.CustomID = customIDTextBox.Text;
			result.HyperLink = hyperLinkTextBox.Text;
			result.Description = descriptionTextBox.Text;
			result.IsPrimaryKey = primaryKeyCheckBox.Checked;
			result.IsForeignKey = foreignKeyCheckBox.Checked;
			result.IsBusinessKey = businessKeyCheckBox.Checked;
			result.IsNullable = nullableCheckBox.Checked;
			result.DefaultValue = this.defaultValueTextBox.Text;
			result.DefaultValueConstraintName = this.defaultValueNameTextBox.Text;

			result.IsAutoIncrement = autoIncrementCheckBox.Checked;
			result.Collation = this.collationTextBox.Text;
			result.IdentityIncrement = this.identityIncrementTextBox.Text;
			result.IdentitySeed = this.identitySeedTextBox.Text;
			result.SetAssociatedDiagrams(associatedDiagramsControl.GetAssociatedDiagrams());

			// Both commands act on the newly built result, so they must run after all the field
			// assignments above. The documentation command runs only when the control returns one.
			var combinedTextCommand = multiDocumentationControl.GetCombinedChangeCommand(result);
			if (combinedTextCommand != null)
				combinedTextCommand.Execute();

			// Unlike the documentation command, this command is executed without a null check.
			var taggedValuesCommand = taggedValuesControl.GetTaggedValuesCommand(result);

			taggedValuesCommand.Execute();
		}

		[SuppressMessage("Pattern Rules", "GCop361:WinformsEventHandlerMustBeDeclaredAsPrivate", Justification = "Events in deriving class")]
		private void ErdAttributeForm_Load(object sender, EventArgs e)
		{
			// Load fires after the caller has set Result, which is why the controls are filled
			// here and not in the constructor.
			SetAttributeToForm(this.result);
		}
		#endregion Event Handlers

		#region Private Methods
		private void SetAttributeToForm(ErdEntityAttribute attribute)
		{
			// With a null attribute, which means a new one is being created, every control keeps
			// its designer default.
			if (attribute != null)
			{
				this.nameTextBox.Text = attribute.Name ?? string.Empty;
				this.customIDTextBox.Text = attribute.CustomID;
				this.hyperLinkTextBox.Text = attribute.HyperLink;
				// The type is shown as combobox text rather than as a selected item. A null Type
				// leaves the box empty, which sends OK down the lookup-by-name branch.
				if (attribute.Type != null)
					this.typeComboBox.Text = attribute.Type.Name;
				this.typeSizeTextBox.Text = attribute.TypeSize ?? string.Empty;
				this.descriptionTextBox.Text = attribute.Description ?? string.Empty;
				this.defaultValueTextBox.Text = attribute.DefaultValue ?? string.Empty;
				this.defaultValueNameTextBox.Text = attribute.DefaultValueConstraintName ?? string.Empty;

				this.primaryKeyCheckBox.Checked = attribute.IsPrimaryKey;
				this.foreignKeyCheckBox.Checked = attribute.IsForeignKey;
				this.businessKeyCheckBox.Checked = attribute.IsBusinessKey;
				this.nullableCheckBox.Checked = attribute.IsNullable;

				autoIncrementCheckBox.Checked = attribute.IsAutoIncrement;
				this.identityIncrementTextBox.Text = attribute.IdentityIncrement;
				this.identitySeedTextBox.Text = attribute.IdentitySeed;
				this.collationTextBox.Text = attribute.Collation;

				// Passes null as the second argument. Each control below is filled from the same
				// attribute.
				multiDocumentationControl.SetDocumentationsFrom(attribute, null);

				associatedDiagramsControl.SetAssociatedDiagrams(attribute.AssociatedDiagrams);

				SetTaggedValuesToForm(attribute);
			}
		}

		/// <summary>
		/// The project is assigned before the values are loaded. Existing tagged values are copied
		/// into a list, and defaults for the attribute's TypeName are then added with an empty
		/// stereotype set. When TaggedValues is null, only the defaults are added to whatever the
		/// control already holds.
		/// </summary>
		private void SetTaggedValuesToForm(ErdEntityAttribute attribute)
		{
			taggedValuesControl.Project = this.project;

			if (attribute.TaggedValues != null)
			{
				taggedValuesControl.TaggedValues = attribute.TaggedValues.ToList();
			}

			taggedValuesControl.AddDefaultTaggedValues(attribute.TypeName, Enumerable.Empty<Core.Projecting.Stereotypes.Stereotype>());
		}
		#endregion Private Methods

		#region Interface Methods
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object EditedItem { get; set; }
		#endregion Interface Methods

		#region Event Handlers

		[SuppressMessage("Pattern Rules", "GCop361:WinformsEventHandlerMustBeDeclaredAsPrivate", Justification = "Events in deriving class")]
		private void BrowseButton_Click(object sender, EventArgs e)
		{
			// Accepts any file. The chosen path goes into the hyperlink box, which raises
			// TextChanged and therefore NotifyChange.
			var dialog = new OpenFileDialog();
			dialog.Filter = "All Files (*.*)|*.*";

			if (dialog.ShowDialog() == DialogResult.OK)
			{
				this.hyperLinkTextBox.Text = dialog.FileName;
			}
		}

		/// <summary>
		/// Reports each hyperlink edit through the parameterless NotifyChange.
		/// </summary>
		[SuppressMessage("Pattern Rules", "GCop361:WinformsEventHandlerMustBeDeclaredAsPrivate", Justification = "Events in deriving class")]
		private void HyperLinkTextBox_TextChanged(object sender, EventArgs e)
		{
			this.NotifyChange();
		}
		#endregion Event Handlers

		#region Interface Methods
		/// <summary>
		/// Ignores the page argument and forwards to the parameterless overload.
		/// </summary>
		public void NotifyChange(PropertiesEditorPage page)
		{
			NotifyChange();
		}

		/// <summary>
		/// Builds a new empty dictionary on every call, so GetEditorValue returns null for every
		/// key.
		/// </summary>
		public Dictionary<string, object> GetEditorValues()
		{
			Dictionary<string, object> result = new Dictionary<string, object>();
			return result;
		}

		public object GetEditorValue(string key)
		{
			var parameters = GetEditorValues();
			if (parameters.ContainsKey(key))
				return parameters[key];
			else
				return null;
		}
		#endregion Interface Methods

		#region Dispose
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components is only non-null if something assigned it, so the check avoids disposing
			// a null container. The base class still disposes the child controls.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion Dispose

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.cancelButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.nameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.nameLabel = new System.Windows.Forms.Label();
			this.typeLabel = new System.Windows.Forms.Label();
			this.descriptionTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.typeComboBox = new GarreTix.Controls.ThemedControls.ThemedComboBox();
			this.foreignKeyCheckBox = new System.Windows.Forms.CheckBox();
			this.primaryKeyCheckBox = new System.Windows.Forms.CheckBox();
			this.nullableCheckBox = new System.Windows.Forms.CheckBox();
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.typeSizeLabel = new System.Windows.Forms.Label();
			this.typeSizeTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.defaultValueTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.defaultValueLabel = new System.Windows.Forms.Label();
			this.autoIncrementCheckBox = new System.Windows.Forms.CheckBox();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.generalTabPage = new System.Windows.Forms.TabPage();
			this.identityIncrementTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.identitySeedTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.collationTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.defaultValueNameTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.hyperLinkTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.customIDTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
			this.identityIncrementLabel = new System.Windows.Forms.Label();
			this.seedLabel = new System.Windows.Forms.Label();
			this.collationLabel = new System.Windows.Forms.Label();
			this.defaultValueNameLabel = new System.Windows.Forms.Label();
			this.hyperlinkUrlLabel = new System.Windows.Forms.Label();
			this.browseButton = new System.Windows.Forms.Button();
			this.customIDLabel = new System.Windows.Forms.Label();
			this.documentationTabPage = new System.Windows.Forms.TabPage();
			this.multiDocumentationControl = new MultiDocumentationControl();
			this.taggedValuesTabPage = new System.Windows.Forms.TabPage();
			this.taggedValuesControl = new ElleRen.Dialogs.Properties.TaggedValuesControl();
			this.associatedDiagramsTabPage = new System.Windows.Forms.TabPage();
			this.businessKeyCheckBox = new System.Windows.Forms.CheckBox();
			this.tabControl.SuspendLayout();
			this.generalTabPage.SuspendLayout();
			this.documentationTabPage.SuspendLayout();
			this.taggedValuesTabPage.SuspendLayout();
			this.SuspendLayout();
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(325, 494);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new Size(75, 23);
			this.cancelButton.TabIndex = 2;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(244, 494);
			this.okButton.Name = "okButton";
			this.okButton.Size = new Size(75, 23);
			this.okButton.TabIndex = 1;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.OkButton_Click);
			// 
			// nameTextBox
			// 
			this.nameTextBox.AcceptsReturn = false;
			this.nameTextBox.AcceptsTab = false;
			this.nameTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.nameTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.nameTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.nameTextBox.AutoHeight = true;
			this.nameTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.nameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.nameTextBox.CharacterCasing = CharacterCasing.Normal;
			this.nameTextBox.Location = new Point(121, 6);
			this.nameTextBox.MaxLength = 32767;
			this.nameTextBox.Modified = false;
			this.nameTextBox.Multiline = false;
			this.nameTextBox.Name = "nameTextBox";
			this.nameTextBox.Paint += new PaintEventHandler(this.NameTextBox_Paint);
			this.nameTextBox.PasswordChar = '\0';
			this.nameTextBox.ReadOnly = false;
			this.nameTextBox.ScrollBars = ScrollBars.None;
			this.nameTextBox.SelectedText = "";
			this.nameTextBox.SelectionLength = 0;
			this.nameTextBox.SelectionStart = 0;
			this.nameTextBox.ShowBorder = true;
			this.nameTextBox.Size = new Size(253, 22);
			this.nameTextBox.TabIndex = 1;
			this.nameTextBox.TextAlign = HorizontalAlignment.Left;
			this.nameTextBox.UseDefaultTheme = true;
			this.nameTextBox.UseSystemPasswordChar = false;
			this.nameTextBox.UseSystemTheme = true;
			this.nameTextBox.WaterMarkText = "";
			this.nameTextBox.WordWrap = true;
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((Byte)(0)));
			this.nameLabel.Location = new Point(5, 9);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new Size(55, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "##Name";
			// 
			// typeLabel
			// 
			this.typeLabel.AutoSize = true;
			this.typeLabel.Location = new Point(5, 105);
			this.typeLabel.Name = "typeLabel";
			this.typeLabel.Size = new Size(46, 15);
			this.typeLabel.TabIndex = 7;
			this.typeLabel.Text = "##Type";
			// 
			// descriptionTextBox
			// 
			this.descriptionTextBox.AcceptsReturn = false;
			this.descriptionTextBox.AcceptsTab = false;
			this.descriptionTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.descriptionTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.descriptionTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.descriptionTextBox.AutoHeight = true;
			this.descriptionTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.descriptionTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.descriptionTextBox.CharacterCasing = CharacterCasing.Normal;
			this.descriptionTextBox.Location = new Point(121, 407);
			this.descriptionTextBox.MaxLength = 32767;
			this.descriptionTextBox.Modified = false;
			this.descriptionTextBox.Multiline = false;
			this.descriptionTextBox.Name = "descriptionTextBox";
			this.descriptionTextBox.PasswordChar = '\0';
			this.descriptionTextBox.ReadOnly = false;
			this.descriptionTextBox.ScrollBars = ScrollBars.None;
			this.descriptionTextBox.SelectedText = "";
			this.descriptionTextBox.SelectionLength = 0;
			this.descriptionTextBox.SelectionStart = 0;
			this.descriptionTextBox.ShowBorder = true;
			this.descriptionTextBox.Size = new Size(253, 22);
			this.descriptionTextBox.TabIndex = 27;
			this.descriptionTextBox.TextAlign = HorizontalAlignment.Left;
			this.descriptionTextBox.UseDefaultTheme = true;
			this.descriptionTextBox.UseSystemPasswordChar = false;
			this.descriptionTextBox.UseSystemTheme = true;
			this.descriptionTextBox.WaterMarkText = "";
			this.descriptionTextBox.WordWrap = true;
			// 
			// typeComboBox
			// 
			this.typeComboBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.typeComboBox.AutoCompleteFromDropDown = false;
			this.typeComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.typeComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.typeComboBox.AutoHeight = true;
			this.typeComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.typeComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.typeComboBox.ButtonSize = 20;
			this.typeComboBox.CustomItemDrawing = false;
			this.typeComboBox.DisplayMember = null;
			this.typeComboBox.DropDownHeight = 0;
			this.typeComboBox.DropDownKind = default(GarreTix.Controls.ThemedControls.ComboBoxKind);
			this.typeComboBox.DropDownWidth = 0;
			this.typeComboBox.ItemHeight = null;
			this.typeComboBox.ItemOffset = 3;
			this.typeComboBox.ItemPadding = new Padding(2);
			this.typeComboBox.Location = new Point(121, 102);
			this.typeComboBox.MaxDropDownItems = 10;
			this.typeComboBox.MaxLength = 32767;
			this.typeComboBox.Name = "typeComboBox";
			this.typeComboBox.SelectedIndex = -1;
			this.typeComboBox.SelectionLength = 0;
			this.typeComboBox.SelectionStart = 0;
			this.typeComboBox.ShowBorder = true;
			this.typeComboBox.Size = new Size(253, 24);
			this.typeComboBox.TabIndex = 8;
			this.typeComboBox.UseDefaultTheme = true;
			this.typeComboBox.UseSystemTheme = true;
			this.typeComboBox.ValueMember = null;
			// 
			// foreignKeyCheckBox
			// 
			this.foreignKeyCheckBox.AutoSize = true;
			this.foreignKeyCheckBox.Location = new Point(8, 178);
			this.foreignKeyCheckBox.Name = "foreignKeyCheckBox";
			this.foreignKeyCheckBox.Size = new Size(99, 19);
			this.foreignKeyCheckBox.TabIndex = 12;
			this.foreignKeyCheckBox.Text = "##ForeignKey";
			this.foreignKeyCheckBox.UseVisualStyleBackColor = true;
			// 
			// primaryKeyCheckBox
			// 
			this.primaryKeyCheckBox.AutoSize = true;
			this.primaryKeyCheckBox.Location = new Point(8, 155);
			this.primaryKeyCheckBox.Name = "primaryKeyCheckBox";
			this.primaryKeyCheckBox.Size = new Size(100, 19);
			this.primaryKeyCheckBox.TabIndex = 11;
			this.primaryKeyCheckBox.Text = "##PrimaryKey";
			this.primaryKeyCheckBox.UseVisualStyleBackColor = true;
			// 
			// nullableCheckBox
			// 
			this.nullableCheckBox.AutoSize = true;
			this.nullableCheckBox.Location = new Point(8, 228);
			this.nullableCheckBox.Name = "nullableCheckBox";
			this.nullableCheckBox.Size = new Size(84, 19);
			this.nullableCheckBox.TabIndex = 14;
			this.nullableCheckBox.Text = "##Nullable";
			this.nullableCheckBox.UseVisualStyleBackColor = true;
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.AutoSize = true;
			this.descriptionLabel.Location = new Point(5, 410);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new Size(81, 15);
			this.descriptionLabel.TabIndex = 26;
			this.descriptionLabel.Text = "##Description";
			// 
			// typeSizeLabel
			// 
			this.typeSizeLabel.AutoSize = true;
			this.typeSizeLabel.Location = new Point(5, 132);
			this.typeSizeLabel.Name = "typeSizeLabel";
			this.typeSizeLabel.Size = new Size(66, 15);
			this.typeSizeLabel.TabIndex = 9;
			this.typeSizeLabel.Text = "##TypeSize";
			// 
			// typeSizeTextBox
			// 
			this.typeSizeTextBox.AcceptsReturn = false;
			this.typeSizeTextBox.AcceptsTab = false;
			this.typeSizeTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.typeSizeTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.typeSizeTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.typeSizeTextBox.AutoHeight = true;
			this.typeSizeTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.typeSizeTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.typeSizeTextBox.CharacterCasing = CharacterCasing.Normal;
			this.typeSizeTextBox.Location = new Point(121, 129);
			this.typeSizeTextBox.MaxLength = 32767;
			this.typeSizeTextBox.Modified = false;
			this.typeSizeTextBox.Multiline = false;
			this.typeSizeTextBox.Name = "typeSizeTextBox";
			this.typeSizeTextBox.PasswordChar = '\0';
			this.typeSizeTextBox.ReadOnly = false;
			this.typeSizeTextBox.ScrollBars = ScrollBars.None;
			this.typeSizeTextBox.SelectedText = "";
			this.typeSizeTextBox.SelectionLength = 0;
			this.typeSizeTextBox.SelectionStart = 0;
			this.typeSizeTextBox.ShowBorder = true;
			this.typeSizeTextBox.Size = new Size(253, 22);
			this.typeSizeTextBox.TabIndex = 10;
			this.typeSizeTextBox.TextAlign = HorizontalAlignment.Left;
			this.typeSizeTextBox.UseDefaultTheme = true;
			this.typeSizeTextBox.UseSystemPasswordChar = false;
			this.typeSizeTextBox.UseSystemTheme = true;
			this.typeSizeTextBox.WaterMarkText = "";
			this.typeSizeTextBox.WordWrap = true;
			// 
			// defaultValueTextBox
			// 
			this.defaultValueTextBox.AcceptsReturn = false;
			this.defaultValueTextBox.AcceptsTab = false;
			this.defaultValueTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.defaultValueTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.defaultValueTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.defaultValueTextBox.AutoHeight = true;
			this.defaultValueTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.defaultValueTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.defaultValueTextBox.CharacterCasing = CharacterCasing.Normal;
			this.defaultValueTextBox.Location = new Point(121, 326);
			this.defaultValueTextBox.MaxLength = 32767;
			this.defaultValueTextBox.Modified = false;
			this.defaultValueTextBox.Multiline = false;
			this.defaultValueTextBox.Name = "defaultValueTextBox";
			this.defaultValueTextBox.PasswordChar = '\0';
			this.defaultValueTextBox.ReadOnly = false;
			this.defaultValueTextBox.ScrollBars = ScrollBars.None;
			this.defaultValueTextBox.SelectedText = "";
			this.defaultValueTextBox.SelectionLength = 0;
			this.defaultValueTextBox.SelectionStart = 0;
			this.defaultValueTextBox.ShowBorder = true;
			this.defaultValueTextBox.Size = new Size(253, 22);
			this.defaultValueTextBox.TabIndex = 21;
			this.defaultValueTextBox.TextAlign = HorizontalAlignment.Left;
			this.defaultValueTextBox.UseDefaultTheme = true;
			this.defaultValueTextBox.UseSystemPasswordChar = false;
			this.defaultValueTextBox.UseSystemTheme = true;
			this.defaultValueTextBox.WaterMarkText = "";
			this.defaultValueTextBox.WordWrap = true;
			// 
			// defaultValueLabel
			// 
			this.defaultValueLabel.AutoSize = true;
			this.defaultValueLabel.Location = new Point(5, 329);
			this.defaultValueLabel.Name = "defaultValueLabel";
			this.defaultValueLabel.Size = new Size(87, 15);
			this.defaultValueLabel.TabIndex = 20;
			this.defaultValueLabel.Text = "##DefaultValue";
			// 
			// autoIncrementCheckBox
			// 
			this.autoIncrementCheckBox.AutoSize = true;
			this.autoIncrementCheckBox.Location = new Point(8, 251);
			this.autoIncrementCheckBox.Name = "autoIncrementCheckBox";
			this.autoIncrementCheckBox.Size = new Size(120, 19);
			this.autoIncrementCheckBox.TabIndex = 15;
			this.autoIncrementCheckBox.Text = "##AutoIncrement";
			this.autoIncrementCheckBox.UseVisualStyleBackColor = true;
			// 
			// tabControl
			// 
			this.tabControl.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
						| AnchorStyles.Left)
						| AnchorStyles.Right)));
			this.tabControl.Controls.Add(this.generalTabPage);
			this.tabControl.Controls.Add(this.documentationTabPage);
			this.tabControl.Controls.Add(this.taggedValuesTabPage);
			this.tabControl.Controls.Add(this.associatedDiagramsTabPage);
			this.tabControl.Location = new Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new Size(388, 476);
			this.tabControl.TabIndex = 0;
			// 
			// generalTabPage
			// 
			this.generalTabPage.AutoScroll = true;
			this.generalTabPage.Controls.Add(this.businessKeyCheckBox);
			this.generalTabPage.Controls.Add(this.identityIncrementTextBox);
			this.generalTabPage.Controls.Add(this.identitySeedTextBox);
			this.generalTabPage.Controls.Add(this.collationTextBox);
			this.generalTabPage.Controls.Add(this.defaultValueNameTextBox);
			this.generalTabPage.Controls.Add(this.hyperLinkTextBox);
			this.generalTabPage.Controls.Add(this.customIDTextBox);
			this.generalTabPage.Controls.Add(this.typeSizeTextBox);
			this.generalTabPage.Controls.Add(this.nameTextBox);
			this.generalTabPage.Controls.Add(this.descriptionTextBox);
			this.generalTabPage.Controls.Add(this.defaultValueTextBox);
			this.generalTabPage.Controls.Add(this.typeComboBox);
			this.generalTabPage.Controls.Add(this.identityIncrementLabel);
			this.generalTabPage.Controls.Add(this.seedLabel);
			this.generalTabPage.Controls.Add(this.collationLabel);
			this.generalTabPage.Controls.Add(this.defaultValueNameLabel);
			this.generalTabPage.Controls.Add(this.hyperlinkUrlLabel);
			this.generalTabPage.Controls.Add(this.browseButton);
			this.generalTabPage.Controls.Add(this.customIDLabel);
			this.generalTabPage.Controls.Add(this.typeSizeLabel);
			this.generalTabPage.Controls.Add(this.nameLabel);
			this.generalTabPage.Controls.Add(this.defaultValueLabel);
			this.generalTabPage.Controls.Add(this.typeLabel);
			this.generalTabPage.Controls.Add(this.descriptionLabel);
			this.generalTabPage.Controls.Add(this.autoIncrementCheckBox);
			this.generalTabPage.Controls.Add(this.nullableCheckBox);
			this.generalTabPage.Controls.Add(this.primaryKeyCheckBox);
			this.generalTabPage.Controls.Add(this.foreignKeyCheckBox);
			this.generalTabPage.Location = new Point(4, 24);
			this.generalTabPage.Name = "generalTabPage";
			this.generalTabPage.Padding = new Padding(3);
			this.generalTabPage.Size = new Size(380, 448);
			this.generalTabPage.TabIndex = 0;
			this.generalTabPage.Text = "##General";
			this.generalTabPage.UseVisualStyleBackColor = true;
			// 
			// identityIncrementTextBox
			// 
			this.identityIncrementTextBox.AcceptsReturn = false;
			this.identityIncrementTextBox.AcceptsTab = false;
			this.identityIncrementTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.identityIncrementTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.identityIncrementTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.identityIncrementTextBox.AutoHeight = true;
			this.identityIncrementTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.identityIncrementTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.identityIncrementTextBox.CharacterCasing = CharacterCasing.Normal;
			this.identityIncrementTextBox.Location = new Point(121, 299);
			this.identityIncrementTextBox.MaxLength = 32767;
			this.identityIncrementTextBox.Modified = false;
			this.identityIncrementTextBox.Multiline = false;
			this.identityIncrementTextBox.Name = "identityIncrementTextBox";
			this.identityIncrementTextBox.PasswordChar = '\0';
			this.identityIncrementTextBox.ReadOnly = false;
			this.identityIncrementTextBox.ScrollBars = ScrollBars.None;
			this.identityIncrementTextBox.SelectedText = "";
			this.identityIncrementTextBox.SelectionLength = 0;
			this.identityIncrementTextBox.SelectionStart = 0;
			this.identityIncrementTextBox.ShowBorder = true;
			this.identityIncrementTextBox.Size = new Size(253, 22);
			this.identityIncrementTextBox.TabIndex = 19;
			this.identityIncrementTextBox.TextAlign = HorizontalAlignment.Left;
			this.identityIncrementTextBox.UseDefaultTheme = true;
			this.identityIncrementTextBox.UseSystemPasswordChar = false;
			this.identityIncrementTextBox.UseSystemTheme = true;
			this.identityIncrementTextBox.WaterMarkText = "";
			this.identityIncrementTextBox.WordWrap = true;
			// 
			// identitySeedTextBox
			// 
			this.identitySeedTextBox.AcceptsReturn = false;
			this.identitySeedTextBox.AcceptsTab = false;
			this.identitySeedTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.identitySeedTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.identitySeedTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.identitySeedTextBox.AutoHeight = true;
			this.identitySeedTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.identitySeedTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.identitySeedTextBox.CharacterCasing = CharacterCasing.Normal;
			this.identitySeedTextBox.Location = new Point(121, 272);
			this.identitySeedTextBox.MaxLength = 32767;
			this.identitySeedTextBox.Modified = false;
			this.identitySeedTextBox.Multiline = false;
			this.identitySeedTextBox.Name = "identitySeedTextBox";
			this.identitySeedTextBox.PasswordChar = '\0';
			this.identitySeedTextBox.ReadOnly = false;
			this.identitySeedTextBox.ScrollBars = ScrollBars.None;
			this.identitySeedTextBox.SelectedText = "";
			this.identitySeedTextBox.SelectionLength = 0;
			this.identitySeedTextBox.SelectionStart = 0;
			this.identitySeedTextBox.ShowBorder = true;
			this.identitySeedTextBox.Size = new Size(253, 22);
			this.identitySeedTextBox.TabIndex = 17;
			this.identitySeedTextBox.TextAlign = HorizontalAlignment.Left;
			this.identitySeedTextBox.UseDefaultTheme = true;
			this.identitySeedTextBox.UseSystemPasswordChar = false;
			this.identitySeedTextBox.UseSystemTheme = true;
			this.identitySeedTextBox.WaterMarkText = "";
			this.identitySeedTextBox.WordWrap = true;
			// 
			// collationTextBox
			// 
			this.collationTextBox.AcceptsReturn = false;
			this.collationTextBox.AcceptsTab = false;
			this.collationTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.collationTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.collationTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.collationTextBox.AutoHeight = true;
			this.collationTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.collationTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.collationTextBox.CharacterCasing = CharacterCasing.Normal;
			this.collationTextBox.Location = new Point(121, 380);
			this.collationTextBox.MaxLength = 32767;
			this.collationTextBox.Modified = false;
			this.collationTextBox.Multiline = false;
			this.collationTextBox.Name = "collationTextBox";
			this.collationTextBox.PasswordChar = '\0';
			this.collationTextBox.ReadOnly = false;
			this.collationTextBox.ScrollBars = ScrollBars.None;
			this.collationTextBox.SelectedText = "";
			this.collationTextBox.SelectionLength = 0;
			this.collationTextBox.SelectionStart = 0;
			this.collationTextBox.ShowBorder = true;
			this.collationTextBox.Size = new Size(253, 22);
			this.collationTextBox.TabIndex = 25;
			this.collationTextBox.TextAlign = HorizontalAlignment.Left;
			this.collationTextBox.UseDefaultTheme = true;
			this.collationTextBox.UseSystemPasswordChar = false;
			this.collationTextBox.UseSystemTheme = true;
			this.collationTextBox.WaterMarkText = "";
			this.collationTextBox.WordWrap = true;
			// 
			// defaultValueNameTextBox
			// 
			this.defaultValueNameTextBox.AcceptsReturn = false;
			this.defaultValueNameTextBox.AcceptsTab = false;
			this.defaultValueNameTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.defaultValueNameTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.defaultValueNameTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.defaultValueNameTextBox.AutoHeight = true;
			this.defaultValueNameTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.defaultValueNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.defaultValueNameTextBox.CharacterCasing = CharacterCasing.Normal;
			this.defaultValueNameTextBox.Location = new Point(121, 353);
			this.defaultValueNameTextBox.MaxLength = 32767;
			this.defaultValueNameTextBox.Modified = false;
			this.defaultValueNameTextBox.Multiline = false;
			this.defaultValueNameTextBox.Name = "defaultValueNameTextBox";
			this.defaultValueNameTextBox.PasswordChar = '\0';
			this.defaultValueNameTextBox.ReadOnly = false;
			this.defaultValueNameTextBox.ScrollBars = ScrollBars.None;
			this.defaultValueNameTextBox.SelectedText = "";
			this.defaultValueNameTextBox.SelectionLength = 0;
			this.defaultValueNameTextBox.SelectionStart = 0;
			this.defaultValueNameTextBox.ShowBorder = true;
			this.defaultValueNameTextBox.Size = new Size(253, 22);
			this.defaultValueNameTextBox.TabIndex = 23;
			this.defaultValueNameTextBox.TextAlign = HorizontalAlignment.Left;
			this.defaultValueNameTextBox.UseDefaultTheme = true;
			this.defaultValueNameTextBox.UseSystemPasswordChar = false;
			this.defaultValueNameTextBox.UseSystemTheme = true;
			this.defaultValueNameTextBox.WaterMarkText = "";
			this.defaultValueNameTextBox.WordWrap = true;
			// 
			// hyperLinkTextBox
			// 
			this.hyperLinkTextBox.AcceptsReturn = false;
			this.hyperLinkTextBox.AcceptsTab = false;
			this.hyperLinkTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.hyperLinkTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.hyperLinkTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.hyperLinkTextBox.AutoHeight = true;
			this.hyperLinkTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.hyperLinkTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.hyperLinkTextBox.CharacterCasing = CharacterCasing.Normal;
			this.hyperLinkTextBox.Location = new Point(121, 58);
			this.hyperLinkTextBox.MaxLength = 32767;
			this.hyperLinkTextBox.Modified = false;
			this.hyperLinkTextBox.Multiline = false;
			this.hyperLinkTextBox.Name = "hyperLinkTextBox";
			this.hyperLinkTextBox.PasswordChar = '\0';
			this.hyperLinkTextBox.ReadOnly = false;
			this.hyperLinkTextBox.ScrollBars = ScrollBars.None;
			this.hyperLinkTextBox.SelectedText = "";
			this.hyperLinkTextBox.SelectionLength = 0;
			this.hyperLinkTextBox.SelectionStart = 0;
			this.hyperLinkTextBox.ShowBorder = true;
			this.hyperLinkTextBox.Size = new Size(222, 22);
			this.hyperLinkTextBox.TabIndex = 5;
			this.hyperLinkTextBox.TextAlign = HorizontalAlignment.Left;
			this.hyperLinkTextBox.UseDefaultTheme = true;
			this.hyperLinkTextBox.UseSystemPasswordChar = false;
			this.hyperLinkTextBox.UseSystemTheme = true;
			this.hyperLinkTextBox.WaterMarkText = "";
			this.hyperLinkTextBox.WordWrap = true;
			this.hyperLinkTextBox.TextChanged += new EventHandler(this.HyperLinkTextBox_TextChanged);
			// 
			// customIDTextBox
			// 
			this.customIDTextBox.AcceptsReturn = false;
			this.customIDTextBox.AcceptsTab = false;
			this.customIDTextBox.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.customIDTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.customIDTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.customIDTextBox.AutoHeight = true;
			this.customIDTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.customIDTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.customIDTextBox.CharacterCasing = CharacterCasing.Normal;
			this.customIDTextBox.Location = new Point(121, 32);
			this.customIDTextBox.MaxLength = 32767;
			this.customIDTextBox.Modified = false;
			this.customIDTextBox.Multiline = false;
			this.customIDTextBox.Name = "customIDTextBox";
			this.customIDTextBox.PasswordChar = '\0';
			this.customIDTextBox.ReadOnly = false;
			this.customIDTextBox.ScrollBars = ScrollBars.None;
			this.customIDTextBox.SelectedText = "";
			this.customIDTextBox.SelectionLength = 0;
			this.customIDTextBox.SelectionStart = 0;
			this.customIDTextBox.ShowBorder = true;
			this.customIDTextBox.Size = new Size(253, 22);
			this.customIDTextBox.TabIndex = 3;
			this.customIDTextBox.TextAlign = HorizontalAlignment.Left;
			this.customIDTextBox.UseDefaultTheme = true;
			this.customIDTextBox.UseSystemPasswordChar = false;
			this.customIDTextBox.UseSystemTheme = true;
			this.customIDTextBox.WaterMarkText = "";
			this.customIDTextBox.WordWrap = true;
			// 
			// identityIncrementLabel
			// 
			this.identityIncrementLabel.AutoSize = true;
			this.identityIncrementLabel.Location = new Point(33, 302);
			this.identityIncrementLabel.Name = "identityIncrementLabel";
			this.identityIncrementLabel.Size = new Size(115, 15);
			this.identityIncrementLabel.TabIndex = 18;
			this.identityIncrementLabel.Text = "##IdentityIncrement";
			// 
			// seedLabel
			// 
			this.seedLabel.AutoSize = true;
			this.seedLabel.Location = new Point(33, 275);
			this.seedLabel.Name = "seedLabel";
			this.seedLabel.Size = new Size(86, 15);
			this.seedLabel.TabIndex = 16;
			this.seedLabel.Text = "##IdentitySeed";
			// 
			// collationLabel
			// 
			this.collationLabel.AutoSize = true;
			this.collationLabel.Location = new Point(5, 383);
			this.collationLabel.Name = "collationLabel";
			this.collationLabel.Size = new Size(69, 15);
			this.collationLabel.TabIndex = 24;
			this.collationLabel.Text = "##Collation";
			// 
			// defaultValueNameLabel
			// 
			this.defaultValueNameLabel.AutoSize = true;
			this.defaultValueNameLabel.Location = new Point(5, 356);
			this.defaultValueNameLabel.Name = "defaultValueNameLabel";
			this.defaultValueNameLabel.Size = new Size(119, 15);
			this.defaultValueNameLabel.TabIndex = 22;
			this.defaultValueNameLabel.Text = "##DefaultValueName";
			// 
			// hyperlinkUrlLabel
			// 
			this.hyperlinkUrlLabel.AutoSize = true;
			this.hyperlinkUrlLabel.Location = new Point(6, 61);
			this.hyperlinkUrlLabel.Name = "hyperlinkUrlLabel";
			this.hyperlinkUrlLabel.Size = new Size(42, 15);
			this.hyperlinkUrlLabel.TabIndex = 4;
			this.hyperlinkUrlLabel.Text = "##URL";
			// 
			// browseButton
			// 
			this.browseButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
			this.browseButton.Location = new Point(349, 56);
			this.browseButton.Name = "browseButton";
			this.browseButton.Size = new Size(25, 23);
			this.browseButton.TabIndex = 6;
			this.browseButton.Text = "...";
			this.browseButton.UseVisualStyleBackColor = true;
			this.browseButton.Click += new EventHandler(this.BrowseButton_Click);
			// 
			// customIDLabel
			// 
			this.customIDLabel.AutoSize = true;
			this.customIDLabel.Location = new Point(6, 35);
			this.customIDLabel.Name = "customIDLabel";
			this.customIDLabel.Size = new Size(32, 15);
			this.customIDLabel.TabIndex = 2;
			this.customIDLabel.Text = "##ID";
			// 
			// documentationTabPage
			// 
			this.documentationTabPage.Controls.Add(this.multiDocumentationControl);
			this.documentationTabPage.Location = new Point(4, 24);
			this.documentationTabPage.Name = "documentationTabPage";
			this.documentationTabPage.Padding = new Padding(3);
			this.documentationTabPage.Size = new Size(380, 406);
			this.documentationTabPage.TabIndex = 1;
			this.documentationTabPage.Text = "##Documentation";
			this.documentationTabPage.UseVisualStyleBackColor = true;
			// 
			// multiDocumentationControl
			// 
			this.multiDocumentationControl.AIRequest = null;
			this.multiDocumentationControl.Dock = DockStyle.Fill;
			this.multiDocumentationControl.Location = new Point(3, 3);
			this.multiDocumentationControl.Name = "multiDocumentationControl";
			this.multiDocumentationControl.ShowAIButton = false;
			this.multiDocumentationControl.Size = new Size(374, 400);
			this.multiDocumentationControl.TabIndex = 1;
			// 
			// taggedValuesTabPage
			// 
			this.taggedValuesTabPage.Controls.Add(this.taggedValuesControl);
			this.taggedValuesTabPage.Location = new Point(4, 24);
			this.taggedValuesTabPage.Name = "taggedValuesTabPage";
			this.taggedValuesTabPage.Padding = new Padding(3);
			this.taggedValuesTabPage.Size = new Size(380, 406);
			this.taggedValuesTabPage.TabIndex = 3;
			this.taggedValuesTabPage.Text = "##TaggedValues";
			this.taggedValuesTabPage.UseVisualStyleBackColor = true;
			// 
			// taggedValuesControl
			// 
			this.taggedValuesControl.Dock = DockStyle.Fill;
			this.taggedValuesControl.Location = new Point(3, 3);
			this.taggedValuesControl.Name = "taggedValuesControl";
			this.taggedValuesControl.Size = new Size(374, 400);
			this.taggedValuesControl.TabIndex = 1;
			// 
			// associatedDiagramsTabPage
			// 
			this.associatedDiagramsTabPage.Location = new Point(4, 24);
			this.associatedDiagramsTabPage.Name = "associatedDiagramsTabPage";
			this.associatedDiagramsTabPage.Padding = new Padding(3);
			this.associatedDiagramsTabPage.Size = new Size(380, 406);
			this.associatedDiagramsTabPage.TabIndex = 2;
			this.associatedDiagramsTabPage.Text = "##AssociatedDiagrams";
			this.associatedDiagramsTabPage.UseVisualStyleBackColor = true;
			// 
			// businessKeyCheckBox
			// 
			this.businessKeyCheckBox.AutoSize = true;
			this.businessKeyCheckBox.Location = new Point(8, 203);
			this.businessKeyCheckBox.Name = "businessKeyCheckBox";
			this.businessKeyCheckBox.Size = new Size(104, 19);
			this.businessKeyCheckBox.TabIndex = 13;
			this.businessKeyCheckBox.Text = "##BusinessKey";
			this.businessKeyCheckBox.UseVisualStyleBackColor = true;
			// 
			// ErdAttributeForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(412, 529);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.tabControl);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new Size(310, 379);
			this.Name = "ErdAttributeForm";
			this.ShowIcon = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Attribute";
			this.Load += new EventHandler(this.ErdAttributeForm_Load);
			this.tabControl.ResumeLayout(false);
			this.generalTabPage.ResumeLayout(false);
			this.generalTabPage.PerformLayout();
			this.documentationTabPage.ResumeLayout(false);
			this.taggedValuesTabPage.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        #endregion

        /// <summary>
        /// Designer-created controls that OkButton_Click and SetAttributeToForm read and write
        /// directly. Renaming one requires changing both methods and InitializeComponent.
        /// </summary>
        private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button okButton;
		private GarreTix.Controls.ThemedControls.ThemedTextBox nameTextBox;
		private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.Label typeLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox descriptionTextBox;
		private GarreTix.Controls.ThemedControls.ThemedComboBox typeComboBox;
		private System.Windows.Forms.CheckBox foreignKeyCheckBox;
		private System.Windows.Forms.CheckBox primaryKeyCheckBox;
		private System.Windows.Forms.CheckBox nullableCheckBox;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.Label typeSizeLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox typeSizeTextBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox defaultValueTextBox;
        private System.Windows.Forms.Label defaultValueLabel;
		private System.Windows.Forms.CheckBox autoIncrementCheckBox;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage generalTabPage;
		private System.Windows.Forms.TabPage documentationTabPage;
		private GarreTix.Controls.ThemedControls.ThemedTextBox customIDTextBox;
		private System.Windows.Forms.Label customIDLabel;
		private MultiDocumentationControl multiDocumentationControl;
		private GarreTix.Controls.ThemedControls.ThemedTextBox hyperLinkTextBox;
		private System.Windows.Forms.Label hyperlinkUrlLabel;
		private System.Windows.Forms.Button browseButton;
		private System.Windows.Forms.TabPage associatedDiagramsTabPage;
		private System.Windows.Forms.Label defaultValueNameLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox defaultValueNameTextBox;
		private System.Windows.Forms.TabPage taggedValuesTabPage;
		private TaggedValuesControl taggedValuesControl;
		private System.Windows.Forms.Label collationLabel;
		private GarreTix.Controls.ThemedControls.ThemedTextBox collationTextBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox identityIncrementTextBox;
		private GarreTix.Controls.ThemedControls.ThemedTextBox identitySeedTextBox;
		private System.Windows.Forms.Label identityIncrementLabel;
        private System.Windows.Forms.Label seedLabel;
        private System.Windows.Forms.CheckBox businessKeyCheckBox;
	}
}
