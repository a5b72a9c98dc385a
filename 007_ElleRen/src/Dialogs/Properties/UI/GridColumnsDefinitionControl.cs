/*
 * Edits the ordered column list of a UIGrid model element and the classifier the grid is bound to.
 * Loading puts each existing column into a grid row whose hidden third cell keeps the original
 * column object. Adding, removing and reordering rows change only the on-screen grid. Saving turns
 * the rows into new columns paired with their originals, and combines that with a command setting
 * the classifier: either the one held in selectedClassifier or one looked up by the typed name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.UI;
using ElleRen.Core.Commands.UI;
using ElleRen.Core.DiagramItems.UserInterface;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Types;
using ElleRen.Resources.Properties;

namespace ElleRen.Dialogs.Properties.UI;

using Resources = ElleRen.Resources.Properties.Resources;

public class GridColumnsDefinitionControl : PropertiesEditorPage, ILocalizable
{
    private GarreTix.Controls.FastGrid.GridColumn nameColumn;
    private GarreTix.Controls.FastGrid.GridColumn objectColumn;
    /// <summary>
    /// Comes from the loaded grid's model or the chooser dialog; while null, saving resolves the
    /// classifier from the text box instead.
    /// </summary>
    private IElementWithAnyAttributes selectedClassifier;
    private string selectedClassifierName;
    private Button removeButton;
    private Button moveUpButton;
    private Button moveDownButton;
    private Button addButton;
    private FastGrid columnGrid;
    private Button chooseButton;
    private GarreTix.Controls.ThemedControls.ThemedTextBox classifierTextBox;
    private Label classifierLabel;
    private IContainer components = null;

    public GridColumnsDefinitionControl(IPropertiesDialog form, Project project) : base(form, project)
    {
        InitializeComponent();
        // ApplyLocalization assigns the grid's Localizer, so it runs before InitializeGrid adds
        // the column headers.
        ApplyLocalization();
        InitializeGrid();
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        SetIcons();
    }

    private void SetIcons()
    {
        moveDownButton.SetButtonImage(Resources.Down1, this);
        moveUpButton.SetButtonImage(Resources.Up1, this);
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer controlLocalizer = Localizer.Instance.GetControlLocalizer(this);
        controlLocalizer.AutoLocalizeControl(this);
        columnGrid.Localizer = controlLocalizer;
        return controlLocalizer;
    }

    private void InitializeGrid()
    {
        // Builds three columns: a blank 20-pixel column 0, the editable name column 1 taking the
        // rest of the width (390 - 20 = 370 at design size), and a hidden column 2 holding the
        // UIGridColumn object; row 0 is the fixed header.
        columnGrid.Clear();
        columnGrid.FixedRows = 1;
        columnGrid.AddColumn("", "", 20);
        nameColumn = columnGrid.AddEditableColumn("Name", "Name", columnGrid.Width - 20);
        objectColumn = columnGrid.AddColumn("Object", "Object");
        objectColumn.Visible = false;
    }

    public string LocalizedFormName
    {
        get
        {
            return "GridColumnsDefinition";
        }
    }

    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        // Delegates to the model-element overload, which does all the loading.
        return LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
        // The cast throws if the element is not a UIGrid.
        UIGrid grid = (UIGrid)item;
        selectedClassifier = grid.Model;
        foreach (UIGridColumn column in grid.Columns)
        {
            // The three values match the blank, name and hidden object columns set up in
            // InitializeGrid.
            columnGrid.AddRow([ "", column.Name, column ]);
        }
        return true;
    }

    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        // No command is built for the diagram-element form.
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        UIGrid grid = (UIGrid)item;
        List<Command> commands = [];
        commands.Add(new SetGridColumnsCommand(grid, GetColumns()));
        if (selectedClassifier == null)
        {
            // A name that matches nothing, or matches an element of another type, yields null, so
            // the grid's reference is set to null.
            IElementWithAttributes cls = Project.GetModelElementByName(classifierTextBox.Text.Trim(), typeof(IElementWithAttributes)) as IElementWithAttributes;
            commands.Add(new SetModelReferenceCommand(grid, cls));
        }
        else
        {
            commands.Add(new SetModelReferenceCommand(grid, selectedClassifier));
        }
        return new CombinedCommand("SetGridColumns", commands);
    }

    private Dictionary<UIGridColumn, UIGridColumn> GetColumns()
    {
        Dictionary<UIGridColumn, UIGridColumn> columnDictionary = [];
        // Starts at 1 to skip the fixed header row; with a header plus two columns, indices 1 and
        // 2 give two entries.
        for (int index = 1; index < columnGrid.Data.Rows.Count; index++)
        {
            // The key is a fresh column carrying the edited name from cell 1; the value is the
            // original object from the hidden cell, or null when that cell holds no UIGridColumn.
            columnDictionary.Add(new UIGridColumn(columnGrid.Data.GetCell(1, index).GetValueString()), columnGrid.Data.GetCell(objectColumn, index).Value as UIGridColumn);
        }
        return columnDictionary;
    }

    private void AddButton_Click(object sender, EventArgs e)
    {
        columnGrid.AddNewRow();
        columnGrid.Focus();
    }

    private void RemoveButton_Click(object sender, EventArgs e)
    {
        columnGrid.RemoveSelectedRows();
    }

    private void MoveDownButton_Click(object sender, EventArgs e)
    {
        columnGrid.MoveDownSelectedRows();
    }

    private void MoveUpButton_Click(object sender, EventArgs e)
    {
        columnGrid.MoveUpSelectedRows();
    }

    private void ColumnGrid_DataChanged(object sender, EventArgs e)
    {
        // Marks the page as changed after any edit in the grid.
        FieldValueChanged();
    }

    private void ChooseButton_Click(object sender, EventArgs e)
    {
        // The using block disposes the chooser form after it closes.
        using (ClassifierChoiceForm form = new ClassifierChoiceForm(Project))
        {
            form.Owner = ParentForm;
            form.ShowDialog();
            if (form.DialogResult == DialogResult.OK)
            {
                selectedClassifier = form.SelectedClassifier;
                INamedItem named = selectedClassifier;
                // If the chooser returns no classifier, selectedClassifier becomes null but the
                // text box keeps its old text, so saving falls back to looking up that name.
                if (named != null)
                {
                    selectedClassifierName = named.Name;
                    classifierTextBox.Text = named.Name;
                }
            }
        }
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
        this.removeButton = new System.Windows.Forms.Button();
        this.moveUpButton = new System.Windows.Forms.Button();
        this.moveDownButton = new System.Windows.Forms.Button();
        this.addButton = new System.Windows.Forms.Button();
        this.columnGrid = new GarreTix.Controls.FastGrid.FastGrid();
        this.chooseButton = new System.Windows.Forms.Button();
        this.classifierTextBox = new GarreTix.Controls.ThemedControls.ThemedTextBox();
        this.classifierLabel = new System.Windows.Forms.Label();
        this.SuspendLayout();
        // 
        // removeButton
        // 
        this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.removeButton.Location = new System.Drawing.Point(402, 61);
        this.removeButton.Name = "removeButton";
        this.removeButton.Size = new System.Drawing.Size(93, 23);
        this.removeButton.TabIndex = 22;
        this.removeButton.Text = "%%Buttons.Remove";
        this.removeButton.UseVisualStyleBackColor = true;
        this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
        // 
        // moveUpButton
        // 
        this.moveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.moveUpButton.Location = new System.Drawing.Point(399, 233);
        this.moveUpButton.Name = "moveUpButton";
        this.moveUpButton.Size = new System.Drawing.Size(44, 23);
        this.moveUpButton.TabIndex = 21;
        this.moveUpButton.UseVisualStyleBackColor = true;
        this.moveUpButton.Click += new System.EventHandler(this.MoveUpButton_Click);
        // 
        // moveDownButton
        // 
        this.moveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
        this.moveDownButton.Location = new System.Drawing.Point(399, 262);
        this.moveDownButton.Name = "moveDownButton";
        this.moveDownButton.Size = new System.Drawing.Size(44, 23);
        this.moveDownButton.TabIndex = 20;
        this.moveDownButton.UseVisualStyleBackColor = true;
        this.moveDownButton.Click += new System.EventHandler(this.MoveDownButton_Click);
        // 
        // addButton
        // 
        this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.addButton.Location = new System.Drawing.Point(402, 32);
        this.addButton.Name = "addButton";
        this.addButton.Size = new System.Drawing.Size(93, 23);
        this.addButton.TabIndex = 19;
        this.addButton.Text = "%%Buttons.Add";
        this.addButton.UseVisualStyleBackColor = true;
        this.addButton.Click += new System.EventHandler(this.AddButton_Click);
        // 
        // columnGrid
        // 
        this.columnGrid.AllowAddNewRow = true;
        this.columnGrid.AllowColumnDrag = false;
        this.columnGrid.AllowDeleteRow = false;
        this.columnGrid.AllowEditing = true;
        this.columnGrid.AllowMultiSelect = true;
        this.columnGrid.AllowRowDrag = true;
        this.columnGrid.AllowRowResizing = false;
        this.columnGrid.AllowSort = true;
        this.columnGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.columnGrid.BackColor = System.Drawing.SystemColors.Window;
        this.columnGrid.ColumnAutoSize = false;
        this.columnGrid.DefaultRowHeight = 25;
        this.columnGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.Always;
        this.columnGrid.ExtendLastColumn = false;
        this.columnGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
        this.columnGrid.FixedColumns = 1;
        this.columnGrid.FixedRows = 1;
        this.columnGrid.Location = new System.Drawing.Point(3, 32);
        this.columnGrid.Name = "columnGrid";
        this.columnGrid.OffsetOnlyTreeColumn = false;
        this.columnGrid.ShowColumnLines = true;
        this.columnGrid.ShowRowLines = true;
        this.columnGrid.Size = new System.Drawing.Size(390, 253);
        this.columnGrid.TabIndex = 18;
        this.columnGrid.VerticalTextInColumns = false;
        this.columnGrid.DataChanged += new System.EventHandler(this.ColumnGrid_DataChanged);
        // 
        // chooseButton
        // 
        this.chooseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
        this.chooseButton.Location = new System.Drawing.Point(466, 1);
        this.chooseButton.Name = "chooseButton";
        this.chooseButton.Size = new System.Drawing.Size(26, 23);
        this.chooseButton.TabIndex = 25;
        this.chooseButton.Text = "...";
        this.chooseButton.UseVisualStyleBackColor = true;
        this.chooseButton.Click += new System.EventHandler(this.ChooseButton_Click);
        // 
        // classifierTextBox
        // 
        this.classifierTextBox.AcceptsReturn = true;
        this.classifierTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
        this.classifierTextBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
        this.classifierTextBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
        this.classifierTextBox.Location = new System.Drawing.Point(105, 3);
        this.classifierTextBox.Name = "classifierTextBox";
        this.classifierTextBox.Size = new System.Drawing.Size(355, 20);
        this.classifierTextBox.TabIndex = 24;
        // 
        // classifierLabel
        // 
        this.classifierLabel.AutoSize = true;
        this.classifierLabel.Location = new System.Drawing.Point(3, 6);
        this.classifierLabel.Name = "classifierLabel";
        this.classifierLabel.Size = new System.Drawing.Size(62, 13);
        this.classifierLabel.TabIndex = 23;
        this.classifierLabel.Text = "##Classifier";
        // 
        // GridColumnsDefinitionControl
        // 
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
        this.Controls.Add(this.chooseButton);
        this.Controls.Add(this.classifierTextBox);
        this.Controls.Add(this.classifierLabel);
        this.Controls.Add(this.removeButton);
        this.Controls.Add(this.moveUpButton);
        this.Controls.Add(this.moveDownButton);
        this.Controls.Add(this.addButton);
        this.Controls.Add(this.columnGrid);
        this.Name = "GridColumnsDefinitionControl";
        this.Size = new System.Drawing.Size(495, 288);
        this.ResumeLayout(false);
        this.PerformLayout();
    }
}
