/*
 * Edits one DataBinding, held in editedDataBinding. The constructor builds the designer controls
 * and a toolbar, fills the data source and transformation combo boxes, and then copies the
 * binding's values into the controls. Each control's change handler writes its value straight back
 * into editedDataBinding, so the object changes as the user edits rather than at a save step. With
 * no binding passed in, a fresh one is edited and the toolbar's button adds it to the project
 * through a command; with one passed in, the toolbar is hidden and edits land directly on that
 * object.
 */
namespace ElleRen.Dialogs.DataSources;

using System.Linq;
using System.Windows.Forms;
using GarreTix;
using GarreTix.Common.Commands;
using GarreTix.Common.Utils;
using GarreTix.Controls.BetterToolbars;
using GarreTix.Controls.BetterToolbars.Model;
using GarreTix.Controls.BetterToolbars.Toolbar;
using GarreTix.Controls.ThemedControls;
using GarreTix.Localization;
using ElleRen.Actions;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.Commands.DataSources;
using ElleRen.Core.MetaModel;
using ElleRen.Core.Projecting;
using ElleRen.Core.Projecting.DynamicData;
using ElleRen.Dialogs.DataSources;
using ElleRen.Dialogs.Pickers;
using ElleRen.Gui;
using ElleRen.Printing;
using ElleRen.Resources.Properties;
using ElleRen.Synchro;
using ElleRen.Synchro.Synchronization;
using ElleRen.Utils;

using System;
using System.Collections.Generic;
using ElleRen.Controls.SpecialComboBoxes;
using ObjectComboItem = GarreTix.Common.Utils.ObjectComboItem;

public partial class DataBindingForm : ElleRen.Forms.MainFormChild
{
    public override string LocalizedFormName
    {
        get
        {
            return "DataBindingForm";
        }
    }

    public Project Project
    {
        get
        {
            return this.MainForm.Project;
        }
    }

    /// <summary>
    /// Shared by every handler below; the constructor replaces this new instance when an existing
    /// binding is passed in.
    /// </summary>
    private DataBinding editedDataBinding = new DataBinding();

    public DataBindingForm(MainForm mainForm, DataBinding dataBinding = null,
        DataSource dataSource = null)
        : base(mainForm)
    {
        InitializeComponent();
        // Must run before the visibility check below, because mainToolbar is only assigned inside
        // InitializeToolbar.
        InitializeToolbar();

        if (dataBinding != null)
        {
            this.editedDataBinding = dataBinding;
            this.mainToolbar.Visible = false;
        }

        // Both lists are filled before any value is selected, because selecting by value needs the
        // items to be present already.
        BindDataSources();
        BindTransformationActions();

        // If this assignment raises the selection handler, the handler stores the source in
        // editedDataBinding, so the re-selection in BindDataBinding keeps it.
        if (dataSource != null)
            this.dataSourceComboBox.SelectedValue = dataSource;

        BindDataBinding();
    }

    /// <summary>
    /// Pushes every binding field into its control; this is the only place values flow from the
    /// binding to the controls.
    /// </summary>
    private void BindDataBinding()
    {
        this.nameTextBox.Text = editedDataBinding.Name;
        this.dataSourceComboBox.SelectedValue = editedDataBinding.DataSource;
        this.transformationTypeComboBox.SetSelectedObjectItemValue(editedDataBinding.TransformationAction);
        // A null Target shows as an empty box rather than failing.
        this.targetTextBox.Text = editedDataBinding.Target?.ToString() ?? "";
        this.targetTypeComboBox.SelectedValue = editedDataBinding.TargetType;
        this.recordOffsetNumericUpDown.Value = editedDataBinding.RecordOffset;
        this.recordLimitNumericUpDown.Value = editedDataBinding.RecordLimit;
        // The mapping box is read-only and only shows a summary text, so it is rebuilt from the
        // list here.
        this.SetDataMappingPreview(editedDataBinding.DataMappings);
    }

    /// <summary>
    /// Built in code rather than in the designer and docked to the top of the form; its single
    /// button submits the binding.
    /// </summary>
    private void InitializeToolbar()
    {
        SpecializedLocalizer localizer = Localizer.Instance.GetLocalizer(this);

        mainToolbar = new BetterToolbar()
        {
            Renderer = GarreTix.Controls.ApplicationDefaults.DefaultBetterToolbarRenderer,
            Localizer = localizer,
            AutoHeight = true,
            Dock = DockStyle.Top,
            Visible = true,
        };
        this.Controls.Add(mainToolbar);
        this.addToProjectButton = mainToolbar.AddButton("AddToProject",
            ElleRen.Svg.SvgIcon.FromBytes(ElleRen.Resources.Properties.Resources.Save1), this.AddToProjectButton_Click, true);
    }

    /// <summary>
    /// Hides the toolbar after executing the command, so the same binding cannot be added a second
    /// time from this form.
    /// </summary>
    private void AddToProjectButton_Click(object sender, ItemEventArgs e)
    {
        AddDataBindingCommand command = new AddDataBindingCommand(Project, editedDataBinding);
        Project.Execute(command);
        this.mainToolbar.Visible = false;
    }

