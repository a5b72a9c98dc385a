/*
 * Shows an ERD entity's data rows in a grid, with one editable column per attribute and a hidden
 * Row column. The page also has buttons to add, remove and reorder rows, and one that asks a
 * generative AI client for example rows. LoadElement stores the entity, builds the columns and
 * then fills rows from entity.Data. GetSaveCommand builds a SetErdEntityDataCommand from a mapping
 * that ErdEntityDataGridUtils computes from the grid and rowColumn. Each AI response is kept in
 * historicResponses and fed into every later prompt.
 */
using GarreTix.Common.Commands;
using GarreTix.Controls.FastGrid;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using ElleRen.Core;
using ElleRen.Core.AI;
using ElleRen.Core.Ai;
using ElleRen.Core.Commands.PropertiesCommands;
using ElleRen.Core.DiagramItems.Erd;
using ElleRen.Properties;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ElleRen.Dialogs.Properties
{
    using Settings = ElleRen.Properties.Settings;

    public class EntityDataControl : PropertiesEditorPage, ILocalizable
    {
        /// <summary>
        /// Assigned only by LoadElement, so InitializeGrid and example generation need a load
        /// first.
        /// </summary>
        private ErdEntity entity = null!;
        /// <summary>
        /// Hidden column added after the attribute columns and passed to GetNewToOldMapping at save
        /// time.
        /// </summary>
        private GridColumn rowColumn = null!;
        private GarreTix.Controls.FastGrid.FastGrid dataGrid = null!;
        private System.Windows.Forms.Button rowMoveUpButton = null!;
        private System.Windows.Forms.Button rowMoveDownButton = null!;
        private System.Windows.Forms.Button removeButton = null!;
        private System.Windows.Forms.Button addButton = null!;
        private GarreTix.Controls.Buttons.ProgressButton generateExampleValueButton = null!;
        /// <summary>
        /// Blocks a second click from starting another request while one is still awaited.
        /// </summary>
        private bool generating = false;
        /// <summary>
        /// Every response is added, including an empty one after a failure.
        /// </summary>
        private List<string> historicResponses = new List<string>();
        private System.ComponentModel.IContainer? components = null;

        public EntityDataControl(IPropertiesDialog form, Core.Projecting.Project project)
            : base(form, project)
        {
            InitializeComponent();

            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            this.SetIcons();
        }

        private void SetIcons()
        {
            ControlUtils.SetButtonImage(this.rowMoveDownButton, Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(this.rowMoveUpButton, Resources.Properties.Resources.Up1, this);
        }

        private void InitializeGrid()
        {
            // Column 0 is the single fixed column, so attribute columns start at index 1.
            this.dataGrid.Data.FixedColumns = 1;
            this.dataGrid.Data.Columns[0].BasicWidth = 20;
            for (int index = 0; index < this.entity.Attributes.Count; index++)
            {
                ErdEntityAttribute attribute = entity.Attributes[index];
                // Columns are named AttributeColumn0, AttributeColumn1 and so on in attribute
                // order, and each keeps its attribute in Tag.
                GridColumn column = new GridColumn(dataGrid.Data, "AttributeColumn" + index, attribute.Name);
                column.Tag = attribute;
                column.IsEditable = true;
                dataGrid.AddColumn(column);
            }
            rowColumn = new GridColumn(dataGrid.Data, "Row", "Row");
            rowColumn.Visible = false;
            dataGrid.AddColumn(rowColumn);
        }

        /// <summary>Starts editing the first cell of the last data row (the entity's data form opens this way).</summary>
        public void EditLastRow()
        {
            // FixedRows is 1, so a grid holding only the header row has no data row to edit.
            if (this.dataGrid.Data.Rows.Count <= this.dataGrid.FixedRows)
                return;
            // With 4 rows and 1 fixed row, this selects row 3 at column FixedColumns, the first
            // column after the fixed one.
            this.dataGrid.SetCurrentCell(this.dataGrid.Data.Rows.Count - 1, this.dataGrid.FixedColumns, false);
            this.dataGrid.BeginEditing();
        }

        #region PropertiesEditorPage Members

        protected override bool LoadElement(Core.Projecting.IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }
        protected override bool LoadElement(Core.Projecting.IModelElement item)
        {
            this.entity = (ErdEntity)item;
            // Columns are created first so that the rows added below have attribute columns to
            // fill.
            this.InitializeGrid();
            this.dataGrid.BeginUpdate();
            // With no Data, the grid keeps only its header row.
            if (this.entity.Data != null)
            {
                foreach (ErdEntityDataRow row in this.entity.Data.Rows)
                {
                    this.dataGrid.AddRow(ErdEntityDataGridUtils.GetGridRow(dataGrid, entity, row), false);
                }
            }
            this.dataGrid.EndUpdate();
            return true;
        }

        public override GarreTix.Common.Commands.Command GetSaveCommand(ref Core.Projecting.IConcreteDiagramElement item)
        {
            return null;
        }
        public override GarreTix.Common.Commands.Command GetSaveCommand(ref Core.Projecting.IModelElement item)
        {
            ErdEntity entity = (ErdEntity)item;
            // Builds the command from the item passed in, not from the stored entity field.
            return new SetErdEntityDataCommand(entity, ErdEntityDataGridUtils.GetNewToOldMapping(entity, this.dataGrid, this.rowColumn));
        }

        private void AddButton_Click(object sender, EventArgs e)
        {
            this.dataGrid.AddNewRow();
        }

        private void RemoveButton_Click(object sender, EventArgs e)
        {
            this.dataGrid.RemoveSelectedRows();
        }

        #endregion

        #region ILocalizable Members

        public SpecializedLocalizer ApplyLocalization()
        {
            var localizer = Localizer.Instance.GetControlLocalizer(this);
            localizer.AutoLocalizeControl(this);
            return localizer;
        }

        [Browsable(false)]
        public string LocalizedFormName
        {
            get { return "ErdEntityData"; }
        }

        #endregion

        private void RowMoveDownButton_Click(object sender, EventArgs e)
        {
            this.dataGrid.MoveDownSelectedRows();
        }

        private void RowMoveUpButton_Click(object sender, EventArgs e)
        {
            this.dataGrid.MoveUpSelectedRows();
        }

        private void DataGrid_DataChanged(object sender, EventArgs e)
        {
            // Tells the base page that a value changed whenever the grid's data changes.
            this.FieldValueChanged();
        }

        private async void GenerateExampleValueButton_Click(object sender, EventArgs e)
        {
            // When the AiGeneration feature is unavailable, the click does nothing.
            if (ApplicationInfo.IsAvailableFeature(ApplicationFeature.AiGeneration))
            {
                if (this.generating)
                    return;
                this.generating = true;
                this.generateExampleValueButton.StartProgress(true);

                CancellationTokenSource cts = new CancellationTokenSource();
                // The timeout setting is in seconds, and cancelling makes the await below throw
                // TaskCanceledException.
                cts.CancelAfter(TimeSpan.FromSeconds(Settings.Default.OpenAIApiTimeout));

                // Starts empty, so when there is no client or the call fails, "" is what gets
                // recorded and appended.
                string response = "";
                var promptGenerator = new ExampleDataPromptGenerator(this.entity);
                promptGenerator.HistoricResponses.AddRange(historicResponses);
                var prompt = promptGenerator.GeneratePrompt();

                ElleRen.Core.AI.IGenerativeAiClient? aiClient = ElleRen.Core.Ai.AiClientFactory.CreateClient();
                if (aiClient is not null)
                {
                    // Every exception is caught and discarded here, including timeouts, so a
                    // failure leaves response empty.
                    try
                    {
                        // The third argument scales with the attribute count: 5 attributes give 5
                        // * 7 * 20 = 700.
                        response = await aiClient.GenerateResponseAsync(prompt.SystemPrompt, prompt.UserPrompt, this.entity.Attributes.Count * 7 * 20, cts.Token);
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    catch (Exception)
                    {
                    }
                }

                historicResponses.Add(response);
                // The response is read as CSV with ";" as the separator and added as new rows.
                this.dataGrid.AppendCsvRows(response, ";");

                // Clears the flag and stops the progress display so the button can be used again.
                this.generating = false;
                this.generateExampleValueButton.StopProgress();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so the guard skips disposing it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.dataGrid = new GarreTix.Controls.FastGrid.FastGrid();
            this.rowMoveUpButton = new System.Windows.Forms.Button();
            this.rowMoveDownButton = new System.Windows.Forms.Button();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.generateExampleValueButton = new GarreTix.Controls.Buttons.ProgressButton();
            this.SuspendLayout();
            // 
            // dataGrid
            // 
            this.dataGrid.AllowAddNewRow = true;
            this.dataGrid.AllowColumnDrag = false;
            this.dataGrid.AllowDeleteRow = false;
            this.dataGrid.AllowEditing = true;
            this.dataGrid.AllowMultiSelect = true;
            this.dataGrid.AllowPasteRows = true;
            this.dataGrid.AllowRowDrag = false;
            this.dataGrid.AllowRowResizing = false;
            this.dataGrid.AllowSort = true;
            this.dataGrid.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGrid.ArrowColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.AutoScrollAreaSize = 20;
            this.dataGrid.BackColor = System.Drawing.SystemColors.Window;
            this.dataGrid.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.dataGrid.CheckOnlyOnExactClick = false;
            this.dataGrid.ColumnAutoSize = false;
            this.dataGrid.ColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.DefaultRowHeight = 25;
            this.dataGrid.EditStyle = GarreTix.Controls.FastGrid.EditStyle.SingleClick;
            this.dataGrid.EvenRowColor = System.Drawing.Color.FromArgb(10, 0, 0, 0);
            this.dataGrid.ExtendLastColumn = false;
            this.dataGrid.FixedBackColor1 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedBackColor2 = System.Drawing.SystemColors.ButtonFace;
            this.dataGrid.FixedCellEditStyle = GarreTix.Controls.FastGrid.EditStyle.None;
            this.dataGrid.FixedColumnLineColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.FixedColumns = 0;
            this.dataGrid.FixedForeColor = System.Drawing.SystemColors.ControlText;
            this.dataGrid.FixedRows = 1;
            this.dataGrid.ForeColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.IconColor = System.Drawing.SystemColors.WindowText;
            this.dataGrid.Location = new System.Drawing.Point(6, 3);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.NodeButtonBackgroundColor = System.Drawing.Color.White;
            this.dataGrid.NodeButtonBorderColor = System.Drawing.Color.Gray;
            this.dataGrid.OffsetOnlyTreeColumn = false;
            this.dataGrid.SelectedArrowColor = System.Drawing.Color.Black;
            this.dataGrid.ShowColumnLines = true;
            this.dataGrid.ShowRowLines = true;
            this.dataGrid.Size = new System.Drawing.Size(364, 306);
            this.dataGrid.SymbolColor = System.Drawing.Color.Black;
            this.dataGrid.TabIndex = 11;
            this.dataGrid.VerticalTextInColumns = false;
            this.dataGrid.DataChanged += new System.EventHandler(this.DataGrid_DataChanged);
            // 
            // rowMoveUpButton
            // 
            this.rowMoveUpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rowMoveUpButton.Location = new System.Drawing.Point(376, 257);
            this.rowMoveUpButton.Name = "rowMoveUpButton";
            this.rowMoveUpButton.Size = new System.Drawing.Size(44, 23);
            this.rowMoveUpButton.TabIndex = 13;
            this.rowMoveUpButton.UseVisualStyleBackColor = true;
            this.rowMoveUpButton.Click += new System.EventHandler(this.RowMoveUpButton_Click);
            // 
            // rowMoveDownButton
            // 
            this.rowMoveDownButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rowMoveDownButton.Location = new System.Drawing.Point(376, 286);
            this.rowMoveDownButton.Name = "rowMoveDownButton";
            this.rowMoveDownButton.Size = new System.Drawing.Size(44, 23);
            this.rowMoveDownButton.TabIndex = 12;
            this.rowMoveDownButton.UseVisualStyleBackColor = true;
            this.rowMoveDownButton.Click += new System.EventHandler(this.RowMoveDownButton_Click);
            // 
            // removeButton
            // 
            this.removeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.removeButton.Location = new System.Drawing.Point(376, 32);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(93, 23);
            this.removeButton.TabIndex = 10;
            this.removeButton.Text = "##Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.RemoveButton_Click);
            // 
            // addButton
            // 
            this.addButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.addButton.Location = new System.Drawing.Point(376, 3);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(93, 23);
            this.addButton.TabIndex = 8;
            this.addButton.Text = "##Add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.AddButton_Click);
            // 
            // generateExampleValueButton
            // 
            this.generateExampleValueButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.generateExampleValueButton.Location = new System.Drawing.Point(376, 77);
            this.generateExampleValueButton.Name = "generateExampleValueButton";
            this.generateExampleValueButton.Size = new System.Drawing.Size(93, 44);
            this.generateExampleValueButton.TabIndex = 14;
            this.generateExampleValueButton.Text = "##GenerateExampleData";
            this.generateExampleValueButton.ButtonType = GarreTix.Controls.Buttons.ButtonType.Primary;
            this.generateExampleValueButton.TextAlignment = System.Drawing.ContentAlignment.MiddleCenter;
            this.generateExampleValueButton.Click += new System.EventHandler(this.GenerateExampleValueButton_Click);
            // 
            // EntityDataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.Controls.Add(this.generateExampleValueButton);
            this.Controls.Add(this.rowMoveUpButton);
            this.Controls.Add(this.rowMoveDownButton);
            this.Controls.Add(this.dataGrid);
            this.Controls.Add(this.removeButton);
            this.Controls.Add(this.addButton);
            this.Name = "EntityDataControl";
            this.Size = new System.Drawing.Size(472, 312);
            this.ResumeLayout(false);
        }
    }
}
