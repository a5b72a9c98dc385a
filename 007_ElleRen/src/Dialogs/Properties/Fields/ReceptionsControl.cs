/*
 * Lets the user edit the receptions of an element in a grid, then turns the edits into one
 * combined command. Each data row keeps its original ReceptionField in Tag (null for new rows)
 * and, in the hidden Reception column, either an untouched ReceptionField or a DialogState holding
 * edits from the editor form or from in-grid cell edits. LoadElement must run before adding or
 * editing, because new receptions take ownerElement as their owner. On save,
 * CreateNewToOldReceptionsMapping pairs each row's current reception with its original.
 * GetSaveCommand then appends each row's pending edit commands.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GarreTix.Controls.FastGrid;
using ElleRen.Core;
using ElleRen.Core.CommandProcessing;
using ElleRen.Core.Commands;
using ElleRen.Core.DiagramItems;
using ElleRen.Core.DiagramItems.Fields;
using ElleRen.Core.DiagramItems.Uml;
using ElleRen.Core.Projecting;
using ElleRen.Projecting;
using ElleRen.Types;
using GarreTix.Controls.Utils;
using GarreTix.Localization;
using GarreTix.Common.Commands;

namespace ElleRen.Dialogs.Properties.Fields
{
    public partial class ReceptionsControl : PropertiesEditorPage, ILocalizable
    {
        #region Private members

        /// <summary>
        /// The grid's columns in order are the fixed index column 0, then Signal, Visibility and
        /// the hidden Reception column; the four-element arrays built by
        /// GetValuesForReceptionItemGrid follow this order.
        /// </summary>
        GridColumn signalColumn;
        GridColumn visibilityColumn;
        GridColumn receptionColumn;

        /// <summary>
        /// Set by LoadElement and used by CreateNewReception as the owner of each reception created
        /// from this page.
        /// </summary>
        IElementWithReceptions ownerElement;

        #endregion

        #region ILocalizable Members

        public string LocalizedFormName
        {
            get { return "ReceptionsControl"; }
        }

        #endregion

        public ReceptionsControl(IPropertiesDialog propertiesForm, Project project)
            : base(propertiesForm, project)
        {
            // The order matters: InitializeGrids needs the grid created here, and
            // ApplyLocalization sets headers on the columns that InitializeGrids creates.
            InitializeComponent();

            InitializeGrids();

            ApplyLocalization();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // The move up and move down buttons have no text in the designer, so they get their
            // arrow images here.
            SetButtonImages();
        }

        protected override bool LoadElement(IConcreteDiagramElement item)
        {
            return LoadElement(item.ModelElement);
        }

        protected override bool LoadElement(IModelElement item)
        {
            // The cast throws InvalidCastException when the element does not implement
            // IElementWithReceptions.
            ownerElement = (IElementWithReceptions)item;
            LoadElementWithReceptionItems(ownerElement);

            return true;
        }

        private void SetButtonImages()
        {
            ControlUtils.SetButtonImage(ruleMoveDownButton, ElleRen.Resources.Properties.Resources.Down1, this);
            ControlUtils.SetButtonImage(ruleMoveUpButton, ElleRen.Resources.Properties.Resources.Up1, this);
        }

        private void InitializeGrids()
        {
            InitializeReceptionItemsGrid();
        }

        private void InitializeReceptionItemsGrid()
        {
            // Column 0 becomes a narrow fixed column; the value arrays fill it with an empty
            // string so it shows no row numbers.
            receptionsGrid.Data.FixedColumns = 1;
            receptionsGrid.Data.Columns[0].BasicWidth = 20;

            signalColumn = new GridColumn(receptionsGrid.Data, "Signal", "");
            signalColumn.Visible = true;
            receptionsGrid.Data.AddColumn(signalColumn);

            visibilityColumn = new GridColumn(receptionsGrid.Data, "Visibility", "");
            visibilityColumn.IsEditable = true;
            visibilityColumn.EditorType = ValueEditorType.ComboBox;
            receptionsGrid.Data.AddColumn(visibilityColumn);
            // The visibility combo box is filled from VisibilityType.GetVisibilityTypes(true), so
            // its cells can hold a VisibilityType or a typed name string; GetReceptionItemFromRow
            // handles both.
            visibilityColumn.Items.AddRange(VisibilityType.GetVisibilityTypes(true));

            receptionColumn = new GridColumn(receptionsGrid.Data, "Reception", "");
            // The hidden column stores no visible text; it carries the ReceptionField or
            // DialogState behind the row.
            receptionColumn.Visible = false;
            receptionsGrid.Data.AddColumn(receptionColumn);
        }

        public SpecializedLocalizer ApplyLocalization()
        {
            SpecializedLocalizer l = Localizer.Instance.GetControlLocalizer(this);

            //attribute grid header
            signalColumn.Header = l.Get("SignalColumn", true);
            visibilityColumn.Header = l.Get("VisibilityColumn", true);

            l.AutoLocalizeControl(this);

            return l;
        }

        public Command GetSaveCommand(IElementWithReceptions element)
        {
            List<Command> commandList = new List<Command>();

            //serialize reception items
            Dictionary<ReceptionField,ReceptionField> newToOldReceptions =  CreateNewToOldReceptionsMapping();
            // The structural change, meaning the set, order and identity of receptions, goes
            // first, and the per-row property edits are appended after it.
            commandList.Add(new ChangeReceptionsCommand(element, newToOldReceptions));

            //changes in reception items
            for (int rowIndex = 1; rowIndex < receptionsGrid.Data.Rows.Count; rowIndex++)
            {
                GridRow r = receptionsGrid.Data.Rows[rowIndex];

                if (r.IsNewRow)
                    continue;

                object field = r.GetCell(receptionColumn).Value;
                
                DialogState receptionState = field as DialogState;
                if (receptionState != null)
                {
                    // A state from the editor form can carry its own save command, and cell edits
                    // are kept separately as overridden simple values. Either one, both or neither
                    // may be present.
                    if (receptionState.SaveCommand != null)
                        commandList.Add(receptionState.SaveCommand);

                    if (receptionState.OverridenSimpleValues.Count > 0)
                    {
                        // Applies the in-grid Signal and Visibility overrides to the reception
                        // object of the edited field.
                        commandList.Add(new SetPropertiesCommand(((ReceptionField)receptionState.EditedObject).Reception,
                                                                 new PropertiesEditorResult(receptionState.OverridenSimpleValues)));
                    }

                    continue;
                }

            }

            return new CombinedCommand("ReceptionValuesChanged", commandList);
        }

        private Dictionary<ReceptionField,ReceptionField> CreateNewToOldReceptionsMapping()
        {
            Dictionary<ReceptionField,ReceptionField> result = new Dictionary<ReceptionField,ReceptionField>();
            for (int rowIndex = 1; rowIndex < receptionsGrid.Data.Rows.Count; rowIndex++)
            {
                GridRow r = receptionsGrid.Data.Rows[rowIndex];

                // The placeholder new row and rows with an empty Signal cell are left out, so they
                // drop out of the mapping entirely.
                if (r.IsNewRow || r.GetCell(signalColumn).IsEmpty())
                    continue;

                object field = r.GetCell(receptionColumn).Value;

                DialogState state = field as DialogState;
                if (state != null)
                {
                    // Keys are the current field objects and values the originals from Tag. Tag is
                    // null for receptions added through the add button, so those count as new.
                    result.Add((ReceptionField)state.EditedObject, (ReceptionField)r.Tag);
                    continue;
                }

                ReceptionField newReception = field as ReceptionField;
                if (newReception != null)
                {
                    // An unedited loaded row stores the same field as key and as value, because
                    // loading passes the reception as its own original.
                    result.Add(newReception, (ReceptionField)r.Tag);
                    continue;
                }

                //onoliko novoformirani (ulayenje direktno u listu)
                Dictionary<string, object> receptionItem = GetReceptionItemFromRow(r);
                UmlSignal signal = receptionItem["Signal"] as UmlSignal;

                ReceptionField rec = new ReceptionField(new UmlReception(Project, "") { 
					Signal = signal});

                rec.Visibility = receptionItem["Visibility"] as VisibilityType;

                result.Add(rec, null);
            }

            return result;
        }

        public void LoadElementWithReceptionItems(IElementWithReceptions element)
        {
            foreach (ReceptionField reception in element.Receptions)
            {
                // Each existing reception is both the row's value and its original, so an
                // untouched row maps to itself when saved.
                AddReceptionItemToGrid(reception, reception);
            }

            if (receptionsGrid.Data.Rows.Count > 1)
                receptionsGrid.CurrentRowIndex = 1;

            SetReceptionItemButtons();
        }

        private void AddReceptionItemToGrid(ReceptionField reception, ReceptionField originalReception)
        {
            GridRow row = receptionsGrid.AddRow(false);
            row.SetValues(GetValuesForReceptionItemGrid(reception));
            // Tag keeps the original reception for the whole life of the row, even after the
            // hidden column is swapped for a DialogState.
            row.Tag = originalReception;

            receptionsGrid.CurrentRowIndex = row.Index;
            receptionsGrid.Invalidate();
        }

        public override Command GetSaveCommand(ref IConcreteDiagramElement item)
        {
            // The diagram-element overload returns no command; saving goes through the
            // model-element overload.
            return null;
        }

        public override Command GetSaveCommand(ref IModelElement item)
        {
            IElementWithReceptions element = (IElementWithReceptions)item;
            return GetSaveCommand(element);
        }

        private ReceptionField CreateNewReception()
        {
            ReceptionField result = new ReceptionField(new UmlReception(Project, "", null));
            result.Owner = ownerElement;

            return result;
        }

        private void addReceptionItemButton_Click(object sender, EventArgs e)
        {
            // Counters are saved before the reception is created, so that on cancel the reception
            // and its field can be unregistered and the counters rolled back.
            Project.SaveCountersState();

            ReceptionField reception = CreateNewReception();
            using (ReceptionEditorForm f = new ReceptionEditorForm(Project, reception))
            {
                f.Owner = ParentForm;
                if (f.ShowDialog(this) == DialogResult.OK)
                {
                    DialogState state = f.GetState();
                    // An accepted reception enters the grid as a DialogState with a null original,
                    // so the save mapping treats it as new.
                    AddReceptionItemToGrid(state, null);
                }
                else
                {
                    Project.UnregisterModelElement(reception.Reception);
                    Project.UnregisterField(reception);
                    Project.RestoreCountersState();
                }
            }
        }

        private void AddReceptionItemToGrid(DialogState state, ReceptionField originalReception)
        {
            GridRow row = receptionsGrid.AddRow(false);
            row.SetValues(GetValuesForReceptionItemGrid(state));
            row.Tag = originalReception;

            receptionsGrid.CurrentRowIndex = row.Index;
            receptionsGrid.Invalidate();
        }

        private object[] GetValuesForReceptionItemGrid(DialogState state)
        {
            object[] values = new object[4];
            values[0] = "";//To avoid displaying index numbers

            // The Signal cell gets the UmlSignal object from the state, while loaded rows get a
            // string in the same cell.
            values[1] = state.GetSimpleValue<UmlSignal>("Signal");
            values[2] = state.GetSimpleValue<VisibilityType>("VisibilityName");
            values[3] = state;

            return values;
        }

        private void removeRuleItemButton_Click(object sender, EventArgs e)
        {
            receptionsGrid.RemoveSelectedRows();
        }

        private object[] GetValuesForReceptionItemGrid(ReceptionField receptionField)
        {
            object[] values = new object[4];
            values[0] = "";//To avoid displaying index numbers
            // The Signal cell gets the field's Name string here. GetReceptionItemFromRow turns
            // strings back into a signal by a case-insensitive name search.
            values[1] = receptionField.Name;
            values[2] = receptionField.Visibility;
            values[3] = receptionField;
            return values;
        }

        private Dictionary<string, object> GetReceptionItemFromRow(GridRow row)
        {
            // Returns null for a null row or for the header row at index 0.
            if (row != null && row.Index > 0)
            {
                Dictionary<string, object> result = new Dictionary<string, object>();
                object signalVal = row.GetCell(signalColumn).Value;
                UmlSignal signal = signalVal as UmlSignal;
                if (signal != null)
                    result.Add("Signal", signal);
                else
                {
                    string signalName = signalVal as string;

                    if (signalName != null)
                    {
                        // Takes the first UmlSignal in the project whose name matches, ignoring
                        // case, or null when none matches.
                        result.Add("Signal", Project.FindModelElements(x => x is UmlSignal && ((INamedItem)x).Name.Equals(signalName, StringComparison.CurrentCultureIgnoreCase)).FirstOrDefault());
                    }
                    else
                    {
                        result.Add("Signal", null);
                    }
                }

                object visibility = row.GetCell(visibilityColumn).Value;
                // A null visibility cell is parsed as an empty name, which avoids passing null to
                // ParseVisibilityByName.
                result.Add("Visibility", visibility is VisibilityType ? visibility : VisibilityType.ParseVisibilityByName((string)visibility ?? ""));

                return result;
            }

            return null;
        }

        private void editReceptionItemButton_Click(object sender, EventArgs e)
        {
            // A row with a DialogState reopens the editor on that state, so earlier unsaved edits
            // carry over.
            DialogState state = GetSavedDialogStateForSelectedRow();
            if (state != null)
            {
                using (ReceptionEditorForm f = new ReceptionEditorForm(Project, state.EditedObject as ReceptionField))
                {
                    f.SetState(state);
                    f.ShowDialog(this);

                    if (f.DialogResult == DialogResult.OK)
                    {
                        int index = GetSelectedReceptionItemIndex();
                        if (index < 0)
                            return;

                        // The row's cells and hidden state are replaced by the new state from the
                        // form; Tag is untouched, so the row still maps to its original reception.
                        receptionsGrid.Data.Rows[index].SetValues(GetValuesForReceptionItemGrid(f.GetState()));
                    }
                }
            }
            else
            {
                // A row without a state gets its ReceptionField, or a fresh reception when the row
                // only holds typed values.
                ReceptionField selected = GetSelectedReceptionItem();
                if (selected != null)
                    using (ReceptionEditorForm f = new ReceptionEditorForm(Project, selected))
                    {
                        f.ShowDialog(this);

                        if (f.DialogResult == DialogResult.OK)
                        {
                            // The index is looked up again after the dialog closes. The
                            // placeholder new row or a fixed row gives -1, and then nothing is
                            // written.
                            int index = GetSelectedReceptionItemIndex();
                            if (index < 0)
                                return;

                            GridRow r = receptionsGrid.Data.Rows[index];
                            r.SetValues(GetValuesForReceptionItemGrid(f.GetState()));
                            receptionsGrid.Invalidate();
                        }
                    }
            }
        }

        private DialogState GetSavedDialogStateForSelectedRow()
        {
            if (receptionsGrid.SelectedRows.Count == 0)
                return null;

            GridRow row = receptionsGrid.SelectedRows[0];

            // Fixed (header) rows hold no reception data.
            if (!row.IsFixed())
            {
                DialogState state = row.GetCell(receptionColumn).Value as DialogState;

                return state;
            }

            return null;
        }

        private int GetSelectedReceptionItemIndex()
        {
            // Reads SelectedRows[0] without checking the count, so it expects a row to be
            // selected.
            if (receptionsGrid.SelectedRows[0].IsNewRow || receptionsGrid.SelectedRows[0].IsFixed())//if editing row or fixed row
                return -1;

            return receptionsGrid.SelectedRows[0].Index;
        }

        private ReceptionField GetSelectedReceptionItem()
        {
            ReceptionField selected = receptionsGrid.SelectedRows[0].GetCell(receptionColumn).Value as ReceptionField;
            // A row typed into the grid holds no ReceptionField, so a new owned reception is
            // created for the editor instead.
            if (selected == null)
                return CreateNewReception();

            return selected;
        }

        private void receptionItemMoveDownButton_Click(object sender, EventArgs e)
        {
            receptionsGrid.MoveDownSelectedRows();
        }

        private void receptionItemMoveUpButton_Click(object sender, EventArgs e)
        {
            receptionsGrid.MoveUpSelectedRows();
        }

        private void receptionItemsGrid_CellEdited(object sender, CellEditedEventArgs e)
        {
            int rowIndex = e.RowIndex;
            // Reads the row's current Signal and Visibility cells into a dictionary, which then
            // overrides values in the row's state.
            Dictionary<string, object> receptionItem = GetReceptionItemFromRow(receptionsGrid.Data.Rows[rowIndex]);

            DialogState state = receptionsGrid.Data.Rows[rowIndex].GetCell(receptionColumn).Value as DialogState;

            if (state != null)
            {
                // A row that already has a state only has its overrides updated, which keeps any
                // save command it holds.
                state.OverrideValues(receptionItem);
                return;
            }

            GridRow row = receptionsGrid.Data.Rows[rowIndex];

            // A loaded row is wrapped in a new DialogState based on its original field, so the
            // cell edit is saved as a SetPropertiesCommand.
            if (row != null && row.Tag is ReceptionField)
            {
                DialogState newState = new DialogState((ReceptionField)row.Tag);
                newState.OverrideValues(receptionItem);
                row.SetCell(receptionColumn, newState);
            }
            else if (row != null && row.GetCell(receptionColumn)?.Value is ReceptionField)
            {
                DialogState newState = new DialogState((ReceptionField)row.GetCell(receptionColumn).Value);
                newState.OverrideValues(receptionItem);
                row.SetCell(receptionColumn, newState);
            }
        }

        private void enumerationItemsGrid_CurrentRowChanged(object sender, EventArgs e)
        {
            SetReceptionItemButtons();
        }

        private void SetReceptionItemButtons()
        {
            bool enable;

            if (receptionsGrid.SelectedRows.Count == 0)
            {
                enable = false;
            }
            else
            {
                // Edit and Remove are enabled only for a selected data row. Example: with
                // FixedRows 1, the header at index 0 and the placeholder new row both disable
                // them.
                enable = !receptionsGrid.SelectedRows[0].IsNewRow && receptionsGrid.SelectedRows[0].Index >= receptionsGrid.Data.FixedRows;
            }

            editReceptionButton.Enabled = enable;
            removeReceptionButton.Enabled = enable;
        }

        private void ŕeceptionItemsGrid_DataChanged(object sender, EventArgs e)
        {
            // Any change to the grid data is reported to the base page through FieldValueChanged.
            FieldValueChanged();
        }
    }
}
