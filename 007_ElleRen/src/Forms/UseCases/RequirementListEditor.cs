/*
 * A user control that lists a use case's special requirements in a grid and lets them be added
 * (new, picked from the project, or pasted from the clipboard), edited in place and deleted.
 * Setting UseCase calls BindData, which rebuilds the grid rows from useCase.SpecialRequirements
 * and tags each row with its RequirementElement. Toolbar clicks and cell edits turn into commands
 * that all pass through ApplyCommand, which executes them according to CommandExecutionMode and
 * raises DataChanged. Most actions rebind afterwards, so the grid is rebuilt from the model rather
 * than patched row by row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.BetterToolbars.Model;
using ElleRen.Controls.FormattedTextEditor;
using GarreTix.Localization;
using ElleRen.ProjectTreeCreation;
using ElleRen.Dialogs.Pickers;
using ElleRen.Core.DiagramItems.Requirements;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.Renaming;
using GarreTix;
using GarreTix.Common.Utils;
using ElleRen.Core.Projecting;
using ElleRen.Core.Commands.Requirements;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Commands.PropertiesCommands;
using GarreTix.Common.Commands;
using GarreTix.Common.TextRendering;
using ElleRen.Core.DiagramItems.UmlObjects;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;

namespace ElleRen.Forms.UseCases
{
    public class RequirementListEditor : UserControl, ILocalizable
    {
        public string LocalizedFormName { get { return "SpecialRequirementsEditor"; } }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public UmlUseCase UseCase
        {
            // Setting the use case rebuilds the grid at once; a null value leaves the current rows
            // in place because BindData returns early.
            get { return useCase; }
            set
            {
                useCase = value;
                BindData();
            }
        }
        BetterToolbar mainToolbar;
        Item addButton;
        Item addExistingButton;
        Item editButton;
        Item deleteButton;
        Item pasteButton;

        /// <summary>
        /// Reads through useCase, so this throws while UseCase has not been set; every command path
        /// and the pickers depend on it.
        /// </summary>
        public Project Project { get { return useCase.Project; } }

        public event EventHandler DataChanged;

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public DefinitionCommandExecutionMode CommandExecutionMode
        {
            get { return commandExecutionMode; }
            set { commandExecutionMode = value; }
        }
        /// <summary>
        /// Immediate execution is the default, so edits go through Project.Execute unless a host
        /// switches to ConfirmedExecution.
        /// </summary>
        DefinitionCommandExecutionMode commandExecutionMode = DefinitionCommandExecutionMode.ImmediateExection;

        #region private class components

        FormattedTextEditor customTextEditor;
        GridColumn customIdColumn;
        GridColumn nameColumn;
        GridColumn descriptionColumn;

        UmlUseCase useCase;

        private FastGrid requirementsGrid;
        System.ComponentModel.IContainer components = null;

        #endregion

        #region private constructor / destructor

        /// <summary>
        /// InitializeComponent must run first because it creates requirementsGrid, which
        /// InitializeGrid then configures.
        /// </summary>
        public RequirementListEditor()
        {
            // Required for Windows Form Designer support

            InitializeComponent();

            ApplyLocalization();

            InitializeToolbar();

            InitializeGrid();

            customTextEditor = new FormattedTextEditor();
        }

        /// <summary>
        /// Settings here override the designer values from InitializeComponent: row height 25
        /// becomes 80, explicit-click editing becomes single-click, and ExtendLastColumn is turned
        /// on.
        /// </summary>
        private void InitializeGrid()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);
            requirementsGrid.Localizer = localizer;
            // Column 0 is the fixed column (FixedColumns is 1), so it is narrowed to a 20-pixel
            // row header.
            requirementsGrid.Data.Columns[0].BasicWidth = 20;
            requirementsGrid.EditStyle = EditStyle.SingleClickEdit;
            requirementsGrid.DefaultRowHeight = 80;

            customIdColumn = requirementsGrid.AddEditableColumn("CustomIdColumn", "CustomIdColumn", 80);
            customIdColumn.EditorType = ValueEditorType.TextBox;
            nameColumn = requirementsGrid.AddEditableColumn("NameColumn", "NameColumn", 150);
            nameColumn.EditorType = ValueEditorType.TextBox;
            descriptionColumn = requirementsGrid.AddEditableColumn("DescriptionColumn", "DescriptionColumn", 150);
            descriptionColumn.EditorType = ValueEditorType.TextViewer;
            // Marking the description column as FormattedText is what
            // RequirementsGrid_EditorShowing checks to swap in the formatted text editor.
            descriptionColumn.Type = typeof(FormattedText);
            requirementsGrid.ExtendLastColumn = true;
        }

        /// <summary>
        /// Clears every row except the fixed header row and adds one row per requirement, in the
        /// use case's order, between BeginUpdate and EndUpdate.
        /// </summary>
        public void BindData()
        {
            if (useCase == null)
                return;

            requirementsGrid.BeginUpdate();
            requirementsGrid.ClearNonFixedRows();
            foreach (RequirementElement requirement in useCase.SpecialRequirements)
            {
                // The leading null fills the fixed column, so the values line up with the custom
                // ID, name and description columns added in InitializeGrid.
                GridRow row = requirementsGrid.AddRow(
                    new object[] {
                        null,
                        requirement.CustomID,
                        requirement.Name,
                        requirement.Description
                    });
                // The Tag is how every other method maps a grid row back to its requirement.
                row.Tag = requirement;
            }
            requirementsGrid.EndUpdate();
        }

        #endregion

        #region private methods

        private void InitializeToolbar()
        {
            SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

            mainToolbar = new BetterToolbar();
            mainToolbar.Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer;
            mainToolbar.Localizer = localizer;

            mainToolbar.AutoHeight = true;
            mainToolbar.Dock = DockStyle.Top;

            mainToolbar.Visible = true;

            Controls.Add(mainToolbar);
            addButton = mainToolbar.AddButton("Add", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Add1), new ItemEventHandler(this.AddButton_Click));
            addExistingButton = mainToolbar.AddButton("AddExisting", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Add1), new ItemEventHandler(this.AddExistingButton_Click));
            deleteButton = mainToolbar.AddButton("Delete", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Delete1), new ItemEventHandler(this.DeleteButton_Click));
            mainToolbar.AddSeparator();
            pasteButton = mainToolbar.AddButton("Paste", Svg.SvgIcon.FromBytes(Resources.Properties.Resources.Paste1), new ItemEventHandler(this.PasteButton_Click));
        }
        /// <summary>
        /// Lets the user pick any RequirementElement in the project; cancelling, or a selection
        /// that is not a requirement, adds nothing.
        /// </summary>
        private void AddExistingButton_Click(object sender, ItemEventArgs e)
        {
            ElementPickerForm dialog = new ElementPickerForm(Project, false);
            
            dialog.Filter = (x => x is RequirementElement);

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                RequirementElement requirement = dialog.SelectedModelElement as RequirementElement;

                if (requirement != null)
                    AddRequirement(requirement);
            }
        }
        #region Paste

        private void PasteButton_Click(object sender, ItemEventArgs e)
        {
            PasteRequirements();
        }

        /// <summary>
        /// Reads the clipboard as RTF first and falls back to plain text when the RTF yields no
        /// text. Every line of the text, including a blank one, becomes one new requirement.
        /// </summary>
        private void PasteRequirements()
        {
            RichTextBox helper = new RichTextBox();
            helper.Rtf = Clipboard.GetText(TextDataFormat.Rtf);
            helper.SelectAll();
            // Forces left alignment on the whole text before the lines are read.
            helper.SelectionAlignment = HorizontalAlignment.Left;
            if (helper.Text.Length == 0)
            {
                helper.Text = Clipboard.GetText(TextDataFormat.Text);
                helper.SelectAll();
                helper.SelectionAlignment = HorizontalAlignment.Left;
            }
            if (helper.Text.Length > 0)
            {
                List<Command> commands = new List<Command>();

                List<RequirementElement> requirements = new List<RequirementElement>();

                int requirementId = 0;
                foreach (string line in helper.Lines)
                {
                    string trimmedLine = line.Trim();
                    // Looks for the first space or tab; since the line is trimmed, this is -1 for
                    // a single word or an empty line, and the ID split is skipped.
                    int firstSpaceIndex = trimmedLine.IndexOfAny(new[] { ' ', '\t' }, 0);
                    string customID = "";
                    string requirementDescription = trimmedLine;
                    if (firstSpaceIndex > 0 && firstSpaceIndex < line.Length)
                    {
                        customID = trimmedLine.Substring(0, firstSpaceIndex).TrimEnd();
                        // For "R12 Log all access", if ContainsNumber accepts "R12", the ID
                        // becomes "R12" and the description "Log all access". Otherwise the ID is
                        // cleared and the whole trimmed line stays as the description.
                        if (StringUtils.ContainsNumber(customID))
                        {
                            requirementDescription = trimmedLine.Substring(firstSpaceIndex + 1).Trim();
                        }
                        else
                        {
                            customID = "";
                        }
                    }

                    // create requirement and add
                    RequirementElement requirement = new RequirementElement(Project, "") { CustomID = customID };
                    requirement.Description = new FormattedText(requirementDescription);
                    requirements.Add(requirement);

                    // add use case command ...
                    AddUseCaseRequirementCommand c = new AddUseCaseRequirementCommand(useCase, requirement);
                    commands.Add(c);
                    
                    requirementId++;
                }

                // All pasted requirements are applied as one combined command rather than one
                // command per line.
                CombinedCommand combinedCommand = new CombinedCommand("PasteSpecialRequirements", commands);
                ApplyCommand(combinedCommand);
                BindData();
            }
            helper.Dispose();
        }

        #endregion

        private void AddButton_Click(object sender, ItemEventArgs e)
        {
            AddRequirement(null);
        }
        /// <summary>
        /// A null argument means a new requirement with an empty name. The element is added to the
        /// project and linked to the use case in a single combined command. Afterwards the grid is
        /// rebound and the cursor moves to the requirement's row.
        /// </summary>
        private void AddRequirement(RequirementElement requirement)
        {
            if (requirement == null)
                requirement = new RequirementElement(useCase.Project, "");

            List<Command> commands = new List<Command>();
            commands.Add(new AddModelElementsCommand(Project, new List<IModelElement> { requirement }));
            commands.Add(new AddUseCaseRequirementCommand(useCase, requirement));

            if (commands.Count == 1)
                ApplyCommand(commands.First());
            else
            {
                CombinedCommand combinedCommand = new CombinedCommand("AppendUseCaseRequirements", commands);
                ApplyCommand(combinedCommand);
            }
                
            BindData();

            requirementsGrid.CurrentRowIndex
                = GetRequirementRow(requirement)?.Index ?? requirementsGrid.Data.Rows.Count;
        }

        /// <summary>
        /// Linear scan from the first non-fixed row, comparing Tags by reference; returns null when
        /// no row holds the requirement.
        /// </summary>
        private GridRow GetRequirementRow(RequirementElement requirement)
        {
            for (int index = requirementsGrid.FixedRows; index < requirementsGrid.Data.Rows.Count; index++)
            {
                if (requirementsGrid.Data.Rows[index].Tag == requirement)
                {
                    return requirementsGrid.Data.Rows[index];
                }
            }
            return null;
        }

        private void EditButton_Click(object sender, ItemEventArgs e)
        {
        }

        private void DeleteButton_Click(object sender, ItemEventArgs e)
        {
            DeleteSelectedRequirements();
        }

        /// <summary>
        /// Returns true only when at least one requirement was found and a combined delete command
        /// was applied; with nothing selected it does nothing and returns false.
        /// </summary>
        private bool DeleteSelectedRequirements()
        {
            List<RequirementElement> requirements = GetSelectedOpenIssues();

            if (requirements.Count > 0)
            {
                // Closes any open cell editor before the commands run and the rows are rebuilt by
                // BindData.
                requirementsGrid.CancelEditing();

                List<Command> commands = new List<Command>();

                foreach (RequirementElement task in requirements)
                {
                    commands.Add(new DeleteUseCaseRequirementCommand(useCase, task));
                }

                CombinedCommand combinedCommand = new CombinedCommand("DeleteRequirements", commands);
                ApplyCommand(combinedCommand);
                BindData();
                
                return true;
            }
            return false;
        }

        /// <summary>
        /// In ConfirmedExecution the command runs directly and the grid is rebound here; in
        /// ImmediateExection it goes to Project.Execute. With any other mode nothing executes, yet
        /// DataChanged is still raised.
        /// </summary>
        private void ApplyCommand(Command command)
        {
            if (CommandExecutionMode == DefinitionCommandExecutionMode.ConfirmedExecution)
            {
                command.Execute();
                BindData();
            }
            else if (CommandExecutionMode == DefinitionCommandExecutionMode.ImmediateExection)
            {
                Project.Execute(command);
            }

            OnDataChanged(EventArgs.Empty);
        }

        /// <summary>
        /// Collects requirements from the selected rows. If none are selected, it falls back to the
        /// current row, provided the index is above 0, the fixed header row.
        /// </summary>
        private List<RequirementElement> GetSelectedOpenIssues()
        {
            List<RequirementElement> requirements = new List<RequirementElement>();

            foreach (GridRow gridRow in requirementsGrid.SelectedRows)
            {
                RequirementElement requirement = gridRow.Tag as RequirementElement;
                if (requirement != null)
                {
                    requirements.Add(requirement);
                }
            }

            if (requirements.Count == 0 && requirementsGrid.CurrentRowIndex > 0)
            {
                RequirementElement requirement = requirementsGrid.CurrentRow?.Tag as RequirementElement;
                if (requirement != null)
                {
                    requirements.Add(requirement);
                }
            }
            
            return requirements;
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            Localizer localizer = Localizer.Instance;
            SpecializedLocalizer controlLocalizer = localizer.GetControlLocalizer(this);
            controlLocalizer.AutoLocalizeControl(this);
            return controlLocalizer;
        }

        #endregion
        #region private methods

        private void OnDataChanged(EventArgs e)
        {
            if (DataChanged != null)
                DataChanged(this, e);
        }

        #endregion
        #region private events

        /// <summary>
        /// Maps the edited column to a command against the current row's requirement, applying it
        /// only when the value differs from the stored one or the new value is null.
        /// </summary>
        private void RequirementsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            RequirementElement requirement = requirementsGrid.CurrentRow.Tag as RequirementElement;
            if (requirement != null)
            {
                if (e.ColumnIndex == customIdColumn.Index)
                {
                    if (e.NewValue == null || !e.NewValue.Equals(requirement.CustomID))
                    {
                        // A null custom ID is stored as an empty string.
                        SetCustomIDCommand command = new SetCustomIDCommand(requirement, (e.NewValue??"").ToString());
                        ApplyCommand(command);
                    }
                }
                else if (e.ColumnIndex == nameColumn.Index)
                {
                    if (e.NewValue == null || !e.NewValue.Equals(requirement.Name))
                    {
                        // A non-string value reaches the rename command as null because of the
                        // "as" cast.
                        RenameCommand command = new RenameCommand(requirement, requirement, e.NewValue as string);
                        ApplyCommand(command);
                    }
                }
                else if (e.ColumnIndex == descriptionColumn.Index)
                {
                    if (e.NewValue == null || !e.NewValue.Equals(requirement.Description))
                    {
                        SetRequirementDescriptionCommand command = new SetRequirementDescriptionCommand(requirement, e.NewValue as FormattedText);
                        ApplyCommand(command);
                    }
                }
            }
        }

        #endregion
        #region private methods

        /// <summary>
        /// Only the FormattedText column gets the custom editor. Project and ActiveElement are
        /// assigned after ShowInGrid, each time the editor is shown.
        /// </summary>
        private void RequirementsGrid_EditorShowing(object sender, CustomEditorEventArgs e)
        {
            if (e.Column.Type == typeof(FormattedText))
            {
                customTextEditor.ShowInGrid(e);

                customTextEditor.Project = Project;
                customTextEditor.ActiveElement = useCase;
            }
        }

        #endregion
        #region protected methods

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

        #endregion
        #region Designer events

        /// <summary>
        /// Designer-generated layout; InitializeGrid later overrides several of these grid
        /// settings, so changes to row height, edit style or last-column extension belong there.
        /// </summary>
        void InitializeComponent()
        {
            this.requirementsGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.SuspendLayout();
            // 
            // requirementsGrid
            // 
            this.requirementsGrid.AllowAddNewRow = false;
            this.requirementsGrid.AllowColumnDrag = false;
            this.requirementsGrid.AllowDeleteRow = false;
            this.requirementsGrid.AllowEditing = true;
            this.requirementsGrid.AllowMultiSelect = false;
            this.requirementsGrid.AllowPasteRows = false;
            this.requirementsGrid.AllowRowDrag = false;
            this.requirementsGrid.AllowRowResizing = false;
            this.requirementsGrid.AllowSort = true;
            this.requirementsGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.requirementsGrid.AutoScrollAreaSize = 20;
            this.requirementsGrid.BackColor = System.Drawing.SystemColors.Window;
            this.requirementsGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.requirementsGrid.CheckOnlyOnExactClick = false;
            this.requirementsGrid.ColumnAutoSize = false;
            this.requirementsGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.requirementsGrid.DefaultRowHeight = 25;
            this.requirementsGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.requirementsGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.ExplicitClickEdit;
            this.requirementsGrid.EvenRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(10)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.requirementsGrid.ExtendLastColumn = false;
            this.requirementsGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.requirementsGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.requirementsGrid.FixedCellEditStyle = ((GarreTix.Controls.FastGrid.EditStyle)(-1));
            this.requirementsGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.requirementsGrid.FixedColumns = 1;
            this.requirementsGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.requirementsGrid.FixedRows = 1;
            this.requirementsGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.requirementsGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.requirementsGrid.Location = new System.Drawing.Point(0, 0);
            this.requirementsGrid.Name = "fastGrid";
            this.requirementsGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.requirementsGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.requirementsGrid.OffsetOnlyTreeColumn = false;
            this.requirementsGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.requirementsGrid.ShowColumnLines = true;
            this.requirementsGrid.ShowRowLines = true;
            this.requirementsGrid.Size = new System.Drawing.Size(282, 304);
            this.requirementsGrid.SymbolColor = System.Drawing.Color.Black;
            this.requirementsGrid.TabIndex = 1;
            this.requirementsGrid.VerticalTextInColumns = false;
            this.requirementsGrid.CellEdited += new GarreTix.Controls.FastGrid.FastGrid.CellEditedEventHandler(this.RequirementsGrid_CellEdited);
            this.requirementsGrid.EditorShowing += new GarreTix.Controls.FastGrid.FastGrid.EditorShowingEventHandler(this.RequirementsGrid_EditorShowing);
            // 
            // RequirementListEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.requirementsGrid);
            this.Name = "RequirementListEditor";
            this.Size = new System.Drawing.Size(282, 304);
            this.ResumeLayout(false);
        }

        #endregion

    }
}