    /// <summary>
    /// Clears the list first so repeated calls do not duplicate items. Each item pairs a
    /// localization key with its enum value, which the selection handler later reads back.
    /// </summary>
    private void BindTransformationActions()
    {
        this.transformationTypeComboBox.BeginUpdate();
        this.transformationTypeComboBox.Clear();
        SpecializedLocalizer specializedLocalizer =
            Localizer.Instance.GetSpecializedLocalizer("DataSources", "Actions");

        this.transformationTypeComboBox.AddItem(new LocalizedComboItem(specializedLocalizer, "CreateDiagramElements",
            DataTransformationActionType.CreateDiagramElements));
        this.transformationTypeComboBox.AddItem(new LocalizedComboItem(specializedLocalizer, "CreateModelElements",
            DataTransformationActionType.CreateModelElements));
        this.transformationTypeComboBox.AddItem(new LocalizedComboItem(specializedLocalizer, "FillDataRows",
            DataTransformationActionType.FillDataRows));
        this.transformationTypeComboBox.AddItem(new LocalizedComboItem(specializedLocalizer, "FillChartData",
            DataTransformationActionType.FillChartData));
        this.transformationTypeComboBox.AddItem(new LocalizedComboItem(specializedLocalizer, "FillEnumerationItems",
            DataTransformationActionType.FillEnumerationItems));
        this.transformationTypeComboBox.EndUpdate();
    }

    /// <summary>
    /// Rebuilds the list from Project.DataSources, and is called again after a new source is
    /// created so that the new source appears.
    /// </summary>
    private void BindDataSources()
    {
        this.dataSourceComboBox.BeginUpdate();
        this.dataSourceComboBox.Clear();


        foreach (var item in Project.DataSources)
        {
            this.dataSourceComboBox.AddItem(item);
        }

        this.dataSourceComboBox.EndUpdate();
    }

    private void ChooseButton_Click(object sender, EventArgs e)
    {
        var form = new ProjectItemPickerForm(Project)
        {
            Owner = this.ParentForm
        };

        // On cancel, the text, Tag and Target all stay unchanged.
        if (form.ShowDialog() == DialogResult.OK)
        {
            this.targetTextBox.Text = form.SelectedItem?.ToString();
            this.targetTextBox.Tag = form.SelectedItem;
            this.editedDataBinding.Target = form.SelectedItem!;
        }
    }

    /// <summary>
    /// Does nothing when no data source is chosen. While the add button is visible (a new binding),
    /// the dialog opens without the existing mappings; otherwise the current mappings are passed in
    /// for editing.
    /// </summary>
    private void SpecifyButton_Click(object sender, EventArgs e)
    {
        DataSource dataSource = this.editedDataBinding.DataSource;

        if (dataSource == null)
            return;

        List<string> columns = dataSource.GetColumns();

        using (DataMappingForm dataMappingForm = this.addToProjectButton.Visible
                   ? new DataMappingForm(this.editedDataBinding.TargetType, columns)
                   : new DataMappingForm(this.editedDataBinding.TargetType,
                       columns, this.editedDataBinding.DataMappings))
        {
            dataMappingForm.Owner = this.ParentForm;

            if (dataMappingForm.ShowDialog() == DialogResult.OK)
            {
                // The mapping list is only replaced on OK, and the preview is refreshed right
                // after.
                this.editedDataBinding.DataMappings.Set(dataMappingForm.GetDataMappings(), false);
                this.SetDataMappingPreview(this.editedDataBinding.DataMappings);
            }
        }
    }

    /// <summary>
    /// For example, mappings A→X and B→Y give "A -&gt; X, B -&gt; Y"; an empty list gives an empty
    /// string.
    /// </summary>
    private void SetDataMappingPreview(NotifyingList<DataMapping> dataMappings)
    {
        this.dataMappingTextBox.Text = string.Join(", ",
            dataMappings.Select(x => x.SourceName + " -> " + x.TargetProperty).ToArray());
    }

    private void NewDataSourceButton_Click(object sender, EventArgs e)
    {
        // A null result, or a result that is not an AddDataSourceCommand, leaves the list and the
        // selection as they were.
        var result = this.MainForm.ApplicationProcessor.Execute(DialogCommandCatalog.AddDataSource);

        var command = result?.ResultCommand as AddDataSourceCommand;

        if (command != null)
        {
            BindDataSources();


            DataSource dialogResult = command.NewDataSource;

            this.dataSourceComboBox.SelectedValue = dialogResult;
        }
    }

    private void NameTextBox_TextChanged(object sender, EventArgs e)
    {
        this.editedDataBinding.Name = this.nameTextBox.Text;
    }

    private void DataSourceComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        this.editedDataBinding.DataSource = this.dataSourceComboBox.SelectedValue as DataSource;
    }

    private void TransformationTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Reads back the enum value that BindTransformationActions stored as the item's
        // ObjectItem.
        this.editedDataBinding.TransformationAction =
            (DataTransformationActionType)((ObjectComboItem)this.transformationTypeComboBox.SelectedValue).ObjectItem;
    }

    /// <summary>
    /// Allows only a single selection. The chosen type, or null, goes into the combo box, and the
    /// combo box's selection handler then updates TargetType.
    /// </summary>
    private void ChooseTypeButton_Click(object sender, EventArgs e)
    {
        var form = new ElementTypePickerForm
        {
            AllowMultiSelection = false,
            Owner = this.ParentForm
        };

        if (form.ShowDialog() == DialogResult.OK)
        {
            this.targetTypeComboBox.SelectedValue = form.SelectedTypes.FirstOrDefault();
        }
    }

    private void TargetTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
        // Stores null when no element type is selected.
        this.editedDataBinding.TargetType = this.targetTypeComboBox.SelectedElementType?.Type;
    }

    private void RecordOffsetNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        // The designer limits the value to whole numbers from 0 to 10,000,000, so the cast to int
        // neither overflows nor drops a fraction.
        this.editedDataBinding.RecordOffset = (int)this.recordOffsetNumericUpDown.Value;
    }

    private void RecordLimitNumericUpDown_ValueChanged(object sender, EventArgs e)
    {
        this.editedDataBinding.RecordLimit = (int)this.recordLimitNumericUpDown.Value;
    }
}
