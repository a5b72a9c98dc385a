/*
 * Edits a CRC card's description, superclass and subclass list on a properties page. LoadElement
 * copies the card into the text boxes and grid, and each edit handler reports a change through
 * FieldValueChanged. GetSaveCommand reads the controls back and returns one combined command.
 * Typed or chosen names are looked up in the project as classifiers, and a name with no match
 * becomes a collaborator built from the bare text. InitializeGrid must run before
 * ApplyLocalization, which sets the header of the column it creates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Crc;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;

namespace ElleRen.Dialogs.Properties
{
    public class CrcCardHeaderDefinitionControl : PropertiesEditorPage, ILocalizable
    {
        #region Fields
        /// <summary>
        /// Editable subclass-name column; GetSaveCommand reads cells through it, so it must exist
        /// before any save.
        /// </summary>
        private GridColumn subclassColumn;
        #endregion
        
        #region Constructors
        public CrcCardHeaderDefinitionControl(ItemPropertiesForm form, Project project)
            : base(form,project)
        {
            // InitializeComponent creates subclassesGrid, InitializeGrid then creates
            // subclassColumn, and ApplyLocalization dereferences that column, so this order must
            // be kept.
            InitializeComponent();
            InitializeGrid();
            ApplyLocalization();
        }
        #endregion
        
        #region Properties
		public string LocalizedFormName
		{
			get { return "CrcCardHeaderDefinition"; }
		}
        #endregion
        
        #region Methods
        private void InitializeGrid()
        {
            subclassesGrid.ClearColumns();
            // Narrow unnamed first column that matches FixedColumns = 1; LoadElement and
            // addButton_Click put null in this slot.
            subclassesGrid.AddColumn("", "", 20);
            subclassColumn = subclassesGrid.AddEditableColumn("Subclass", "Subclass", 300);
        }
        
        public SpecializedLocalizer ApplyLocalization()
        {
            var controls = new Dictionary<string, Component>();
            controls.Add("Description", descriptionLabel);
            controls.Add("Superclass", superClassLabel);
            controls.Add("Subclasses", subClassesLabel);
            
            // The grid column is not a Component, so its header is localized here rather than
            // through the dictionary above.
            subclassColumn.Header = Localizer.Instance.GetLocalized(LocalizedFormName, "Control", "Subclass");
            Localizer.Instance.LocalizeComponents(LocalizedFormName, "Control", controls);
            
            SpecializedLocalizer buttonLoc = Localizer.Instance.GetSpecializedLocalizer("Global", "Buttons");
            buttonLoc.Localize("Add", addSubclassButton);
            buttonLoc.Localize("Remove", removeSubclassButton);
            
            return null;
        }
        
        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            // Forwards to the model element, so both overloads fill the controls the same way.
            return LoadElement(item.ModelElement);
        }
        
        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException if the element is not a CrcCard.
            CrcCard card = (CrcCard)item;
            // With no superclass the text box keeps its current text.
            if (card.SuperClass != null) { superclassTextBox.Text = card.SuperClass.Name; }
            descriptionTextBox.Text = card.Description;
            // Rows are appended, and existing grid rows are not cleared first.
            foreach (CrcCollaborator clas in card.SubClasses)
            { subclassesGrid.AddRow(new object[] { null, clas.Name }); }
            return true;
        }
        
        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            return null;
        }
        
        public override Command GetSaveCommand(ref IModelElement item)
        {
            List<Command> commands = new List<Command>();
            CrcCard card = (CrcCard)item;
            
            string superClass = superclassTextBox.Text.Trim();
            // For example, "Order" with no classifier of that name becomes a collaborator built
            // from the string "Order"; a match wraps the classifier instead. A superclass command
            // is added in both cases.
            IClassifier actualSuperClass = Project.GetModelElementByName(superClass, typeof(IClassifier)) as IClassifier;
            if (actualSuperClass == null)
            { commands.Add(new SetCrcSuperClassCommand(card, new CrcCollaborator(card, superClass))); }
            else { commands.Add(new SetCrcSuperClassCommand(card, new CrcCollaborator(card, actualSuperClass))); }
            
            commands.Add(new SetCrcDescriptionCommand(card, descriptionTextBox.Text.Trim()));
            
            List<CrcCollaborator> subClassList = new List<CrcCollaborator>();
            // Starts at 1 to skip the fixed header row, so a grid reporting 3 rows yields 2
            // subclasses.
            for (int i = 1; i < subclassesGrid.Data.Rows.Count; i++)
            {
                string subClass = subclassesGrid.Data.Rows[i].GetCell(subclassColumn).GetValueString();
                IClassifier actualSubClass = Project.GetModelElementByName(subClass, typeof(IClassifier)) as IClassifier;
                if (actualSubClass == null) { subClassList.Add(new CrcCollaborator(card, subClass)); }
                else { subClassList.Add(new CrcCollaborator(card, actualSubClass)); }
            }
            // Passes the full list rebuilt from the grid rather than individual additions or
            // removals.
            commands.Add(new SetCrcSubClassesCommand(card, subClassList));
            
            // Groups the superclass, description and subclass changes into a single command.
            return new CombinedCommand("SetCrcCardProperties", commands);
        }
        
        private void addButton_Click(object sender, System.EventArgs e)
        {
            ClassifierChoiceForm form = new ClassifierChoiceForm(Project);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                // The new row holds a collaborator with a null card; on save its cell is read back
                // as text and rebuilt against the card.
                subclassesGrid.AddRowAndEdit(new object[] { null, new CrcCollaborator(null, form.SelectedClassifier as IClassifier) });
                subclassesGrid.Focus();
            }
        }
        
        private void removeButton_Click(object sender, System.EventArgs e)
        {
            subclassesGrid.RemoveSelectedRows();
        }
        
        private void chooseButton_Click(object sender, System.EventArgs e)
        {
            ClassifierChoiceForm form = new ClassifierChoiceForm(Project);
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                // Only the chosen classifier's name is kept here, and GetSaveCommand resolves it
                // again by name.
                superclassTextBox.Text = new CrcCollaborator(null, form.SelectedClassifier as IClassifier).Name;
            }
        }
        
        /// <summary>
        /// Each of these handlers reports an edit to the base page through FieldValueChanged.
        /// </summary>
        private void subclassesGrid_CellEndEdit(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            FieldValueChanged();
        }
        
        private void subclassesGrid_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            FieldValueChanged();
        }
        
        private void descriptionTextBox_TextChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }
        
        private void superclassTextBox_TextChanged(object sender, System.EventArgs e)
        {
            FieldValueChanged();
        }
        #endregion
        
        #region Designer Generated Code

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
        
        private System.ComponentModel.IContainer components = null;
        
        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.chooseButton = new System.Windows.Forms.Button();
            this.superclassTextBox = new System.Windows.Forms.TextBox();
            this.superClassLabel = new System.Windows.Forms.Label();
            this.removeSubclassButton = new System.Windows.Forms.Button();
            this.addSubclassButton = new System.Windows.Forms.Button();
            this.subclassesGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.subClassesLabel = new System.Windows.Forms.Label();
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
            this.splitContainer1.Panel1.Controls.Add(this.descriptionLabel);
            this.splitContainer1.Panel1.Controls.Add(this.descriptionTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.chooseButton);
            this.splitContainer1.Panel1.Controls.Add(this.superclassTextBox);
            this.splitContainer1.Panel1.Controls.Add(this.superClassLabel);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.removeSubclassButton);
            this.splitContainer1.Panel2.Controls.Add(this.addSubclassButton);
            this.splitContainer1.Panel2.Controls.Add(this.subclassesGrid);
            this.splitContainer1.Panel2.Controls.Add(this.subClassesLabel);
            this.splitContainer1.Size = new System.Drawing.Size(381, 379);
            this.splitContainer1.SplitterDistance = 107;
            this.splitContainer1.TabIndex = 0;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.AutoSize = true;
            this.descriptionLabel.Location = new System.Drawing.Point(3, 6);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(63, 13);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "Description:";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.AcceptsReturn = true;
            this.descriptionTextBox.AcceptsTab = true;
            this.descriptionTextBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.descriptionTextBox.Location = new System.Drawing.Point(104, 3);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(241, 74);
            this.descriptionTextBox.TabIndex = 1;
            this.descriptionTextBox.TextChanged += new System.EventHandler(this.descriptionTextBox_TextChanged);
            // 
            // chooseButton
            // 
            this.chooseButton.Anchor = (System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
            this.chooseButton.Location = new System.Drawing.Point(352, 81);
            this.chooseButton.Name = "chooseButton";
            this.chooseButton.Size = new System.Drawing.Size(26, 23);
            this.chooseButton.TabIndex = 4;
            this.chooseButton.Text = "...";
            this.chooseButton.UseVisualStyleBackColor = true;
            this.chooseButton.Click += new System.EventHandler(this.chooseButton_Click);
            // 
            // superclassTextBox
            // 
            this.superclassTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.superclassTextBox.Location = new System.Drawing.Point(105, 83);
            this.superclassTextBox.Name = "superclassTextBox";
            this.superclassTextBox.Size = new System.Drawing.Size(241, 20);
            this.superclassTextBox.TabIndex = 3;
            this.superclassTextBox.TextChanged += new System.EventHandler(this.superclassTextBox_TextChanged);
            // 
            // superClassLabel
            // 
            this.superClassLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.superClassLabel.AutoSize = true;
            this.superClassLabel.Location = new System.Drawing.Point(3, 86);
            this.superClassLabel.Name = "superClassLabel";
            this.superClassLabel.Size = new System.Drawing.Size(62, 13);
            this.superClassLabel.TabIndex = 2;
            this.superClassLabel.Text = "Superclass:";
            // 
            // removeSubclassButton
            // 
            this.removeSubclassButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeSubclassButton.Location = new System.Drawing.Point(303, 46);
            this.removeSubclassButton.Name = "removeSubclassButton";
            this.removeSubclassButton.Size = new System.Drawing.Size(75, 23);
            this.removeSubclassButton.TabIndex = 3;
            this.removeSubclassButton.Text = "&Remove";
            this.removeSubclassButton.UseVisualStyleBackColor = true;
            this.removeSubclassButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addSubclassButton
            // 
            this.addSubclassButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addSubclassButton.Location = new System.Drawing.Point(303, 16);
            this.addSubclassButton.Name = "addSubclassButton";
            this.addSubclassButton.Size = new System.Drawing.Size(75, 23);
            this.addSubclassButton.TabIndex = 2;
            this.addSubclassButton.Text = "&Add";
            this.addSubclassButton.UseVisualStyleBackColor = true;
            this.addSubclassButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // subclassesGrid
            // 
            this.subclassesGrid.AllowAddNewRow = true;
            this.subclassesGrid.AllowColumnDrag = false;
            this.subclassesGrid.AllowMultiSelect = false;
            this.subclassesGrid.AllowRowDrag = false;
            this.subclassesGrid.AllowSort = true;
            this.subclassesGrid.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.subclassesGrid.BackColor = System.Drawing.SystemColors.Window;
            this.subclassesGrid.CurrentColumnIndex = 1;
            this.subclassesGrid.CurrentRowIndex = 1;
            this.subclassesGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.EditCurrentCell;
            this.subclassesGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.subclassesGrid.FixedColumns = 1;
            this.subclassesGrid.FixedRows = 1;
            this.subclassesGrid.Location = new System.Drawing.Point(6, 16);
            this.subclassesGrid.Name = "subclassesGrid";
            this.subclassesGrid.OffsetX = 0;
            this.subclassesGrid.OffsetY = 0;
            this.subclassesGrid.Size = new System.Drawing.Size(291, 249);
            this.subclassesGrid.TabIndex = 1;
            this.subclassesGrid.VerticalTextInColumns = false;
            this.subclassesGrid.Zoom = 1F;
            // 
            // subClassesLabel
            // 
            this.subClassesLabel.AutoSize = true;
            this.subClassesLabel.Location = new System.Drawing.Point(3, 0);
            this.subClassesLabel.Name = "subClassesLabel";
            this.subClassesLabel.Size = new System.Drawing.Size(64, 13);
            this.subClassesLabel.TabIndex = 0;
            this.subClassesLabel.Text = "Subclasses:";
            // 
            // CrcCardHeaderDefinitionControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.splitContainer1);
            this.Name = "CrcCardHeaderDefinitionControl";
            this.Size = new System.Drawing.Size(381, 379);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        /// <summary>
        /// The top panel holds the description and superclass fields, and the bottom panel holds
        /// the subclass grid and its buttons.
        /// </summary>
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Label subClassesLabel;
        private System.Windows.Forms.Button removeSubclassButton;
        private System.Windows.Forms.Button addSubclassButton;
        private System.Windows.Forms.Label descriptionLabel;
        private System.Windows.Forms.TextBox descriptionTextBox;
        private System.Windows.Forms.Button chooseButton;
        private System.Windows.Forms.TextBox superclassTextBox;
        private System.Windows.Forms.Label superClassLabel;
        /// <summary>
        /// Set up with one fixed row and one fixed column, which InitializeGrid and the save loop's
        /// start index both assume.
        /// </summary>
        private GarreTix.Controls.FastGrid.FastGrid subclassesGrid;
        #endregion
    }
}
