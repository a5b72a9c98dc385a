/*
 * Lets the user edit the default name and default ID of each element type, grouped by diagram
 * type. On load, the metamodel's element types are copied into a local list. The list box then
 * shows only the types allowed in the diagram type picked in the combo box. Picking a type loads
 * its values into the right-hand panel, and every keystroke there is written straight into that
 * ElementType. OK writes the values of every type in the local list, not just the visible ones, as
 * indented XML and passes it to the application profile to save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.MetaModel;
using GarreTix.Controls.Base;
using System.Xml;
using ElleRen.Core;
using GarreTix.Controls;
using GarreTix.Controls.EnhancedList;
using GarreTix.Controls.ThemedControls;
using ElleRen.Controls;
using ElleRen.Controls.SpecialComboBoxes;
using ElleRen.Dialogs.Conversion;

namespace ElleRen.Dialogs.Lists
{
	public class DefaultNamesForm : DialogForm
	{
		/// <summary>
		/// Holds the element types for all diagram types; the list box shows a filtered subset, but
		/// saving walks this whole list.
		/// </summary>
		List<ElementType> allElementTypes = new List<ElementType>();
		/// <summary>
		/// The type the text boxes write into; while it is null the TextChanged handlers ignore
		/// changes.
		/// </summary>
		ElementType editedElementType;

		private ThemedTextBox defaultIdTextBox;
		private Label defaultIdLabel;
		private ThemedTextBox defaultNameTextBox;
		private Label nameLabel;
		private Label diagramTypeLabel;
		private Button cancelButton;
		private Button okButton;
		private DiagramTypeComboBox diagramTypesComboBox;
		private SplitContainer splitContainer;
		private EnhancedListBox elementTypesListBox;
		private System.ComponentModel.IContainer components = null;

		DiagramType SelectedDiagramType => diagramTypesComboBox.SelectedValue as DiagramType;

		ElementType SelectedElementType => (elementTypesListBox.SelectedListItem as ElementTypeListItem)?.ElementType;

		public DefaultNamesForm()
		{
			InitializeComponent();
			InitializeScalingAndTheme();
			SetMinimumSize(365, 214);
		}

		private void DefaultNamesForm_Load(object sender, EventArgs e)
		{
			LoadElementTypes();
			BindData();
		}

		private void LoadElementTypes()
		{
		}

		private void BindData()
		{
			allElementTypes = new List<ElementType>(MetaModel.Instance.ElementTypes);
			BindElementTypes();
		}

		private void elementTypesListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		private void EditElementType(ElementType elementType)
		{
			// Cleared first because assigning Text below raises TextChanged, which would otherwise
			// write the new type's values into the previously edited type.
			editedElementType = null;

			if (elementType == null)
			{
				// With nothing selected the panel is disabled, but the text boxes keep their old
				// text.
				splitContainer.Panel2.Enabled = false;
			}
			else
			{
				splitContainer.Panel2.Enabled = true;

				defaultNameTextBox.Text = elementType.DefaultName;
				defaultIdTextBox.Text = elementType.DefaultID;
				// Set only after both text boxes are filled, for the same reason as the clearing
				// above.
				editedElementType = elementType;
			}
		}

		private void defaultNameTextBox_TextChanged(object sender, EventArgs e)
		{
			if (editedElementType != null) editedElementType.DefaultName = defaultNameTextBox.Text;
		}

		private void defaultIdTextBox_TextChanged(object sender, EventArgs e)
		{
			if (editedElementType != null) editedElementType.DefaultID = defaultIdTextBox.Text;
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			SaveDefaultNames();
		}

		/// <summary>
		/// Produces a defaultNames root with one element per type, e.g. &lt;element type="..."
		/// defaultName="..." defaultId="..." /&gt;.
		/// </summary>
		private void SaveDefaultNames()
		{
			using (var stringWriter = new System.IO.StringWriter())
			{
				using (XmlTextWriter xmlTextWriter = new XmlTextWriter(stringWriter))
				{
					xmlTextWriter.Formatting = Formatting.Indented;
					xmlTextWriter.WriteStartDocument();
					xmlTextWriter.WriteStartElement("defaultNames");

					foreach (var elementType in allElementTypes)
					{
						xmlTextWriter.WriteStartElement("element");
						xmlTextWriter.WriteAttributeString("type", elementType.Id);
						xmlTextWriter.WriteAttributeString("defaultName", elementType.DefaultName);
						xmlTextWriter.WriteAttributeString("defaultId", elementType.DefaultID);
						xmlTextWriter.WriteEndElement();
					}

					xmlTextWriter.WriteEndElement();
					// Flushes so the StringWriter holds the complete document before its text is
					// read below.
					xmlTextWriter.Flush();
				}

				ApplicationProfile.Default.SaveStandardFileAsync(ApplicationProfileFileKind.DefaultNames, stringWriter.ToString());
			}
		}

		private void diagramTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			BindElementTypes();
		}

		private void BindElementTypes()
		{
			elementTypesListBox.Clear();
			// A type is listed when any of its allowed diagrams has the same Id as the selected
			// diagram type, so matching is by Id, not by object identity.
			elementTypesListBox.AddRange(allElementTypes.Where(x => x.AllowedInDiagrams.Any(y => y.Id == SelectedDiagramType.Id)).Select(x => new ElementTypeListItem(x, true)));

			// Brings the editor panel in line with the rebuilt list's selection, disabling it if
			// nothing is selected.
			EditElementType(SelectedElementType);
		}

		public override string LocalizedFormName => nameof(DefaultNamesForm);

		private void elementTypesListBox_ItemSelected(object sender, EventArgs e)
		{
			EditElementType(SelectedElementType);
		}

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
			this.defaultIdTextBox = new ThemedTextBox();
			this.defaultIdLabel = new Label();
			this.defaultNameTextBox = new ThemedTextBox();
			this.nameLabel = new Label();
			this.diagramTypeLabel = new Label();
			this.cancelButton = new Button();
			this.okButton = new Button();
			this.splitContainer = new SplitContainer();
			this.elementTypesListBox = new EnhancedListBox();
			this.diagramTypesComboBox = new DiagramTypeComboBox();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
			this.splitContainer.Panel1.SuspendLayout();
			this.splitContainer.Panel2.SuspendLayout();
			this.splitContainer.SuspendLayout();
			this.SuspendLayout();
			// 
			// defaultIdTextBox
			// 
			this.defaultIdTextBox.AcceptsReturn = false;
			this.defaultIdTextBox.AcceptsTab = false;
			this.defaultIdTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.defaultIdTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.defaultIdTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.defaultIdTextBox.AutoHeight = true;
			this.defaultIdTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.defaultIdTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.defaultIdTextBox.CharacterCasing = CharacterCasing.Normal;
			this.defaultIdTextBox.Lines = new string[0];
			this.defaultIdTextBox.Location = new System.Drawing.Point(96, 29);
			this.defaultIdTextBox.MaxLength = 32767;
			this.defaultIdTextBox.Modified = false;
			this.defaultIdTextBox.Multiline = false;
			this.defaultIdTextBox.Name = "defaultIdTextBox";
			this.defaultIdTextBox.PasswordChar = '\0';
			this.defaultIdTextBox.ReadOnly = false;
			this.defaultIdTextBox.ScrollBars = ScrollBars.None;
			this.defaultIdTextBox.SelectedText = "";
			this.defaultIdTextBox.SelectionLength = 0;
			this.defaultIdTextBox.SelectionStart = 0;
			this.defaultIdTextBox.ShowBorder = true;
			this.defaultIdTextBox.Size = new System.Drawing.Size(237, 21);
			this.defaultIdTextBox.TabIndex = 3;
			this.defaultIdTextBox.TextAlign = HorizontalAlignment.Left;
			this.defaultIdTextBox.UseDefaultTheme = true;
			this.defaultIdTextBox.UseSystemPasswordChar = false;
			this.defaultIdTextBox.UseSystemTheme = true;
			this.defaultIdTextBox.WordWrap = true;
			this.defaultIdTextBox.TextChanged += new EventHandler(this.defaultIdTextBox_TextChanged);
			// 
			// defaultIdLabel
			// 
			this.defaultIdLabel.AutoSize = true;
			this.defaultIdLabel.Location = new System.Drawing.Point(5, 32);
			this.defaultIdLabel.Name = "defaultIdLabel";
			this.defaultIdLabel.Size = new System.Drawing.Size(66, 13);
			this.defaultIdLabel.TabIndex = 2;
			this.defaultIdLabel.Text = "##DefaultID";
			// 
			// defaultNameTextBox
			// 
			this.defaultNameTextBox.AcceptsReturn = false;
			this.defaultNameTextBox.AcceptsTab = false;
			this.defaultNameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.defaultNameTextBox.AutoCompleteMode = AutoCompleteMode.None;
			this.defaultNameTextBox.AutoCompleteSource = AutoCompleteSource.None;
			this.defaultNameTextBox.AutoHeight = true;
			this.defaultNameTextBox.BackColor = System.Drawing.SystemColors.Window;
			this.defaultNameTextBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.defaultNameTextBox.CharacterCasing = CharacterCasing.Normal;
			this.defaultNameTextBox.Lines = new string[0];
			this.defaultNameTextBox.Location = new System.Drawing.Point(96, 3);
			this.defaultNameTextBox.MaxLength = 32767;
			this.defaultNameTextBox.Modified = false;
			this.defaultNameTextBox.Multiline = false;
			this.defaultNameTextBox.Name = "defaultNameTextBox";
			this.defaultNameTextBox.PasswordChar = '\0';
			this.defaultNameTextBox.ReadOnly = false;
			this.defaultNameTextBox.ScrollBars = ScrollBars.None;
			this.defaultNameTextBox.SelectedText = "";
			this.defaultNameTextBox.SelectionLength = 0;
			this.defaultNameTextBox.SelectionStart = 0;
			this.defaultNameTextBox.ShowBorder = true;
			this.defaultNameTextBox.Size = new System.Drawing.Size(237, 21);
			this.defaultNameTextBox.TabIndex = 1;
			this.defaultNameTextBox.TextAlign = HorizontalAlignment.Left;
			this.defaultNameTextBox.UseDefaultTheme = true;
			this.defaultNameTextBox.UseSystemPasswordChar = false;
			this.defaultNameTextBox.UseSystemTheme = true;
			this.defaultNameTextBox.WordWrap = true;
			this.defaultNameTextBox.TextChanged += new EventHandler(this.defaultNameTextBox_TextChanged);
			// 
			// nameLabel
			// 
			this.nameLabel.AutoSize = true;
			this.nameLabel.Location = new System.Drawing.Point(5, 6);
			this.nameLabel.Name = "nameLabel";
			this.nameLabel.Size = new System.Drawing.Size(83, 13);
			this.nameLabel.TabIndex = 0;
			this.nameLabel.Text = "##DefaultName";
			// 
			// diagramTypeLabel
			// 
			this.diagramTypeLabel.AutoSize = true;
			this.diagramTypeLabel.Location = new System.Drawing.Point(12, 21);
			this.diagramTypeLabel.Name = "diagramTypeLabel";
			this.diagramTypeLabel.Size = new System.Drawing.Size(84, 13);
			this.diagramTypeLabel.TabIndex = 0;
			this.diagramTypeLabel.Text = "##DiagramType";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(445, 381);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 5;
			this.cancelButton.Text = "%%Buttons.Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// okButton
			// 
			this.okButton.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(364, 381);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 4;
			this.okButton.Text = "%%Buttons.OK";
			this.okButton.UseVisualStyleBackColor = true;
			this.okButton.Click += new EventHandler(this.okButton_Click);
			// 
			// splitContainer
			// 
			this.splitContainer.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.splitContainer.Location = new System.Drawing.Point(12, 58);
			this.splitContainer.Name = "splitContainer";
			// 
			// splitContainer.Panel1
			// 
			this.splitContainer.Panel1.Controls.Add(this.elementTypesListBox);
			// 
			// splitContainer.Panel2
			// 
			this.splitContainer.Panel2.Controls.Add(this.defaultIdTextBox);
			this.splitContainer.Panel2.Controls.Add(this.defaultIdLabel);
			this.splitContainer.Panel2.Controls.Add(this.defaultNameTextBox);
			this.splitContainer.Panel2.Controls.Add(this.nameLabel);
			this.splitContainer.Size = new System.Drawing.Size(514, 317);
			this.splitContainer.SplitterDistance = 171;
			this.splitContainer.TabIndex = 12;
			// 
			// elementTypesListBox
			// 
			this.elementTypesListBox.AllowDrop = true;
			this.elementTypesListBox.AllowItemMoving = false;
			this.elementTypesListBox.AutoHideScrollbar = false;
			this.elementTypesListBox.BackColor = System.Drawing.SystemColors.Window;
			this.elementTypesListBox.BorderStyle = BorderStyle.FixedSingle;
			this.elementTypesListBox.CheckOnClick = false;
			this.elementTypesListBox.Dock = DockStyle.Fill;
			this.elementTypesListBox.ForeColor = System.Drawing.SystemColors.WindowText;
			this.elementTypesListBox.BasicGroupHeaderHeight = 18;
			this.elementTypesListBox.BasicItemHeight = 25;
			this.elementTypesListBox.ListBoxType = null;
			this.elementTypesListBox.Location = new System.Drawing.Point(0, 0);
			this.elementTypesListBox.Name = "elementTypesListBox";
			this.elementTypesListBox.ScrollY = 0;
			this.elementTypesListBox.SelectedIndex = -1;
			this.elementTypesListBox.SelectedValue = null;
			this.elementTypesListBox.SelectionMode = GarreTix.Controls.EnhancedList.SelectionMode.Single;
			this.elementTypesListBox.ShowCheckBoxes = false;
			this.elementTypesListBox.Size = new System.Drawing.Size(171, 317);
			this.elementTypesListBox.TabIndex = 0;
			this.elementTypesListBox.UseDefaultTheme = true;
			this.elementTypesListBox.UseDifferentStyleForUnfocusedSelection = true;
			this.elementTypesListBox.ItemSelected += new EventHandler(this.elementTypesListBox_ItemSelected);
			// 
			// diagramTypesComboBox
			// 
			this.diagramTypesComboBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.diagramTypesComboBox.AutoCompleteMode = AutoCompleteMode.None;
			this.diagramTypesComboBox.AutoCompleteSource = AutoCompleteSource.None;
			this.diagramTypesComboBox.AutoHeight = true;
			this.diagramTypesComboBox.BackColor = System.Drawing.SystemColors.Window;
			this.diagramTypesComboBox.BorderColor = System.Drawing.SystemColors.WindowFrame;
			this.diagramTypesComboBox.ButtonSize = 20;
			this.diagramTypesComboBox.DataSource = null;
			this.diagramTypesComboBox.DefaultIcon = null;
			this.diagramTypesComboBox.DropDownHeight = 252;
			this.diagramTypesComboBox.DropDownKind = ComboBoxKind.DropDownList;
			this.diagramTypesComboBox.ItemHeight = 25;
			this.diagramTypesComboBox.ItemOffset = 3;
			this.diagramTypesComboBox.ItemPadding = new Padding(2);
			this.diagramTypesComboBox.Location = new System.Drawing.Point(118, 12);
			this.diagramTypesComboBox.MaxDropDownItems = 10;
			this.diagramTypesComboBox.MaxLength = 32767;
			this.diagramTypesComboBox.Name = "diagramTypesComboBox";
			this.diagramTypesComboBox.SelectedIndex = -1;
			this.diagramTypesComboBox.SelectedListItem = null;
			this.diagramTypesComboBox.SelectedValue = null;
			this.diagramTypesComboBox.SelectionLength = 0;
			this.diagramTypesComboBox.SelectionStart = 0;
			this.diagramTypesComboBox.ShowAllDiagramsItem = false;
			this.diagramTypesComboBox.ShowBorder = true;
			this.diagramTypesComboBox.Size = new System.Drawing.Size(408, 33);
			this.diagramTypesComboBox.TabIndex = 11;
			this.diagramTypesComboBox.UseDefaultTheme = true;
			this.diagramTypesComboBox.UseSystemTheme = true;
			this.diagramTypesComboBox.SelectedIndexChanged += new EventHandler(this.diagramTypeComboBox_SelectedIndexChanged);
			// 
			// DefaultNamesForm
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleMode = AutoScaleMode.None;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(538, 416);
			this.Controls.Add(this.diagramTypesComboBox);
			this.Controls.Add(this.diagramTypeLabel);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.splitContainer);
			this.Location = new System.Drawing.Point(0, 0);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DefaultNamesForm";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.SizeGripStyle = SizeGripStyle.Show;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "DefaultNamesForm";
			this.Load += new EventHandler(this.DefaultNamesForm_Load);
			this.splitContainer.Panel1.ResumeLayout(false);
			this.splitContainer.Panel2.ResumeLayout(false);
			this.splitContainer.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
			this.splitContainer.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
