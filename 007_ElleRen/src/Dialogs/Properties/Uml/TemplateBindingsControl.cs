/*
 * A property page that edits the substitutions of a UML template binding in a grid. LoadElement
 * adds one row for each template parameter of the binding's target classifier. Each row's Tag
 * holds either the binding's existing substitution for that formal parameter or a new one. The
 * user can type an actual value or pick a project item with the browse button. CellEdited drops
 * the picked item once the typed text no longer matches it. GetSaveCommand builds fresh
 * substitutions from the rows and wraps them in a save command.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Localization;
using ElleRen.Core.Commands.PropertiesCommands.Uml.Class;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.DiagramItems.Uml.Interfaces;
using ElleRen.Core.Projecting;
using ElleRen.Dialogs.Pickers;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ElleRen.Core.DiagramItems.UmlObjects;

namespace ElleRen.Dialogs.Properties.Uml;

public class TemplateBindingsControl : PropertiesEditorPage, ILocalizable
{
    private GridColumn formalColumn;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// An editable text column that shows either the typed value or the picked item's text.
    /// </summary>
    private GridColumn actualValueColumn;
    /// <summary>
    /// A browse-button column with no header that holds the project item picked in ButtonClicked.
    /// </summary>
    private GridColumn actualColumn;
    private FastGrid bindingsGrid;

    public TemplateBindingsControl(IPropertiesDialog form, Project project)
        : base(form, project)
    {
        this.InitializeComponent();

        // InitializeGrid must follow InitializeComponent, which creates bindingsGrid.
        // ApplyLocalization must come after both, because it sets the headers of the columns
        // created here.
        this.InitializeGrid();

        this.ApplyLocalization();
    }

    public SpecializedLocalizer ApplyLocalization()
    {
        SpecializedLocalizer l = Localizer.Instance.GetControlLocalizer(this);
        l.AutoLocalizeControl(this);

        this.formalColumn.Header = l.Get("FormalColumn", true);
        this.actualValueColumn.Header = l.Get("ActualColumn", true);

        return l;
    }

    public string LocalizedFormName => "TemplateBindingsDefinition";

    private void InitializeGrid()
    {
        // Column 0 is the grid's own narrow fixed column. AddSubstitutionToGrid passes null for
        // it.
        this.bindingsGrid.Data.FixedColumns = 1;
        this.bindingsGrid.Data.Columns[0].BasicWidth = 20;

        this.formalColumn = new GridColumn(this.bindingsGrid.Data, "Formal", "Formal");
        this.formalColumn.IsEditable = false;
        this.formalColumn.EditorType = ValueEditorType.TextBox;
        this.bindingsGrid.Data.AddColumn(this.formalColumn);

        this.actualValueColumn = new GridColumn(this.bindingsGrid.Data, "Actual", "Actual");
        this.actualValueColumn.IsEditable = true;
        this.actualValueColumn.EditorType = ValueEditorType.TextBox;
        this.bindingsGrid.Data.AddColumn(this.actualValueColumn);

        this.actualColumn = new GridColumn(this.bindingsGrid.Data, "", "");
        this.actualColumn.BasicWidth = 20;
        this.actualColumn.IsResizable = false;
        this.actualColumn.IsEditable = true;
        this.actualColumn.EditorType = ValueEditorType.Browse;
        this.bindingsGrid.Data.AddColumn(this.actualColumn);
    }


    protected override bool LoadElement(IConcreteDiagramElement item)
    {
        // Diagram elements are edited through their model element, so both paths share one loader.
        return this.LoadElement(item.ModelElement);
    }

    protected override bool LoadElement(IModelElement item)
    {
        // Any item that is not a UmlTemplateBinding throws here.
        UmlTemplateBinding m = (UmlTemplateBinding)item;

        this.BindSubstitutions(m);

        return true;
    }

    private void BindSubstitutions(UmlTemplateBinding templateBinding)
    {
        // If the target is not a classifier, no rows are added, and a later save writes an empty
        // substitution list.
        if (templateBinding.ToItem is IUmlClassifier toClassifier)
        {
            foreach (UmlTemplateParameterField toParameter in toClassifier.TemplateParameters)
            {
                UmlTemplateParameter formal = toParameter.TemplateParameter;
                // If more than one substitution has the same formal, only the first one is shown.
                UmlTemplateParameterSubstitution substitution = templateBinding.Substitutions.FirstOrDefault(x => x.Formal == formal);
                if (substitution == null)
                {
                    // We don't have one with this formal yet, so we need to create a temporary one
                    substitution = new UmlTemplateParameterSubstitution();
                    // The new substitution is not added to templateBinding.Substitutions. It
                    // exists only as the row's Tag until save.
                    substitution.Formal = formal;
                    this.AddSubstitutionToGrid(substitution);
                }
                else
                {
                    this.AddSubstitutionToGrid(substitution);
                }
            }
        }
    }

    private void AddSubstitutionToGrid(UmlTemplateParameterSubstitution substitution)
    {
        // The cell values follow the column order: fixed column, formal name, actual text. A
        // stored ActualValue takes priority over the Actual item's text.
        GridRow row = this.bindingsGrid.AddRow(
            null,
            substitution.Formal?.Name,
            substitution.ActualValue ?? substitution.Actual?.ToString());
        // GetSubstitutions reads the formal parameter back from this Tag.
        row.Tag = substitution;
    }

    public override Command GetSaveCommand(ref IConcreteDiagramElement item)
    {
        // This page saves only through the model-element overload.
        return null;
    }

    public override Command GetSaveCommand(ref IModelElement item)
    {
        List<Command> commands = new List<Command>();

        UmlTemplateBinding m = (UmlTemplateBinding)item;
        // The single command is wrapped so the whole save is named SetTemplateBindings.
        commands.Add(new SetTemplateBindingSubstitutionsCommand(m, this.GetSubstitutions()));

        return new CombinedCommand("SetTemplateBindings", commands);
    }

    private List<UmlTemplateParameterSubstitution> GetSubstitutions()
    {
        List<UmlTemplateParameterSubstitution> result = new List<UmlTemplateParameterSubstitution>();

        // Starting at 1 skips the single fixed header row (FixedRows = 1).
        for (int i = 1; i < this.bindingsGrid.Data.Rows.Count; i++)
        {
            UmlTemplateParameterSubstitution substitution =
                this.bindingsGrid.Data.Rows[i].Tag as UmlTemplateParameterSubstitution;

            // Each data row is expected to carry a substitution in its Tag, as
            // AddSubstitutionToGrid sets.
            UmlTemplateParameter formal = substitution.Formal;
            string actualValue = this.bindingsGrid.Data.GetCell(this.actualValueColumn, i).Value as string;
            IIdentifiable actual = this.bindingsGrid.Data.GetCell(this.actualColumn, i).Value as IIdentifiable;

            // Fresh objects are built, so the substitutions in the row tags are left untouched.
            UmlTemplateParameterSubstitution newSub = new UmlTemplateParameterSubstitution();
            newSub.Formal = formal;
            // A picked item wins over typed text. For example, a picked item X gives Actual = X
            // and ActualValue = null, while typing "int" with nothing picked gives ActualValue =
            // "int".
            if (actual != null)
            {
                newSub.Actual = actual;
                newSub.ActualValue = null;
            }
            else
            {
                newSub.ActualValue = actualValue;
                newSub.Actual = null;
            }

            result.Add(newSub);
        }

        return result;
    }

    private void bindingsGrid_ButtonClicked(object sender, GridButtonEventArgs e)
    {
        using (ProjectItemPickerForm form = new ProjectItemPickerForm(this.Project))
        {
            form.Owner = this.ParentForm;
            if (form.ShowDialog() == DialogResult.OK)
            {
                // Both cells are set, so the text cell matches the picked item's ToString and the
                // CellEdited check keeps the pick.
                this.bindingsGrid.Data.SetCell(this.actualColumn, e.RowIndex, form.SelectedItem);
                this.bindingsGrid.Data.SetCell(this.actualValueColumn, e.RowIndex, form.SelectedItem?.ToString());
            }
        }
    }

    private void bindingsGrid_CellEdited(object sender, CellEditedEventArgs e)
    {
        // Editing the text column clears the picked item unless the new text equals the item's
        // text. For example, if "Customer" was picked and is edited to "Customer2", the item is
        // cleared. A null NewValue also clears it.
        if (e.ColumnIndex == this.actualValueColumn.Index
            && !(e.NewValue?.Equals(this.bindingsGrid.Data.GetCell(this.actualColumn, e.RowIndex).Value?.ToString())
                ?? false))
        {
            this.bindingsGrid.Data.SetCell(this.actualColumn, e.RowIndex, null);
        }
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            if (components != null)
            {
                components.Dispose();
            }
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            this.bindingsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // bindingsGrid
            // 
            this.bindingsGrid.AllowAddNewRow = false;
            this.bindingsGrid.AllowColumnDrag = false;
            this.bindingsGrid.AllowDeleteRow = false;
            this.bindingsGrid.AllowEditing = true;
            this.bindingsGrid.AllowMultiSelect = true;
            this.bindingsGrid.AllowPasteRows = true;
            this.bindingsGrid.AllowRowDrag = true;
            this.bindingsGrid.AllowRowResizing = false;
            this.bindingsGrid.AllowSort = true;
            this.bindingsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.bindingsGrid.AutoScrollAreaSize = 20;
            this.bindingsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.bindingsGrid.BorderColor = System.Drawing.SystemColors.WindowFrame;
            this.bindingsGrid.CheckOnlyOnExactClick = false;
            this.bindingsGrid.ColumnAutoSize = false;
            this.bindingsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.bindingsGrid.DefaultRowHeight = 25;
            this.bindingsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.bindingsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ClickOrEnterKey;
            this.bindingsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(20)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.bindingsGrid.ExtendLastColumn = false;
            this.bindingsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.bindingsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.bindingsGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.bindingsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.bindingsGrid.FixedColumns = 0;
            this.bindingsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.bindingsGrid.FixedRows = 1;
            this.bindingsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.bindingsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.bindingsGrid.Location = new System.Drawing.Point(0, 0);
            this.bindingsGrid.Name = "bindingsGrid";
            this.bindingsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.bindingsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.bindingsGrid.OffsetOnlyTreeColumn = false;
            this.bindingsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.bindingsGrid.ShowColumnLines = true;
            this.bindingsGrid.ShowRowLines = true;
            this.bindingsGrid.Size = new System.Drawing.Size(401, 417);
            this.bindingsGrid.SymbolColor = System.Drawing.Color.Black;
            this.bindingsGrid.TabIndex = 10;
            this.bindingsGrid.VerticalTextInColumns = false;
            this.bindingsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.bindingsGrid_CellEdited);
            this.bindingsGrid.ButtonClicked += new GarreTix.Controls.FastGrid.FastGrid.GridButtonEventHandler(this.bindingsGrid_ButtonClicked);
            // 
            // TemplateBindingsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.bindingsGrid);
            this.Name = "TemplateBindingsControl";
            this.Size = new System.Drawing.Size(401, 417);
            this.ResumeLayout(false);

    }
    #endregion
}
